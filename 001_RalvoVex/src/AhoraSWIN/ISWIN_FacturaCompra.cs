/*
 * Declares a purchase invoice contract. It covers advances, duplication, undoing imported
 * accounting or a transfer, transferring tables, and viewing advances, entries and effects with
 * optional owner forms.
 */
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_FacturaCompra : IItem , IItemColeccion, ICapturador
	{

		// Métodos
		bool CrearAnticipo(IForm aPropietario);
		bool DeshacerContabilidadImportada();
		bool DeshacerTraspaso();
		bool DuplicarDocumento();
		bool TraspasarTablasAhora();
		void VerAnticipos(IForm aPropietario = null, string aTipo = "");
		void VerApuntes(IForm aPropietario = null);
		void VerEfectos(IForm aPropietario = null);
	}
}
