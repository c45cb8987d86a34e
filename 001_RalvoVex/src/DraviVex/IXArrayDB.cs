/*
 * Two-dimensional in-memory table of Valor cells with VB6-style bounds: rows and columns are
 * appended, inserted or deleted, cells are read and written by row and column, searched with Find,
 * sorted with QuickSort and copied to or from a DataTable.
 */
using System.Data;
using System.Data.OleDb;
using RalvoVex;

namespace DraviVex
{
	public enum XORDER
	{
		XORDER_ASCEND = 0,
		XORDER_DESCEND = 1
	};

	public enum XCOMP
	{
		/// <summary>
		/// XCOMP_DEFAULT shares the value 1 with XCOMP_EQ, so the default comparison is equality,
		/// and ToString of 1 may print either name.
		/// </summary>
		XCOMP_DEFAULT = 1,  // XCOMP_EQ = 0x0001
		XCOMP_EQ = 1,
		XCOMP_LT = 2,
		XCOMP_LE = 3,
		XCOMP_GT = 4,
		XCOMP_GE = 5,
		XCOMP_NE = 6
	};

	public enum XTYPE
	{
		XTYPE_DEFAULT = 0,
		XTYPE_BOOLEAN = 1,
		XTYPE_BYTE = 2,
		XTYPE_CURRENCY = 3,
		XTYPE_DATE = 4,
		XTYPE_DOUBLE = 5,
		XTYPE_INTEGER = 6,
		XTYPE_LONG = 7,
		XTYPE_SINGLE = 8,
		XTYPE_STRING = 9,
		XTYPE_STRINGCASESENSITIVE = 10,
		XTYPE_NUMBER = 11,
		XTYPE_SYMBOL = 12,
		XTYPE_SYMBOLCASESENSITIVE = 13,
	};

	public interface IXArrayDB
	{
		int AppendColumns(int cColumns);
		int AppendRows(int cRows = 1);
		void Clear();
		/// <summary>
		/// nDim selects the dimension for Count, LowerBound, UpperBound, Delete and Insert.
		/// </summary>
		int Count(int nDim);
		XTYPE GetDefaultColumnType(int iColumn);
		void SetDefaultColumnType(int iColumn, XTYPE type);
		void Delete(int nDim, int index);
		int DeleteColumns(int iColumn, int cColumns = 1);
		int DeleteRows(int iRow, int cRows = 1);
		/// <summary>
		/// Searches one column from iRowStart and returns an int; by default it runs ascending,
		/// compares for equality and uses the default type.
		/// </summary>
		int Find(int iRowStart, int iColumn, Valor varSval, XORDER direct = XORDER.XORDER_ASCEND, XCOMP compType = XCOMP.XCOMP_DEFAULT, XTYPE varType = XTYPE.XTYPE_DEFAULT);
		void Get(int iRow, int iColumn, ref Valor pVal);
		void Insert(int nDim, int index);
		int InsertColumns(int iColumn, int cColumns = 1);
		int InsertRows(int iRow, int cRows = 1);
		void LoadRows(Valor[,] array, bool transpose = true);
		int LowerBound(int nDim);
		/// <summary>
		/// The five overloads take one to five column, order and type triples for the rows between
		/// iRowStart and iRowEnd.
		/// </summary>
		void QuickSort(int iRowStart, int iRowEnd, int column1, XORDER order1, XTYPE type1);
		void QuickSort(int iRowStart, int iRowEnd, int column1, XORDER order1, XTYPE type1, int column2, XORDER order2, XTYPE type2);
		void QuickSort(int iRowStart, int iRowEnd, int column1, XORDER order1, XTYPE type1, int column2, XORDER order2, XTYPE type2, int column3, XORDER order3, XTYPE type3);
		void QuickSort(int iRowStart, int iRowEnd, int column1, XORDER order1, XTYPE type1, int column2, XORDER order2, XTYPE type2, int column3, XORDER order3, XTYPE type3, int column4, XORDER order4, XTYPE type4);
		void QuickSort(int iRowStart, int iRowEnd, int column1, XORDER order1, XTYPE type1, int column2, XORDER order2, XTYPE type2, int column3, XORDER order3, XTYPE type3, int column4, XORDER order4, XTYPE type4, int column5, XORDER order5, XTYPE type5);
		void ReDim(int rowLB, int rowUB, int columnLB, int columnUB);
		void CreateFromColumns(ICntGridUsuarioColumns columns);
		void Set(int iRow, int iColumn, Valor newVal);
		int UpperBound(int nDim);
		Valor this[int iRow, int iColumn] { get; set; }
		DataTable AsDataTable();
		void LoadFromDataTable(DataTable datatable);
		IXArrayDB SortDataTable(string sort);
	}
}
