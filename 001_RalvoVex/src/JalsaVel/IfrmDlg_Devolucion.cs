/*
 * Declares a dialog whose Ver passes a date, a text and units back through ref parameters.
 */
using DraviVex;

namespace JalsaVel
{
	 
	public interface IfrmDlg_Devolucion : IForm
	{
		public bool Ver(ref Valor aFecha, ref string Ahora, ref decimal aUnidades, IForm aPropietario = null, bool aVerUnidades = true);
	}
}
