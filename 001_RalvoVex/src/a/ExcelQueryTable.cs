/*
 * Wraps a late-bound query table, forwarding its field-name flag, deletion and refresh to the
 * underlying object.
 */
using Renravia.Excel;

namespace a
{
	internal class ExcelQueryTable : IExcelQueryTable
	{
		protected dynamic queryTable;

		public ExcelQueryTable(dynamic queryTable)
		{
			this.queryTable = queryTable;
		}

		public bool FieldNames
		{
			get
			{
				return queryTable.FieldNames;
			}
			set
			{
				queryTable.FieldNames = value;
			}
		}

		public void Delete()
		{
			queryTable.Delete();
		}

		/// <summary>
		/// With the default, false is forwarded, requesting a foreground refresh.
		/// </summary>
		public void Refresh(bool backgroundQuery = false)
		{
			queryTable.Refresh(backgroundQuery);
		}
	}
}
