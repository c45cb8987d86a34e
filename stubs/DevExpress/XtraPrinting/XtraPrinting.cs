// Stand-in for DevExpress.XtraPrinting (DevExpress WinForms, not served): export options, the printing system and the small value types reports use.
using System.Drawing.Printing;

namespace DevExpress.XtraPrinting {
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public struct PaddingInfo {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi) { Left = left; Right = right; Top = top; Bottom = bottom; Dpi = dpi; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; }
    }

    public abstract class ExportOptionsBase { }
    public class CsvExportOptions : ExportOptionsBase { }
    public class DocxExportOptions : ExportOptionsBase { }
    public class HtmlExportOptions : ExportOptionsBase { }
    public class MhtExportOptions : ExportOptionsBase { }
    public class PdfExportOptions : ExportOptionsBase { }
    public class RtfExportOptions : ExportOptionsBase { }
    public class TextExportOptions : ExportOptionsBase { }
    public class XlsExportOptions : ExportOptionsBase { }
    public class XlsxExportOptions : ExportOptionsBase { }

    public class Page { }

    public class PrintDocumentEventArgs : EventArgs {
        public PrintDocumentEventArgs(PrintDocument printDocument) { PrintDocument = printDocument; }
        public PrintDocument PrintDocument { get; }
    }

    public class PrintingSystemBase {
        /// <summary>
        /// Nothing in this stub raises StartPrint, whereas DevExpress raises it when a print job
        /// begins.
        /// </summary>
        public event EventHandler<PrintDocumentEventArgs> StartPrint;
    }

    // No options dialog is shown here, so the result says that none was.
    public static class ExportOptionsTool {
        public static DialogResult EditExportOptions(ExportOptionsBase options, PrintingSystemBase printingSystem) => DialogResult.None;
    }
}
