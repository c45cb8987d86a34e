/*
 * Adapts ADO.NET to the Renravia.ADO and DraviVex interfaces. AdoConnection wraps a SqlConnection,
 * drops some segments from any connection string assigned to it, and records each SqlException
 * from Execute as an AdoError in an AdoErrorCollection instead of throwing. XArrayDB presents a
 * DataTable as a two-dimensional array with movable row and column lower bounds, which the
 * indexer, Get, Set, Find and the bound queries subtract; the insert, delete and sort members take
 * raw table positions. An attached grid can supply a checkbox value still being edited to the
 * indexer, and ReDim and the sorts hold IsRediming true while they rebuild the table. The DraviVex
 * namespace adds two parameter classes whose required properties are marked for data-annotation
 * validation.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Data.SqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Renravia.ADO;

namespace DataAccess
{
    /// <summary>
    /// Holds one SQL error number and message, set only by the constructor; Execute creates one for
    /// each SqlException it catches.
    /// </summary>
    class AdoError : Renravia.ADO.IADOError
    {
        private int number;
        private string description;

        internal AdoError(int number, string description)
        {
            this.number = number;
            this.description = description;
        }

        public int Number
        {
            get
            {
                return number;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }
    }

    /// <summary>
    /// The explicit GetEnumerator boxes the list's own enumerator and casts it to
    /// IEnumerator&lt;IADOError&gt;, which interface variance allows because every item is an
    /// AdoError.
    /// </summary>
    class AdoErrorCollection : List<AdoError>, IADOErrors
    {
        IEnumerator<Renravia.ADO.IADOError> IEnumerable<Renravia.ADO.IADOError>.GetEnumerator()
        {
            return (IEnumerator<Renravia.ADO.IADOError>)GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps a single SqlConnection created with the object; the same instance is reused across
    /// Close and Open.
    /// </summary>
    class AdoConnection : IADOConnection
    {
        protected SqlConnection connection;
        /// <summary>
        /// Open replaces this with a new collection, so a reference taken from Errors earlier keeps
        /// showing the errors gathered before that call.
        /// </summary>
        protected AdoErrorCollection errors;

        public AdoConnection()
        {
            connection = new SqlConnection();
            errors = new AdoErrorCollection();
        }
        public IADOErrors Errors { get { return errors; } }

        public string ConnectionString
        {
            get
            {
                return connection.ConnectionString;
            }
            set
            {
                // Splits the incoming string on the separator from aou.atu.UY() and rebuilds it
                // segment by segment.
                string[] connStrArray = value.Split(new[] { aou.atu.UY() }, StringSplitOptions.None);
                string connStr = aou.atu.c();
                foreach (string connStrItem in connStrArray)
                {
                    // A segment is dropped when, after replacing aou.atu.D() with aou.atu.c() and
                    // lowercasing, it contains aou.atu.Uy(); the others are kept in order.
                    if (!connStrItem.Replace(aou.atu.D(), aou.atu.c()).ToLower().Contains(aou.atu.Uy()))
                    {
                        // Each kept segment is followed by the separator, so the rebuilt string
                        // ends with one.
                        connStr += connStrItem + aou.atu.UY();
                    }
                }
                // SqlConnectionStringBuilder parses the rebuilt string, so an unknown keyword
                // raises an exception before the connection is changed.
                SqlConnectionStringBuilder sqlConnStrBuilder = new SqlConnectionStringBuilder(connStr);
                connection.ConnectionString = sqlConnStrBuilder.ConnectionString;
            }
        }

        public void Close()
        {
            connection.Close();
        }

        /// <summary>
        /// Runs a statement that returns no rows on the wrapped connection, which must already be
        /// open.
        /// </summary>
        public void Execute(string sql, ref DraviVex.Valor affectedRows)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            try
            {
                // affectedRows is assigned only on success; after a SqlException it keeps the
                // value the caller passed in.
                affectedRows = command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught and recorded; any other exception reaches the
                // caller.
                errors.Add(new AdoError(ex.Number, ex.Message));
            }
        }

        /// <summary>
        /// A null or empty connectionString keeps the one already set.
        /// </summary>
        public void Open(string connectionString = null, string user = null, string password = null)
        {
            if (!string.IsNullOrEmpty(connectionString))  ConnectionString = connectionString;
            connection.Open();
            // The error list is reset only after Open succeeds; if connection.Open throws, the
            // previous errors stay.
            errors = new AdoErrorCollection();
        }
    }

    /// <summary>
    /// Rows and columns are stored in one DataTable; callers address cells with indices offset by
    /// rowLowerBound and columnLowerBound.
    /// </summary>
    class XArrayDB : DraviVex.IXArrayDB
    {
        protected DataTable table;
        /// <summary>
        /// Example: after ReDim(1, 3, 0, 1), caller row 1 is table row 0 and caller row 3 is table
        /// row 2.
        /// </summary>
        protected int rowLowerBound;
        protected int columnLowerBound;
        private RalvoVex.ICntGridUsuario grid;
        private bool isRediming;

        public XArrayDB()
        {
            table = new DataTable();
        }

        /// <summary>
        /// Only consulted by the indexer getter, to read an editor value that has not yet been
        /// written to the table.
        /// </summary>
        public RalvoVex.ICntGridUsuario Grid { get => grid; set => grid = value; }

        public DraviVex.Valor this[int iRow, int iColumn]
        {
            get
            {
                // Every check must hold: a grid is attached, SoloArray is set, the column is bool,
                // the grid view's active editor is a CheckEdit, and the grid's current Row equals
                // iRow.
                if(Grid != null && Grid.SoloArray && table.Columns[iColumn - columnLowerBound].DataType == typeof(bool) && (Grid as RalvoVex.CntGridUsuario).ObtenerGridView().ActiveEditor is CheckEdit && Grid.Row == iRow)
                {
                    // Returns the editor's EditingValue, so a checkbox being toggled reads its new
                    // state before the table holds it.
                    return new DraviVex.Valor((Grid as RalvoVex.CntGridUsuario).ObtenerGridView().EditingValue);
                }
                // With a grid attached too, the row is the table row at that position, the one the
                // setter writes, whatever order or filter the grid shows.
                return new DraviVex.Valor(table.Rows[iRow - rowLowerBound][iColumn - columnLowerBound]);
            }
            set
            {
                object val = value.ToObject();
                Type type = table.Columns[iColumn - columnLowerBound].DataType;
                var row = table.Rows[iRow - rowLowerBound];
                // The empty marker is stored as DBNull rather than as an object.
                if (val == DraviVex.ValorEmpty.Value)
                {
                    row[iColumn - columnLowerBound] = DBNull.Value;
                    return;
                }
                // A string equal to aou.atu.c() sent to a numeric column also becomes DBNull,
                // before the DataRow would try to convert it.
                if (val.GetType() == typeof(string) && val.ToString() == aou.atu.c() && RalvoVex.TypeExtensions.IsNumericType(type))
                {
                    row[iColumn - columnLowerBound] = DBNull.Value;
                    return;
                }
                try
                {
                    // The DataRow converts the value to the column's DataType and throws when it
                    // cannot.
                    row[iColumn - columnLowerBound] = value.ToObject();
                }
                catch (Exception)
                {
                    // For a numeric column, a string starting with aou.atu.UZ() (any case) gets a
                    // second try as a base-16 number.
                    if(RalvoVex.TypeExtensions.IsNumericType(type) && val.ToString().StartsWith(aou.atu.UZ(), StringComparison.OrdinalIgnoreCase))
                    {
                        // Every occurrence of aou.atu.UZ() is replaced with aou.atu.Uz(), and the
                        // rest is parsed with radix 16 into an Int32.
                        row[iColumn - columnLowerBound] = Convert.ToInt32(val.ToString().Replace(aou.atu.UZ(), aou.atu.Uz(), StringComparison.OrdinalIgnoreCase), 16);
                        return;
                    }
                    // Any other failure is rethrown unchanged.
                    throw;
                }
            }
        }

        /// <summary>
        /// New columns get default names and the string type of a plain DataColumn; returns
        /// cColumns as passed, even when zero or negative adds nothing.
        /// </summary>
        public int AppendColumns(int cColumns)
        {
            for (int i = cColumns; i > 0; i--)
                table.Columns.Add(new DataColumn());
            return cColumns;
        }

        /// <summary>
        /// Each new row starts with DBNull in every column.
        /// </summary>
        public int AppendRows(int cRows = 1)
        {
            for (int i = cRows; i > 0; i--)
                table.Rows.Add(table.NewRow());
            return cRows;
        }

        /// <summary>
        /// Removes rows only; columns, their types and both lower bounds stay.
        /// </summary>
        public void Clear()
        {
            table.Rows.Clear();
        }

        /// <summary>
        /// nDim selects rows or columns; any other value throws ArgumentException.
        /// </summary>
        public int Count(int nDim)
        {
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_1) return table.Rows.Count;
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_2) return table.Columns.Count;
            throw new ArgumentException();
        }

        /// <summary>
        /// index is a raw table position with no lower bound subtracted; an nDim that matches
        /// neither dimension does nothing.
        /// </summary>
        public void Delete(int nDim, int index)
        {
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_1) table.Rows.RemoveAt(index);
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_2) table.Columns.RemoveAt(index);
        }

        /// <summary>
        /// Removes at the same position repeatedly because later columns shift down; iColumn 2 with
        /// cColumns 3 removes original positions 2, 3 and 4.
        /// </summary>
        public int DeleteColumns(int iColumn, int cColumns = 1)
        {
            for (int i = cColumns; i > 0; i--)
                table.Columns.RemoveAt(iColumn);
            return cColumns;
        }

        /// <summary>
        /// Same repeated removal at one raw position as DeleteColumns, applied to rows.
        /// </summary>
        public int DeleteRows(int iRow, int cRows = 1)
        {
            for (int i = cRows; i > 0; i--)
                table.Rows.RemoveAt(iRow);
            return cRows;
        }

        /// <summary>
        /// Reads the stored value directly, without the grid check the indexer makes.
        /// </summary>
        public void Get(int iRow, int iColumn, ref DraviVex.Valor pVal)
        {
            pVal = (DraviVex.Valor)table.Rows[iRow - rowLowerBound][iColumn - columnLowerBound];
        }

        /// <summary>
        /// Inserts one row or column at the raw position index through InsertRows or InsertColumns.
        /// </summary>
        public void Insert(int nDim, int index)
        {
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_1) InsertRows(index);
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_2) InsertColumns(index);
        }

        public int InsertColumns(int iColumn, int cColumns = 1)
        {
            for (int i = cColumns; i > 0; i--)
            {
                var c = new DataColumn();
                table.Columns.Add(c);
                // Each new column is appended and then moved to iColumn, pushing the previously
                // inserted ones right.
                c.SetOrdinal(iColumn);
            }
            return cColumns;
        }

        /// <summary>
        /// Each blank row is inserted at the same raw position, so the cRows new rows end up
        /// together at iRow.
        /// </summary>
        public int InsertRows(int iRow, int cRows = 1)
        {
            for (int i = cRows; i > 0; i--)
                table.Rows.InsertAt(table.NewRow(), iRow);
            return cRows;
        }

        /// <summary>
        /// Returns the offsets ReDim stored; any other nDim throws ArgumentException.
        /// </summary>
        public int LowerBound(int nDim)
        {
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_1) return rowLowerBound;
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_2) return columnLowerBound;
            throw new ArgumentException();
        }

        /// <summary>
        /// Rebuilds the table empty with one object-typed column per grid column, named by
        /// DataField; a repeated DataField makes Columns.Add throw. Lower bounds are left as they
        /// were.
        /// </summary>
        public void CreateFromColumns(RalvoVex.ICntGridUsuarioColumns columns)
        {
            if (table == null) table = new DataTable();
            table.Rows.Clear();
            table.Columns.Clear();
            foreach (RalvoVex.ICntGridUsuarioColumn column in columns)
            {
                table.Columns.Add(column.DataField, typeof(object));
            }
        }

        /// <summary>
        /// Set to true only while ReDim or SortRows rebuild the table, and back to false in their
        /// finally blocks.
        /// </summary>
        public bool IsRediming { get => isRediming; private set => isRediming = value; }

        /// <summary>
        /// Resizes to the inclusive ranges and keeps existing cells by position.
        /// </summary>
        public void ReDim(int rowLB, int rowUB, int columnLB, int columnUB)
        {
            try
            {
                IsRediming = true;
                // Example: rowLB 1 and rowUB 3 give 3 rows; surplus rows and columns are removed
                // from the end first.
                int rows = rowUB - rowLB + 1;
                while (table.Rows.Count > rows) table.Rows.RemoveAt(table.Rows.Count - 1);
                int cols = columnUB - columnLB + 1;
                while (table.Columns.Count > cols) table.Columns.RemoveAt(table.Columns.Count - 1);
                rowLowerBound = rowLB;
                columnLowerBound = columnLB;
                // The trimmed table is copied so it can be cleared and rebuilt from the copy.
                var dt = table.Copy();
                table.Rows.Clear();
                table.Columns.Clear();
                while (table.Columns.Count < cols)
                {
                    // A column beyond the old count gets the name aou.atu.uA() plus its position
                    // and the object type; an existing one keeps its name and type.
                    var columnName = aou.atu.uA() + table.Columns.Count.ToString();
                    var columnType = typeof(object);
                    if (dt.Columns.Count > table.Columns.Count)
                    {
                        columnName = dt.Columns[table.Columns.Count].ColumnName;
                        columnType = dt.Columns[table.Columns.Count].DataType;
                    }
                    table.Columns.Add(new DataColumn(columnName, columnType));
                }
                while (table.Rows.Count < rows)
                {
                    var row = table.NewRow();
                    // Rows present before are refilled from the copy by position; added rows stay
                    // all DBNull.
                    if (dt.Rows.Count > table.Rows.Count) row.ItemArray = dt.Rows[table.Rows.Count].ItemArray;
                    table.Rows.Add(row);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                IsRediming = false;
            }
        }

        /// <summary>
        /// Writes the object form of newVal directly, without the empty and numeric handling of the
        /// indexer setter.
        /// </summary>
        public void Set(int iRow, int iColumn, DraviVex.Valor newVal)
        {
            table.Rows[iRow - rowLowerBound][iColumn - columnLowerBound] = newVal.ToObject();
        }

        /// <summary>
        /// Example: rowLowerBound 1 with 3 rows gives an upper bound of 3.
        /// </summary>
        public int UpperBound(int nDim)
        {
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_1) return table.Rows.Count - 1 + rowLowerBound;
            if (nDim == (int)DraviVex.XARRAYDIM.XARRAYDIM_2) return table.Columns.Count - 1 + columnLowerBound;
            throw new ArgumentException();
        }

        /// <summary>
        /// iColumn is a raw column position here, unlike SetDefaultColumnType, which subtracts
        /// columnLowerBound.
        /// </summary>
        public DraviVex.XTYPE GetDefaultColumnType(int iColumn)
        {
            // Matches the lowercased .NET type name against the names returned by aou.atu; a type
            // with no match throws an Exception with the message from aou.atu.ue().
            var typeName = table.Columns[iColumn].DataType.Name.ToLower();
            if (typeName == aou.atu.ua()) return DraviVex.XTYPE.XTYPE_DEFAULT;
            if (typeName == aou.atu.ub()) return DraviVex.XTYPE.XTYPE_BOOLEAN;
            if (typeName == aou.atu.uC()) return DraviVex.XTYPE.XTYPE_BYTE;
            if (typeName == aou.atu.uc()) return DraviVex.XTYPE.XTYPE_CURRENCY;
            if (typeName == aou.atu.uD()) return DraviVex.XTYPE.XTYPE_DATE;
            if (typeName == aou.atu.ud()) return DraviVex.XTYPE.XTYPE_INTEGER;
            if (typeName == aou.atu.uE()) return DraviVex.XTYPE.XTYPE_LONG;
            if (typeName == aou.atu.uB()) return DraviVex.XTYPE.XTYPE_STRING;
            throw new Exception(aou.atu.ue());
        }

        public void SetDefaultColumnType(int iColumn, DraviVex.XTYPE type)
        {
            Type dataType = null;
            var column = iColumn - columnLowerBound;
            switch (type)
            {
                case DraviVex.XTYPE.XTYPE_DEFAULT: dataType = typeof(object); break;
                case DraviVex.XTYPE.XTYPE_BOOLEAN: dataType = typeof(bool); break;
                case DraviVex.XTYPE.XTYPE_BYTE: dataType = typeof(byte); break;
                case DraviVex.XTYPE.XTYPE_CURRENCY: dataType = typeof(decimal); break;
                case DraviVex.XTYPE.XTYPE_DATE: dataType = typeof(DateTime); break;
                // Currency, double and single all map to decimal; integer maps to short and long
                // to int.
                case DraviVex.XTYPE.XTYPE_DOUBLE: dataType = typeof(decimal); break;
                case DraviVex.XTYPE.XTYPE_INTEGER: dataType = typeof(short); break;
                case DraviVex.XTYPE.XTYPE_LONG: dataType = typeof(int); break;
                case DraviVex.XTYPE.XTYPE_SINGLE: dataType = typeof(decimal); break;
                case DraviVex.XTYPE.XTYPE_STRING: dataType = typeof(string); break;
            }

            // An empty table lets the column's DataType be set directly.
            if (table.Rows.Count == 0)
            {
                table.Columns[column].DataType = dataType;
                return;
            }
            // With rows present, the existing values are converted by
            // RalvoVex.DataTableExtensions.ConvertColumnType.
            RalvoVex.DataTableExtensions.ConvertColumnType(table, column, dataType);
        }

        /// <summary>
        /// Returns the first matching caller row index in the chosen direction, or -1.
        /// </summary>
        public int Find(int iRowStart, int iColumn, DraviVex.Valor varSval, DraviVex.XORDER direct = DraviVex.XORDER.XORDER_ASCEND, DraviVex.XCOMP compType = DraviVex.XCOMP.XCOMP_DEFAULT, DraviVex.XTYPE varType = DraviVex.XTYPE.XTYPE_DEFAULT)
        {
            var increment = direct == DraviVex.XORDER.XORDER_ASCEND ? 1 : -1;
            // Ascending stops once the table index reaches Rows.Count, descending once it drops
            // below 0; with rowLowerBound 1 and 3 rows, ascending from 1 visits 1, 2, 3.
            for (int i = iRowStart; direct == DraviVex.XORDER.XORDER_ASCEND ? i - rowLowerBound < table.Rows.Count : i - rowLowerBound > -1; i += increment)
            {
                var val = new DraviVex.Valor(table.Rows[i - rowLowerBound][iColumn - columnLowerBound]);
                // Only XCOMP_DEFAULT compares values; with any other compType no row matches and
                // the result is -1.
                if (compType == DraviVex.XCOMP.XCOMP_DEFAULT)
                {
                    switch (varType)
                    {
                        case DraviVex.XTYPE.XTYPE_DEFAULT: if (val == varSval) return i; break;
                        case DraviVex.XTYPE.XTYPE_BOOLEAN: if ((bool)val == (bool)varSval) return i; break;
                        case DraviVex.XTYPE.XTYPE_CURRENCY:
                        case DraviVex.XTYPE.XTYPE_DOUBLE:
                        case DraviVex.XTYPE.XTYPE_SINGLE: if ((decimal)val == (decimal)varSval) return i; break;
                        case DraviVex.XTYPE.XTYPE_BYTE:
                        case DraviVex.XTYPE.XTYPE_INTEGER:
                        // Byte, integer and long values are all compared as int.
                        case DraviVex.XTYPE.XTYPE_LONG: if ((int)val == (int)varSval) return i; break;
                        // Strings match case-insensitively by lowercasing both sides.
                        case DraviVex.XTYPE.XTYPE_STRING: if (val.ToString().ToLower() == varSval.ToString().ToLower()) return i; break;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// The array's first dimension holds columns and its second holds rows; each element [i, j]
        /// goes to table column i of row j.
        /// </summary>
        public void LoadRows(DraviVex.Valor[,] array, bool transpose = true)
        {
            // Missing columns are appended, but surplus columns are kept; all existing rows are
            // replaced.
            int cant_columnas = array.GetLength(0);
            if (cant_columnas > table.Columns.Count)
                AppendColumns(cant_columnas - table.Columns.Count);
            table.Rows.Clear();
            for (int j = array.GetLowerBound(1); j <= array.GetUpperBound(1); j++)
            {
                var row = table.NewRow();
                for (int i = array.GetLowerBound(0); i <= array.GetUpperBound(0); i++)
                {
                    row[i] = array[i, j].ToObject();
                }
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Each QuickSort overload passes up to five sort keys to SortRows and null for the rest.
        /// </summary>
        public void QuickSort(int iRowStart, int iRowEnd, int column1, DraviVex.XORDER order1, DraviVex.XTYPE type1)
        {
            SortRows(iRowStart, iRowEnd, column1, order1, type1, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        public void QuickSort(int iRowStart, int iRowEnd, int column1, DraviVex.XORDER order1, DraviVex.XTYPE type1, int column2, DraviVex.XORDER order2, DraviVex.XTYPE type2)
        {
            SortRows(iRowStart, iRowEnd, column1, order1, type1, column2, order2, type2, null, null, null, null, null, null, null, null, null);
        }

        public void QuickSort(int iRowStart, int iRowEnd, int column1, DraviVex.XORDER order1, DraviVex.XTYPE type1, int column2, DraviVex.XORDER order2, DraviVex.XTYPE type2, int column3, DraviVex.XORDER order3, DraviVex.XTYPE type3)
        {
            SortRows(iRowStart, iRowEnd, column1, order1, type1, column2, order2, type2, column3, order3, type3, null, null, null, null, null, null);
        }

        public void QuickSort(int iRowStart, int iRowEnd, int column1, DraviVex.XORDER order1, DraviVex.XTYPE type1, int column2, DraviVex.XORDER order2, DraviVex.XTYPE type2, int column3, DraviVex.XORDER order3, DraviVex.XTYPE type3, int column4, DraviVex.XORDER order4, DraviVex.XTYPE type4)
        {
            SortRows(iRowStart, iRowEnd, column1, order1, type1, column2, order2, type2, column3, order3, type3, column4, order4, type4, null, null, null);
        }

        public void QuickSort(int iRowStart, int iRowEnd, int column1, DraviVex.XORDER order1, DraviVex.XTYPE type1, int column2, DraviVex.XORDER order2, DraviVex.XTYPE type2, int column3, DraviVex.XORDER order3, DraviVex.XTYPE type3, int column4, DraviVex.XORDER order4, DraviVex.XTYPE type4, int column5, DraviVex.XORDER order5, DraviVex.XTYPE type5)
        {
            SortRows(iRowStart, iRowEnd, column1, order1, type1, column2, order2, type2, column3, order3, type3, column4, order4, type4, column5, order5, type5);
        }

        /// <summary>
        /// Sorts only the raw table rows iRowStart through iRowEnd inclusive, leaving rows outside
        /// that span where they were.
        /// </summary>
        private void SortRows(int iRowStart, int iRowEnd, int column1, DraviVex.XORDER order1, DraviVex.XTYPE type1, int? column2, DraviVex.XORDER? order2, DraviVex.XTYPE? type2, int? column3, DraviVex.XORDER? order3, DraviVex.XTYPE? type3, int? column4, DraviVex.XORDER? order4, DraviVex.XTYPE? type4, int? column5, DraviVex.XORDER? order5, DraviVex.XTYPE? type5)
        {
            try
            {
                IsRediming = true;
                var cantidad_filas = table.Rows.Count;
                var dtFull = table.Copy();
                var dtSort = table.Clone();
                // The sorting copy's columns are renamed to aou.atu.uA() plus their position, so
                // the sort expression can name them by number.
                for (int i = 0; i < dtSort.Columns.Count; i++)
                {
                    dtSort.Columns[i].ColumnName = aou.atu.uA() + i.ToString();
                }
                // The span to sort is copied out before the table is cleared.
                for (int i = iRowStart; i <= iRowEnd; i++)
                {
                    var dr = dtSort.NewRow();
                    dr.ItemArray = table.Rows[i].ItemArray;
                    dtSort.Rows.Add(dr);
                }
                table.Rows.Clear();
                // Rows before the span are restored first from the full copy, so the sorted rows
                // land in the same positions.
                for (int i = 0; i < iRowStart; i++)
                {
                    table.ImportRow(dtFull.Rows[i]);
                }
                // Each key is aou.atu.uA() plus its column number and one of two direction
                // suffixes; later keys are joined with aou.atu.uG(). Column numbers are raw
                // positions.
                var sort = aou.atu.uA() + column1.ToString() + (order1 == DraviVex.XORDER.XORDER_ASCEND ? aou.atu.uf() : aou.atu.uF());
                if (column2.HasValue)
                    sort += aou.atu.uG() + column2.ToString() + (order2 == DraviVex.XORDER.XORDER_ASCEND ? aou.atu.uf() : aou.atu.uF());
                if (column3.HasValue)
                    sort += aou.atu.uG() + column3.ToString() + (order3 == DraviVex.XORDER.XORDER_ASCEND ? aou.atu.uf() : aou.atu.uF());
                if (column4.HasValue)
                    sort += aou.atu.uG() + column4.ToString() + (order4 == DraviVex.XORDER.XORDER_ASCEND ? aou.atu.uf() : aou.atu.uF());
                if (column5.HasValue)
                    sort += aou.atu.uG() + column5.ToString() + (order5 == DraviVex.XORDER.XORDER_ASCEND ? aou.atu.uf() : aou.atu.uF());
                dtSort.DefaultView.Sort = sort;
                // Rows are read through DefaultView, which yields them in sorted order;
                // dtSort.Rows keeps insertion order.
                for (int i = 0; i < dtSort.Rows.Count; i++)
                {
                    var dr = table.NewRow();
                    dr.ItemArray = dtSort.DefaultView[i].Row.ItemArray;
                    table.Rows.Add(dr);
                }
                // Rows after the span are restored last from the full copy.
                for (int i = iRowEnd + 1; i < cantidad_filas; i++)
                {
                    table.ImportRow(dtFull.Rows[i]);
                }
                // Marks every rebuilt row as unchanged.
                table.AcceptChanges();
            }
            catch
            {
                throw;
            }
            finally
            {
                IsRediming = false;
            }
        }

        /// <summary>
        /// Returns the live table, so changes made through it are seen by this object.
        /// </summary>
        public DataTable AsDataTable() => table;

        /// <summary>
        /// Replaces the table; null becomes a new empty table, and lower bounds and Grid stay as
        /// they were.
        /// </summary>
        public void LoadFromDataTable(DataTable datatable) => table = datatable ?? new DataTable();

        /// <summary>
        /// Returns a new sorted XArrayDB and leaves this table's row order and DefaultView.Sort as
        /// they were.
        /// </summary>
        public DraviVex.IXArrayDB SortDataTable(string sort)
        {
            var sortviejo = table.DefaultView.Sort;
            table.DefaultView.Sort = sort;
            // ToTable copies the rows in the view's sorted order.
            var dtsort = table.DefaultView.ToTable();
            table.DefaultView.Sort = sortviejo;
            // The new instance starts with zero lower bounds and no grid.
            var r = new XArrayDB();
            r.LoadFromDataTable(dtsort);
            return r;
        }
    }
}

namespace DraviVex
{
    /// <summary>
    /// Three of the four properties are marked Required; RutaAVerificar may be left unset.
    /// </summary>
    public class EFacturaParams
    {
        [System.ComponentModel.DataAnnotations.Required]
        public string ServidorServicio { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string ServidorServicioNombre { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string Instruccion { get; set; }

        public string RutaAVerificar { get; set; }
    }

    /// <summary>
    /// Its single property is marked Required.
    /// </summary>
    public class EFacturaCertificado
    {
        [System.ComponentModel.DataAnnotations.Required]
        public string NombreCertificado { get; set; }
    }
}
