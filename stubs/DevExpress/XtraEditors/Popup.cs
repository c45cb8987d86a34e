// Stand-in for DevExpress.XtraEditors.Popup (DevExpress WinForms, not served): popup forms as plain forms.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup {
    public class PopupBaseForm : Form {
        public PopupBaseForm(PopupBaseEdit ownerEdit) { OwnerEdit = ownerEdit; }
        public PopupBaseEdit OwnerEdit { get; }
        public PopupCloseMode CloseMode { get; private set; }
        public virtual void ClosePopup(PopupCloseMode closeMode) { CloseMode = closeMode; Close(); }
        public void ClosePopup() => ClosePopup(PopupCloseMode.Normal);
        public virtual void ProcessKeyUp(KeyEventArgs e) { }
    }

    public class PopupSearchLookUpEditForm : PopupBaseForm {
        public PopupSearchLookUpEditForm(SearchLookUpEdit ownerEdit) : base(ownerEdit) { }
        public RepositoryItemSearchLookUpEdit Properties => ((SearchLookUpEdit)OwnerEdit).Properties;
    }
}
