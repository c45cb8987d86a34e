/*
 * Edits a row with a font picker, and shows the starting value as the text for an empty cell.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex {
    public class CntPropertyGridItemEdFont : CntPropertyGridItemEd {
        protected RepositoryItemFontEdit riFont = new RepositoryItemFontEdit();

        public CntPropertyGridItemEdFont(string title, DraviVex.Valor value) : base(title, value) {
            this.Properties.RowEdit = riFont;
            riFont.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemFont;
        }

    }
}
