// Stand-in for DevExpress.XtraSpreadsheet (DevExpress WinForms, not served): the spreadsheet control as a plain control; documents are not read.
namespace DevExpress.XtraSpreadsheet {
    public class SpreadsheetControl : Control {
        public bool ReadOnly { get; set; }
        public void CreateNewDocument() { }
        public void LoadDocument(string fileName) { }
    }
}
