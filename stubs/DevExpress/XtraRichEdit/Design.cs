// Stand-in for DevExpress.XtraRichEdit.Design (DevExpress WinForms, not served): the font-size and style editors of the rich edit toolbar.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraRichEdit.Design {
    public class RepositoryItemRichEditFontSizeEdit : RepositoryItemComboBox { public RichEditControl Control { get; set; } }
    public class RepositoryItemRichEditStyleEdit : RepositoryItemComboBox { public RichEditControl Control { get; set; } }
}
