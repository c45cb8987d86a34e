using System.Collections.Generic;
using System.Linq;

namespace RalvoVex
{
	/// <summary>
	/// The rows a CntReport shows, rebuilt by Populate.
	/// </summary>
	internal class CntReportRows : List<ICntReportRow>, ICntReportRows
	{
		internal CntReportRows(IEnumerable<ICntReportRow> rows) : base(rows) { }

		public void DeleteAll() => Clear();

		public ICntReportRow FindRow(ICntReportRecord record) => this.FirstOrDefault(row => row.Record == record);
	}
}
