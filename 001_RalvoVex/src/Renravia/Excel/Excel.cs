/*
 * Describes an Excel automation object model through interfaces. The application exposes workbooks
 * and worksheets, and a workbook exposes its sheets and its owning application. A worksheet hands
 * out ranges, cells, columns and query tables. Query tables are added with a connection string and
 * a target range.
 */
using DraviVex;
using TorroLio;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Renravia.Excel
{
	public interface IExcelApplication
	{
		public bool Visible
		{
			get;
			set;
		}

		 
		/// <summary>
		/// WindowState is a plain int, not an enum, so callers pass the numeric state code.
		/// </summary>
		public int WindowState
		{
			get;
			set;
		}

		 
		public bool DisplayAlerts
		{
			get;
			set;
		}

		public IExcelWorkbook ActiveWorkbook
		{
			get;
		}

		public IExcelWorkbookCollection Workbooks
		{
			get;
		}

		public IExcelSheets Worksheets
		{
			get;
		}

		 
		public void Quit();

		public bool ExcelInstalado();

		public bool EsDe64Bits();
	}

	public interface IExcelColumn
	{
		 
		public int HorizontalAlignment
		{
			get;
			set;
		}

		 
		public int VerticalAlignment
		{
			get;
			set;
		}

		 
		public string NumberFormat
		{
			get;
			set;
		}

		 
		public int ColumnWidth
		{
			get;
			set;
		}

		 
		/// <summary>
		/// Font is typed as object, so its members are not checked at compile time.
		/// </summary>
		public object Font
		{
			get;
			set;
		}
	}

	public interface IExcelQueryTable
	{
		public bool FieldNames
		{
			get;
			set;
		}

		public void Refresh(bool backgroundQuery = false);

		public void Delete();
	}

	 
	public interface IExcelQueryTableCollection
	{
		/// <summary>
		/// sql is optional and defaults to null; the IExcelQueryTable that comes back can then be
		/// refreshed or deleted.
		/// </summary>
		public IExcelQueryTable Add(string connection, IExcelRange range, string sql= null);
	}

	public interface IExcelRange
	{
		 
		public int ColumnWidth
		{
			get;
			set;
		}

		 
		public Valor Value
		{
			get;
			set;
		}

		 
		public Valor Value2
		{
			get;
			set;
		}

		 
		public string NumberFormat
		{
			get;
			set;
		}

		 
						/// <summary>
						/// On ranges Font is read-only; bold, underline, italic, strikethrough,
						/// name and size have typed setters of their own below.
						/// </summary>
						public object Font { get; }

		 
		public int Width
		{
			get;
			set;
		}

		 
		public bool FontBold
		{
			get;
			set;
		}

		public bool FontUnderline
		{
			get;
			set;
		}

		public bool FontItalic
		{
			get;
			set;
		}

		public bool FontStrikethru
		{
			get;
			set;
		}

		public string FontName
		{
			get;
			set;
		}

		public decimal FontSize
		{
			get;
			set;
		}

		public void Merge();
	}

	/// <summary>
	/// Sheets can be enumerated with foreach and indexed by a Valor; Add takes optional sheet and
	/// after arguments, both null by default.
	/// </summary>
	public interface IExcelSheets : IEnumerable<IExcelWorksheet>, System.Collections.IEnumerable
	{
		 
		public IExcelWorksheet Add(IExcelWorksheet sheet = null, IExcelWorksheet after = null);
        public int Count { get; }

		public IExcelWorksheet this[Valor index]
		{
			get;
		}
	}

	 
	public interface IExcelWorkbook
	{
		 
		public IExcelSheets Worksheets
		{
			get;
		}

		/// <summary>
		/// Worksheets and Sheets are both exposed as the same IExcelSheets type.
		/// </summary>
		public IExcelSheets Sheets
		{
			get;
		}

		public IExcelWorksheet ActiveSheet
		{
			get;
		}

		public IExcelApplication Application
		{
			get;
		}

		 
		public void Protect();

		public void Activate();

		/// <summary>
		/// Close does not save changes unless saveChanges is true.
		/// </summary>
		public void Close(bool saveChanges = false);

		public void SaveAs(string name, int options);

	}

	 
	public interface IExcelWorkbookCollection
	{
		 
		public IExcelWorkbook Add();

		public IExcelWorkbook Open(string fileName, DraviVex.Valor updateLinks = null, bool readOnly = false);

		/// <summary>
		/// Workbooks are indexed by int, whereas sheets are indexed by a Valor.
		/// </summary>
		public IExcelWorkbook this[int index]
		{
			get;
		}
	}

	 
	public interface IExcelWorksheet
	{
		 
		public string Name
		{
			get;
			set;
		}

		public IExcelQueryTableCollection QueryTables
		{
			get;
		}
		 
		public IExcelColumn Columns(int index);

		/// <summary>
		/// get_Range takes cell references as strings and get_Cells takes Valor arguments; the
		/// second argument is optional in both.
		/// </summary>
		public IExcelRange get_Range(string cell1, string cell2 = null);

		public IExcelRange get_Cells(Valor cell1, Valor cell2 = null);

		 
		public void Activate();

		public void SaveAs(string path);

		public void Delete();

		public void Copy(IExcelWorksheet aDespuesDe = null);
		public void Clear();
	}
}
