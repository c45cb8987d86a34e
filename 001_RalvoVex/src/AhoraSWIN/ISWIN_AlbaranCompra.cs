/*
 * Declares a purchase albaran contract. It covers invoice date changes, supplier and series
 * checks, advances, duplication, renumbering, and a minimum amount read into a ref decimal.
 * Formulario and Grid are read-write strings.
 */
using System;
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_AlbaranCompra : IItem , IItemColeccion, ICapturador
	{

		// Métodos
		bool CambiarFechaFactura(int aIdFactura, DateTime aFechaFact);
		bool ComprobarProveedor(string aIdProveedor);
		bool ComprobarSerieNoFacturable(string aSerie);
		bool CrearAnticipo(IForm aPropietario);
		bool DuplicarDocumento();
		string Formulario
		{
			get;
			set;
		}
		bool GetImporteMinimoFacturacion(ref decimal aImporteMinimo);
		string Grid
		{
			get;
			set;
		}
		bool RenumerarDocumento();
		void VerAnticipos(IForm aPropietario = null, string aTipo = "");
	}
}
