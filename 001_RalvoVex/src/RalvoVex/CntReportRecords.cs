using System.Collections.Generic;

namespace RalvoVex
{
	/// <summary>
	/// The records of a CntReport; they are shown after Populate.
	/// </summary>
	internal class CntReportRecords : List<ICntReportRecord>, ICntReportRecords
	{
		private readonly CntReport report;

		internal CntReportRecords(CntReport report)
		{
			this.report = report;
		}

		public ICntReportRecord Add()
		{
			var record = new CntReportRecord(report);
			Add(record);
			return record;
		}

		public void InsertAt(int index, ICntReportRecord record) => Insert(index, record);

		public void DeleteAll() => Clear();
	}
}
