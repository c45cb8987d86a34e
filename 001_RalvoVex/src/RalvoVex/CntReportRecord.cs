using System.Collections.Generic;
using DraviVex;

namespace RalvoVex
{
	/// <summary>
	/// A row of values of a CntReport, item n for column n.
	/// </summary>
	internal class CntReportRecord : List<ICntReportRecordItem>, ICntReportRecord
	{
		internal CntReportRecord(CntReport report)
		{
			Report = report;
		}

		internal CntReport Report { get; }

		public Valor Tag { get; set; }

		public int ItemCount => Count;

		public int Index => Report?.Records is CntReportRecords records ? records.IndexOf(this) : -1;

		public ICntReportRecordItem AddItem(Valor value)
		{
			var item = new CntReportRecordItem(this, value);
			Add(item);
			return item;
		}

		public void AddItemEx(ICntReportRecordItem item) => Add(item);
	}
}
