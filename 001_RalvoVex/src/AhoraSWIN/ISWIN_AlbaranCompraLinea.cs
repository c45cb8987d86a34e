/*
 * Declares a line contract with discount and price checks, several settings returned as int or
 * bool, and read-write Formulario and Grid strings.
 */
using DraviVex;
using TorvoDex;
using TorroLio;
using LorlaRo;

namespace AhoraSWIN
{
	public interface ISWIN_AlbaranCompraLinea : IItem , IItemColeccion, ICapturador
	{
		// Métodos
		bool ComprobarDescuentoMaximo(decimal lDto1, decimal lDto2, decimal lDto3, decimal lDto4, decimal lDto5, decimal lDtoMAN, decimal lDtoGD);
		bool ComprobarPrecioInferiorEnListaPreciosCli(decimal aPrecio);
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
		int GetColorImporteCero();
		bool GetUnidadesCodigoProveedor();
		int GetUsarCantidad();
		bool GetModificandoPropiedad();
		bool PuedeCambiarDescripcion();
	}
}
