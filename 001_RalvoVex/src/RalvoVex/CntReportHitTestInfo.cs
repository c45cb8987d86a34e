namespace RalvoVex
{
	/// <summary>
	/// What lies under a point of a CntReport: column, row and the row's item in that column.
	/// </summary>
	internal class CntReportHitTestInfo : ICntReportHitTestInfo
	{
		internal CntReportHitTestInfo(ICntReportColumn column, ICntReportRow row, ICntReportRecordItem item, XTPReportHitTestInfoCode code)
		{
			Column = column;
			Row = row;
			Item = item;
			ht = code;
		}

		public ICntReportColumn Column { get; }
		public ICntReportRow Row { get; }
		public ICntReportRecordItem Item { get; }
		public XTPReportHitTestInfoCode ht { get; }
		public ICntGanttBlock Block => null;
		public int TrackPosition => 0;
	}
}
