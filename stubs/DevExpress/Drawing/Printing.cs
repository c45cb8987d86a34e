// Stand-in for DevExpress.Drawing.Printing (DevExpress WinForms, not served): the paper kinds a report can be set to.
namespace DevExpress.Drawing.Printing {
    public enum DXPaperKind { Custom = 0, Letter = 1, A4 = 9 }
}
