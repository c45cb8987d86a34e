/*
 * Declares a sales albaran contract shaped like ISWIN_AlbaranCompra. Instead of a supplier check,
 * it checks customers, potential customers and due dates by payment form id, and it has no
 * minimum-amount getter.
 */
using System;
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_AlbaranVenta : IItem , IItemColeccion, ICapturador
	{

		// Métodos
		bool CambiarFechaFactura(int aIdFactura, DateTime aFechaFact);
		bool ComprobarCliente(string aIdCliente);
		bool ComprobarClientePotencial(string aIdCliente);
		bool ComprobarSerieNoFacturable(string aSerie);
		bool ComprobarVencimientos(int aIdFormaPago);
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
		bool CrearAnticipo(IForm aPropietario);
		bool RenumerarDocumento();
		bool DuplicarDocumento();
		void VerAnticipos(IForm aPropietario = null, string aTipo = "");
	}
}
