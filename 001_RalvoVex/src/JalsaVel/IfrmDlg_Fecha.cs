/*
 * Declares a date dialog: Ver returns a Valor, and Cancelado reports whether the dialog was
 * cancelled.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	 
	public interface IfrmDlg_Fecha : IForm
	{
		public Valor Ver(Valor fecha = null, string mensaje = null, bool top = true);

		public bool Cancelado();
	}
}
