/*
 * Reports a completed value change, carrying the row, column and record item involved as read-only
 * references fixed at construction by this assembly.
 */
using System;

namespace RalvoVex
{
	public class CntReportValueChangedEventArgs : EventArgs
	{
		private readonly ICntReportRow row;

		private readonly ICntReportColumn column;

		private readonly ICntReportRecordItem item;

		public ICntReportRow Row => row;

		public ICntReportColumn Column => column;

		public ICntReportRecordItem Item => item;

        internal CntReportValueChangedEventArgs(ICntReportRow Row, ICntReportColumn Column, ICntReportRecordItem Item)
		{
			row = Row;
			column = Column;
			item = Item;
		}
	}
}
