/*
 * Event data carrying the DraviVex.IComboGrid given to the constructor; ACombo keeps a setter, so
 * a handler can replace it.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class DropDownOpenEventArgs : System.EventArgs
	{
		private DraviVex.IComboGrid aCombo;
		public DraviVex.IComboGrid ACombo
		{
			get
			{
				return aCombo;
			}
			set
			{
				aCombo = value;
			}
		}
		public DropDownOpenEventArgs(DraviVex.IComboGrid acombo)
		{
			ACombo = acombo;
		}
	}
}
