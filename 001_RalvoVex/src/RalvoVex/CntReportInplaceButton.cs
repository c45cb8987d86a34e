namespace RalvoVex
{
	/// <summary>
	/// A button of the editor of a CntReport cell: its id, and the item and row of that cell.
	/// </summary>
	internal class CntReportInplaceButton : ICntReportInplaceButton
	{
		internal CntReportInplaceButton(int id, ICntReportRecordItem item, ICntReportRow row)
		{
			Id = id;
			Item = item;
			Row = row;
		}

		public int Id { get; }
		public ICntReportRecordItem Item { get; }
		public ICntReportRow Row { get; }
	}
}
