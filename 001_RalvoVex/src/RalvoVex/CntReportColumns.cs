/*
 * Keeps its own list of the grid columns it adds to the report's view. Add gives each column the
 * index as its key, adds it to the view and to the list, and returns it. The indexer and Count go
 * by position in this list, not by key. DeleteAll undoes only what Add did.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using B;

namespace RalvoVex
{
	/// <summary>
	/// The columns of a CntReport: grid columns of its view, keyed by their position.
	/// </summary>
	internal class CntReportColumns : ICntReportColumns
	{
		private readonly CntReport report;
		/// <summary>
		/// Holds columns in the order they were added, so position n here need not match the key
		/// made from the index argument.
		/// </summary>
		private readonly List<ReportGridColumn> columns = new List<ReportGridColumn>();

		internal CntReportColumns(CntReport report)
		{
			this.report = report;
		}

		public int Count => columns.Count;

		public ICntReportColumn this[int index] => columns[index];

		public ICntReportColumn Add(int index, string caption, int width, bool resizable) => Add(index, caption, width, resizable, null);

		public ICntReportColumn Add(int index, string caption, int width, bool resizable, Type type)
		{
			var column = new ReportGridColumn(report) { Caption = caption, Visible = true, DataType = type };
			// With the invariant culture, index 3 always gives the key "3", whatever the current
			// culture.
			column.Key = index.ToString(CultureInfo.InvariantCulture);
			report.Vista.Columns.Add(column);
			column.Width = width;
			column.Resizable = resizable;
			columns.Add(column);
			return column;
		}

		public void DeleteAll()
		{
			// Only columns added through Add leave the view; any other columns of the view stay.
			foreach (ReportGridColumn column in columns)
				report.Vista.Columns.Remove(column);
			columns.Clear();
		}

		public IEnumerator<ICntReportColumn> GetEnumerator() => columns.Cast<ICntReportColumn>().GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
