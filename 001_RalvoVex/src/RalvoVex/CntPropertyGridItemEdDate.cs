/*
 * Edits a row with a date picker, and shows the starting value as the text for an empty cell.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex {
    public class CntPropertyGridItemEdDate : CntPropertyGridItemEd {
        protected RepositoryItemDateEdit riDate = new RepositoryItemDateEdit();

        public CntPropertyGridItemEdDate(string title, DraviVex.Valor value) : base(title, value) {
            this.Properties.RowEdit = riDate;
            riDate.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemDate;
        }
    }
}
