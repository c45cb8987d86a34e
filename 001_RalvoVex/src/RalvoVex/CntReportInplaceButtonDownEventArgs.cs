/*
 * Carries the in-place button that was pressed to handlers; only this assembly can construct it.
 */
using System;

namespace RalvoVex
{
	public class CntReportInplaceButtonDownEventArgs : EventArgs
	{
		private readonly ICntReportInplaceButton button;

		public ICntReportInplaceButton Button
		{
			get
			{
				return button;
			}
		}

		internal CntReportInplaceButtonDownEventArgs(ICntReportInplaceButton Button)
		{
			button = Button;
		}
	}
}
