/*
 * Declares a form that Carga loads with a desglose id; the resulting id comes back through ref
 * aIdDesgloseRet.
 */
using DraviVex;

namespace JalsaVel
{
	 
	public interface IFrmCC_Desgloses : IForm
	{
		 
		public bool Carga(int aIdDesglose, IForm aPropietario, ref int aIdDesgloseRet, decimal aImporte = 0.0m);
	}
}
