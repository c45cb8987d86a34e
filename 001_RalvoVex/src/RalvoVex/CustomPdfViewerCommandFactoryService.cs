/*
 * Wraps a PdfViewer's command factory so that Save As runs custom saving while every other command
 * id goes to the wrapped factory unchanged. The replacement command overrides ExecuteInternal and
 * calls Save on the viewer's parent control.
 */
using DevExpress.Utils;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraPdfViewer.Commands;

namespace RalvoVex
{
    public class CustomPdfViewerCommandFactoryService : IPdfViewerCommandFactoryService
    {
        private readonly IPdfViewerCommandFactoryService _original;
        private readonly PdfViewer _control;

        public CustomPdfViewerCommandFactoryService(PdfViewer control, IPdfViewerCommandFactoryService service)
        {
            Guard.ArgumentNotNull(control, nameof(control));
            Guard.ArgumentNotNull(service, nameof(service));

            _control = control;
            _original = service;
        }

        public PdfViewerCommand CreateCommand(PdfViewerCommandId id)
        {
            // SaveAsFile is the only id intercepted, and each request builds a new command bound
            // to the same viewer.
            if (id == PdfViewerCommandId.SaveAsFile) return new CustomPdfSaveAsFileCommand(_control);
            
            return _original.CreateCommand(id);
        }
    }

    public class CustomPdfSaveAsFileCommand : PdfSaveAsFileCommand
    {
        public CustomPdfSaveAsFileCommand(PdfViewer control) : base(control)
        {
        }

        /// <summary>
        /// The PdfViewer must sit directly inside a CntCrystalViewer: any other parent makes the
        /// cast throw InvalidCastException, and a null parent gives NullReferenceException.
        /// </summary>
        protected override void ExecuteInternal()
        {
            ((CntCrystalViewer)this.Control.Parent).Save();
        }
    }
}
