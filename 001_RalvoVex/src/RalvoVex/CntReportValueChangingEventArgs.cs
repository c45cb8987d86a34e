/*
 * Carries a pending value change to handlers. Row, column and item are fixed, while NewValue and
 * Cancel stay writable, so a handler can substitute the proposed value or veto the change.
 */
using System;
using DraviVex;

namespace RalvoVex
{
	public class CntReportValueChangingEventArgs : EventArgs
	{
		private readonly ICntReportRow row;

		private readonly ICntReportColumn column;

		private readonly ICntReportRecordItem item;

		private Valor newValue;

		private bool cancel;

		public ICntReportRow Row => row;

		public ICntReportColumn Column => column;

		public ICntReportRecordItem Item => item;
        
		public Valor NewValue
		{
			get
			{
				return newValue;
			}
			set
			{
				newValue = value;
			}
		}

		/// <summary>
		/// Starts at whatever value the raiser passes in, not necessarily false.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				cancel = value;
			}
		}

		internal CntReportValueChangingEventArgs(ICntReportRow Row, ICntReportColumn Column, ICntReportRecordItem Item, Valor NewValue, bool Cancel)
		{
			row = Row;
			column = Column;
			item = Item;
			this.NewValue = NewValue;
			this.Cancel = Cancel;
		}
	}
}
