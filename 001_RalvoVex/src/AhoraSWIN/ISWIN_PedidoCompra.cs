/*
 * Declares a purchase order contract with advances, duplication, renumbering, and read-write
 * Formulario and Grid strings.
 */
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_PedidoCompra : IItem , IItemColeccion, ICapturador
	{
		// Métodos
		bool CrearAnticipo(IForm aPropietario);
		bool DuplicarDocumento();
		string Formulario
		{
			get;
			set;
		}
		string Grid
		{
			get;
			set;
		}
		bool RenumerarDocumento();
		void VerAnticipos(IForm aPropietario = null, string aTipo = "");
	}
}
