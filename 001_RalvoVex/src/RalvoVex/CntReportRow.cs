namespace RalvoVex
{
	/// <summary>
	/// A shown row of a CntReport: its record and its row handle in the grid.
	/// </summary>
	internal class CntReportRow : ICntReportRow
	{
		private readonly CntReport report;

		internal CntReportRow(CntReport report, ICntReportRecord record, int index)
		{
			this.report = report;
			Record = record;
			Index = index;
		}

		public ICntReportRecord Record { get; }

		public int Index { get; }

		public bool Selected
		{
			get => System.Array.IndexOf(report.Vista.GetSelectedRows(), Index) >= 0;
			set
			{
				if (value)
					report.Vista.SelectRow(Index);
				else
					report.Vista.UnselectRow(Index);
			}
		}

		public void EnsureVisible() => report.Vista.TopRowIndex = Index;
	}
}
