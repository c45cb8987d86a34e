// Stand-in for DevExpress.XtraEditors.Container (DevExpress WinForms, not served): the base of controls that host in-place editors.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Container {
    public class EditorContainer : Control {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ToolTipController ToolTipController { get; set; } = new ToolTipController();
    }
}
