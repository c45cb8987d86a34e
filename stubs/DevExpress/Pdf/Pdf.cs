// Stand-in for DevExpress.Pdf (DevExpress WinForms, not served): the print settings the viewer's page setup hands to the project.
namespace DevExpress.Pdf {
    public enum PdfPrintScaleMode { Fit, ActualSize, CustomScale }

    public class PdfPrinterSettings {
        public PdfPrintScaleMode ScaleMode { get; set; }
    }
}
