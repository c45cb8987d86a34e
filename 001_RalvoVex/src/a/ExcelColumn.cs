/*
 * Exposes a late-bound spreadsheet column through a typed interface; each property reads or writes
 * the same-named member on the wrapped object, so type or member errors appear only at run time.
 */
using Renravia.Excel;

namespace a
{
	internal class ExcelColumn : IExcelColumn
	{
		protected dynamic column;

		public ExcelColumn(dynamic excelColumn)
		{
			column = excelColumn;
		}

		public int HorizontalAlignment
		{
			get
			{
				return column.HorizontalAlignment;
			}
			set
			{
				column.HorizontalAlignment = value;
			}
		}

		public int VerticalAlignment
		{
			get
			{
				return column.VerticalAlignment;
			}
			set
			{
				column.VerticalAlignment = value;
			}
		}

		public string NumberFormat
		{
			get
			{
				return column.NumberFormat;
			}
			set
			{
				column.NumberFormat = value;
			}
		}

		public int ColumnWidth
		{
			get
			{
				// A null width reads as 0; a fractional width is truncated by the cast, e.g. 8.43
				// becomes 8.
				return (int)(column.ColumnWidth ?? 0);
			}
			set
			{
				column.ColumnWidth = value;
			}
		}

		public dynamic Font
		{
			get
			{
				return column.Font;
			}
			set
			{
				column.Font = value;
			}
		}
	}
}
