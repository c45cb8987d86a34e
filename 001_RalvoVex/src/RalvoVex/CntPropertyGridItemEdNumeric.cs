/*
 * Edits an integer row with a text box that displays the value with a numeric format string. Apart
 * from its Type, it is set up exactly like the floating-point editor.
 */
using aou;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex {
    public class CntPropertyGridItemEdNumeric : CntPropertyGridItemEd {

        protected RepositoryItemTextEdit riTextEdit = new RepositoryItemTextEdit();
        public CntPropertyGridItemEdNumeric(string title, DraviVex.Valor value) : base(title, value) {
            this.Properties.RowEdit = riTextEdit;
            this.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Properties.Format.FormatString = aou.atu.aAo();
            riTextEdit.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemNumber;
        }

    }

}
