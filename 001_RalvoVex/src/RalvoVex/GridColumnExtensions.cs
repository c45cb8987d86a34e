using DevExpress.XtraGrid.Columns;

namespace RalvoVex
{
    /// <summary>
    /// The user grid's columns are E.CntGridUsuarioColumn, which hold the field settings (ICampoGrid).
    /// </summary>
    internal static class GridColumnExtensions
    {
        /// <summary>
        /// The field settings of a user grid column; null for a plain column.
        /// </summary>
        public static ICampoGrid GetCampoGrid(this GridColumn column) => column as ICampoGrid;
    }
}
