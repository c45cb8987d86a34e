using System.Data;

namespace RalvoVex
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// Changes the type of a column that already holds rows, which DataColumn.DataType refuses:
        /// the values are converted into a new column of that type, which takes the old one's name
        /// and position. DBNull stays DBNull; a value that does not convert throws and leaves the
        /// table as it was.
        /// </summary>
        public static void ConvertColumnType(this DataTable table, int column, Type dataType)
        {
            DataColumn antigua = table.Columns[column];
            object[] valores = table.Rows.Cast<DataRow>().Select(r => r[antigua] is DBNull ? DBNull.Value : Convert.ChangeType(r[antigua], dataType)).ToArray();
            var nueva = table.Columns.Add(Guid.NewGuid().ToString(), dataType);
            for (int i = 0; i < valores.Length; i++)
                table.Rows[i][nueva] = valores[i];
            string nombre = antigua.ColumnName;
            table.Columns.Remove(antigua);
            nueva.ColumnName = nombre;
            nueva.SetOrdinal(column);
        }
    }
}
