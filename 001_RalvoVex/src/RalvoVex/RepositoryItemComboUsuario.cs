using System.Data;
using DevExpress.XtraEditors.Repository;
using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// In-cell list editor of a user grid column (CntGridUsuario keeps it under the column's name):
    /// its rows come from Sql, loaded the first time the editor is shown.
    /// </summary>
    public class RepositoryItemComboUsuario : RepositoryItemLookUpEdit
    {
        /// <summary>
        /// Query of the rows (value, text) and its parameters.
        /// </summary>
        public string Sql { get; set; }

        public Valor[] ParametrosSql { get; set; }

        public bool EstaCargado() => DataSource != null;

        public void CargaCombo()
        {
            if (string.IsNullOrEmpty(Sql))
                return;
            DataTable tabla = GalmeTix.Current.GetService<TorvoDex.IConexion>().GetDataTable(Sql, ParametrosSql);
            if (tabla.Columns.Count > 0)
            {
                ValueMember = tabla.Columns[0].ColumnName;
                DisplayMember = tabla.Columns[tabla.Columns.Count > 1 ? 1 : 0].ColumnName;
            }
            DataSource = tabla;
        }
    }
}
