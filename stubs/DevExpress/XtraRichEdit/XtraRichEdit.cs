// Stand-in for DevExpress.XtraRichEdit (DevExpress WinForms, not served): the rich text editor control and its options, holding plain values.
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit {
    public enum DocumentLayoutUnit { Document, Twip, Pixel }
    public enum PrintPreviewFormKind { Default, Ribbon, Bars }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public interface IRichEditControl {
        Document Document { get; }
    }

    public class RichEditControl : Control, IRichEditControl {
        public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.PrintLayout;
        public RichEditAppearance Appearance { get; } = new RichEditAppearance();
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public Document Document { get; private set; } = new Document();
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public BarManager MenuManager { get; set; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public bool ReadOnly { get; set; }

        public void CreateNewDocument(bool raiseInvalidOperation) => Document = new Document();
        /// <summary>
        /// LoadDocument reads no file in this stub and leaves Document as it was. DevExpress loads
        /// the file's content into Document.
        /// </summary>
        public void LoadDocument(string fileName) { }
        public void SelectAll() => Document.Selection = Document.CreateRange(Document.CreatePosition(0), Document.Text.Length);
    }

    public class RichEditAppearance {
        public AppearanceObject Text { get; } = new AppearanceObject();
    }

    public class RichEditControlOptions {
        public RichEditDocumentExportOptions Export { get; } = new RichEditDocumentExportOptions();
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
        public PrintingOptions Printing { get; } = new PrintingOptions();
    }

    public class RichEditDocumentExportOptions {
        public RtfDocumentExporterOptions Rtf { get; } = new RtfDocumentExporterOptions();
    }

    public class RtfDocumentExporterOptions {
        public bool ExportTheme { get; set; } = true;
    }

    public class RulerOptions {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class PrintingOptions {
        public PrintPreviewFormKind PrintPreviewFormKind { get; set; }
    }
}
