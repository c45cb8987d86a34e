/*
 * Declares the conversion mode enum and a form whose Carga returns an IXArrayDB for the given
 * collection item.
 */
using JalsaVel;
using DraviVex;
using TorvoDex;

namespace JalsaVel
{
	public enum eModoConversionMaq
	{
		eModoConversionMaq_Articulo = 0,
		eModoConversionMaq_Maquina = 1,
	}

	public interface IfrmArticulos_Maquinas_Disponibilidad : IForm
	{
		public IXArrayDB Carga(IItemColeccion aObjeto, IForm aPropietario = null);
	}
}
