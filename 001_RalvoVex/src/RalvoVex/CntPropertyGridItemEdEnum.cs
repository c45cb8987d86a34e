/*
 * Provides an enum property row edited through a lookup bound to the item's constraints, which
 * stores each entry's Data while showing only its Caption. Selecting an entry copies the value
 * into the row and, when the editor's parent is a CntPropertyGrid, raises the grid's value-changed
 * notification.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using DraviVex;

namespace RalvoVex
{
    public class CntPropertyGridItemEdEnum : CntPropertyGridItemEd
    {
        protected RepositoryItemLookUpEdit riCombo = new RepositoryItemLookUpEdit();

        public CntPropertyGridItemEdEnum(string title, Valor value) : base(title, value)
        {
            Properties.RowEdit = riCombo;
            Type = PropertyItemType.PropertyItemEnum;

            riCombo.ValueMember = Campos.Data;
            riCombo.DisplayMember = Campos.Caption;
            riCombo.DataSource = Constraints;
            riCombo.ShowHeader = false;
            riCombo.ShowFooter = false;
            // Columns are built from the bound source, so this must follow the DataSource
            // assignment for the Data column to exist.
            riCombo.PopulateColumns();
            riCombo.Columns[Campos.Data].Visible = false;

            riCombo.EditValueChanged += RiCombo_EditValueChanged;
        }

        private void RiCombo_EditValueChanged(object sender, EventArgs e)
        {
            LookUpEdit chk = (LookUpEdit)sender;
            Properties.Value = chk.EditValue;
            CntPropertyGrid fra = chk.Parent as CntPropertyGrid;
            if (fra != null)
            {
                CntPropertyGridValueChangedEventArgs g = new CntPropertyGridValueChangedEventArgs(null);
                fra.LanzaEventoValueChanged();
            }
        }

        internal RepositoryItemLookUpEdit RiCombo() => riCombo;
    }
}
