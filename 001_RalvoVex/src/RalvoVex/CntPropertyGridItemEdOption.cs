/*
 * Edits a row with a drop-down list filled from the row's constraint captions. The list is copied
 * once, so constraints added later do not appear in it.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex {

    public class CntPropertyGridItemEdOption : CntPropertyGridItemEd {
        protected RepositoryItemComboBox riComboBox = new RepositoryItemComboBox();

        public CntPropertyGridItemEdOption(string title, DraviVex.Valor value) : base(title, value) {
            this.Properties.RowEdit = riComboBox;
            // At this point Constraints holds only whatever the base constructor put into it.
            foreach (IPropertyGridItemConstraint item in this.Constraints) {
                riComboBox.Items.Add(item.Caption);
            }
            this.Type = PropertyItemType.PropertyItemOption;
        }
    }

}
