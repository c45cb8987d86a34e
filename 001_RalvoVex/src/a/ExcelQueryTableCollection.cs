using Renravia.Excel;

namespace a
{
	internal class ExcelQueryTableCollection : IExcelQueryTableCollection
	{
		protected dynamic queryTables;

		public ExcelQueryTableCollection(dynamic querytableCollection)
		{
			queryTables = querytableCollection;
		}

		/// <summary>
		/// The range must be an ExcelRange instance; any other IExcelRange makes the cast yield null and the
		/// dereference throw.
		/// </summary>
		public IExcelQueryTable Add(string connection, IExcelRange range, string sql = null)
		{
			dynamic queryTable = queryTables.Add(connection, (range as ExcelRange)._range, sql);
			return new ExcelQueryTable(queryTable);
		}
	}
}
