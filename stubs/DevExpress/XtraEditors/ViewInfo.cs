// Stand-in for DevExpress.XtraEditors.ViewInfo (DevExpress WinForms, not served): editor view infos, with no layout of their own.
using System.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.ViewInfo {
    public class BaseEditViewInfo {
        public BaseEditViewInfo(BaseEdit owner) { OwnerEdit = owner; }
        public BaseEdit OwnerEdit { get; }
    }

    public class ButtonEditViewInfo : BaseEditViewInfo {
        public ButtonEditViewInfo(BaseEdit owner) : base(owner) { }
        // The stand-in lays out no buttons, so no point falls on one.
        public EditorButtonObjectInfoArgs ButtonInfoByPoint(Point point) => null;
    }

    public class GridLookUpEditBaseViewInfo : ButtonEditViewInfo {
        public GridLookUpEditBaseViewInfo(BaseEdit owner) : base(owner) { }
    }
}
