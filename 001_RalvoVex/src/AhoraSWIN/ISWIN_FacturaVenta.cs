/*
 * Declares a sales invoice contract with the same members as ISWIN_FacturaCompra, listed in a
 * different order.
 */
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_FacturaVenta : IItem , IItemColeccion, ICapturador
	{

		// Métodos
		bool CrearAnticipo(IForm aPropietario);
		bool DeshacerContabilidadImportada();
		bool DeshacerTraspaso();
		bool DuplicarDocumento();
		bool TraspasarTablasAhora();
		void VerAnticipos(IForm aPropietario = null, string aTipo = "");
		void VerEfectos(IForm aPropietario = null);
		void VerApuntes(IForm aPropietario = null);
	}
}
