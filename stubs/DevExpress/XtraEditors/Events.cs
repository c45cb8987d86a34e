// Stand-in for DevExpress.XtraEditors.Events (DevExpress WinForms, not served): editor event arguments holding plain values.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors.Events {
    public class PopupMenuShowingEventArgs : EventArgs {
        public PopupMenuShowingEventArgs(DXPopupMenu popupMenu) { PopupMenu = popupMenu; }
        public DXPopupMenu PopupMenu { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
