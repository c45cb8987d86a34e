/*
 * Declares a selection form with two bool-returning entry points that pass their result back
 * through ref aReturnValue; the direct one also passes back ref aTipoRetorno.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	 
	public interface IFrmCC_Seleccionar : IForm
	{
		public bool CargaSeleccion(string aCentroCoste, ref string aReturnValue, IForm aPropietario = null, bool aComposicionDefecto = false, bool aIncluyeComodines = false);

		public bool CargaAsignacion_Directa(string aEnterValue, ref string aReturnValue, ref int aTipoRetorno, IForm aPropietario = null, int aEntradaCC = 0);
	}
}
