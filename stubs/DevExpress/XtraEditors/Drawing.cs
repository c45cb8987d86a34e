// Stand-in for DevExpress.XtraEditors.Drawing (DevExpress WinForms, not served): the button info a view info hands back.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing {
    public class EditorButtonObjectInfoArgs {
        public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
}
