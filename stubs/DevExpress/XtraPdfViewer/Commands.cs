// Stand-in for DevExpress.XtraPdfViewer.Commands (DevExpress WinForms, not served): the viewer command bases the project's save-as command derives from.
namespace DevExpress.XtraPdfViewer.Commands {
    public abstract class PdfViewerCommand {
        protected PdfViewerCommand(PdfViewer control) { Control = control; }
        public PdfViewer Control { get; }
        protected abstract void ExecuteInternal();
    }

    public class PdfSaveAsFileCommand : PdfViewerCommand {
        public PdfSaveAsFileCommand(PdfViewer control) : base(control) { }
        protected override void ExecuteInternal() { }
    }
}
