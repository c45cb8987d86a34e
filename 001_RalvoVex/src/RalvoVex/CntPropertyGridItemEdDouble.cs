/*
 * Edits a floating-point row with a text box, displaying the value with a numeric format string
 * taken from aou.atu.
 */
using aou;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex {
    public class CntPropertyGridItemEdDouble : CntPropertyGridItemEd {

        protected RepositoryItemTextEdit riDouble = new RepositoryItemTextEdit();

        public CntPropertyGridItemEdDouble(string title, DraviVex.Valor value) : base(title, value) {
            this.Properties.RowEdit = riDouble;
            riDouble.NullText = (string)Value;
            this.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The same format string as in the integer editor, so the two rows display alike.
            this.Properties.Format.FormatString = aou.atu.aAo();
            this.Type = PropertyItemType.PropertyItemDouble;
        }
    }

}
