/*
 * Edits a single-line text row with a plain text box, and shows the starting value as the text for
 * an empty cell.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex {

    public class CntPropertyGridItemEdString : CntPropertyGridItemEd {

        protected RepositoryItemTextEdit riTextEdit = new RepositoryItemTextEdit();

        public CntPropertyGridItemEdString(string title, DraviVex.Valor value) : base(title, value) {
            this.Properties.RowEdit = riTextEdit;
            riTextEdit.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemString;
        }


    }

}
