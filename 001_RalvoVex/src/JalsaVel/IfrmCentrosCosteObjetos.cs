/*
 * Declares a form that Carga loads with an object name, a document id, an amount and a read-only
 * flag.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	 
	public interface IfrmCentrosCosteObjetos : IForm
	{
		public bool Carga(string aObjeto, int aIdDoc, decimal aImporte, bool aReadOnly, IForm aPropietario);
	}
}
