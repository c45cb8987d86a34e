/*
 * Declares a multi-selection form that is loaded from an IXArrayDB and an SQL string.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	public interface IfrmMultiSel : IForm
	{
		public void Carga(IXArrayDB aArray, string aSql, IForm Propietario, bool aGridUsuario = true);
	}
}
