using System.Data;

namespace RalvoVex
{
    /// <summary>
    /// In-cell editor of a column's value list; CntGridUsuario drops its rows (DataSource = null)
    /// when the row changes, so the list is read again for the new row.
    /// </summary>
    public class RepositoryItemListaValores : RepositoryItemComboUsuario
    {
        /// <summary>
        /// Short description for traces: how many rows the list holds.
        /// </summary>
        public string DameResumen() => (DataSource as DataTable)?.Rows.Count.ToString() ?? "-";
    }
}
