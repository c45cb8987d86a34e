/*
 * Declares a sales order contract with the members of ISWIN_PedidoCompra plus a potential-customer
 * check and an int from DameComisionista.
 */
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_PedidoVenta : IItem , IItemColeccion, ICapturador
    {

        // Métodos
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
		bool ComprobarClientePotencial(string aIdCliente);
		bool CrearAnticipo(IForm aPropietario);
		int DameComisionista();
		bool DuplicarDocumento();
		bool RenumerarDocumento();
		void VerAnticipos(IForm aPropietario = null, string aTipo = "");
    }
}
