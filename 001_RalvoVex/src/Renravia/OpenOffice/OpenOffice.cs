/*
 * Describes an OpenOffice Calc automation chain. A service manager creates a desktop, and the
 * desktop loads a document from a URL. The document lists its sheets, and each sheet hands out
 * cells, named ranges and columns. storeToURL and Close act on the document as a whole.
 */
using System.Windows.Forms;
using DraviVex;
using TorroLio;
using Microsoft.VisualBasic;

namespace Renravia.OpenOffice
{
	public interface ICalcCell
	{
		public void setFormula(string formula);
		 
		public void setValue(Valor value);
		 
		public void SetPropertyValue(string name, object value);
		 
		public string NumberFormat
		{
			get;
			set;
		}
	}

	 
	public interface ICalcColumn
	{
		 
		public bool OptimalWidth
		{
			get;
			set;
		}
	}

	 
	public interface ICalcColumns
	{
		 
		public ICalcColumn getByIndex(int index);
	}

	 
	public interface ICalcDoc
	{
		 
		public ICalcSheets getSheets();

		 
		public void storeToURL(string url, Valor[] args);

		 
		public void Close(bool options);
	}

	 
	public interface ICalcRange
	{
		 
		public void Merge(bool param);
	}

	 
	public interface ICalcSheet
	{
		 
		public string Name
		{
			get;
			set;
		}

		 
		/// <summary>
		/// A cell is addressed by numeric column and then row, while a range is addressed by a name
		/// string.
		/// </summary>
		public ICalcCell getCellByPosition(int col, int row);

		public ICalcRange getCellRangeByName(string name);

		public ICalcColumns getColumns();

		public void SetPropertyValue(string name, object value);
	}

	 
	public interface ICalcSheets
	{
		 
		public ICalcSheet getByIndex(int index);

		public void insertNewByName(string name, int index);
	}

	 
	public interface IDesktop
	{
		 
		/// <summary>
		/// varParams is a params array, so load arguments can be listed inline after intParams.
		/// </summary>
		public ICalcDoc loadComponentFromURL(string documento, string url, int intParams = -1, params Valor[] varParams);
	}

	 
	public interface IServiceManager
	{
		 
		public IDesktop CreateInstance(string name);
	}
}
