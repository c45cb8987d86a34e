using DevExpress.XtraGrid.Columns;

namespace DraviVex
{
    /// <summary>
    /// A column of the combo shown inside a grid cell. While the column is not in a view its value is
    /// kept here; once it is, the value is the one of the combo's focused row.
    /// </summary>
    public class CntGridUsuarioComboColumn : GridColumn, ICntGridUsuarioComboColumn
    {
        private Valor valorLocal;

        public Valor Value
        {
            get => View == null ? valorLocal : new Valor(View.GetRowCellValue(View.FocusedRowHandle, this));
            set
            {
                if (View == null) valorLocal = value;
                else View.SetFocusedRowCellValue(this, value?.ToObject());
            }
        }

        public string DataField
        {
            get => FieldName;
            set => FieldName = value;
        }

        public void AutoSize() => BestFit();

        public bool AllowSizing
        {
            get => OptionsColumn.AllowSize;
            set => OptionsColumn.AllowSize = value;
        }

        public IComboGrid Combo { get; set; }
    }
}
