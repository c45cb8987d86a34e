// Stand-in for DevExpress.XtraPdfViewer (DevExpress WinForms, not served): the PDF viewer control as a plain control holding its file path and services.
using DevExpress.Pdf;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer.Commands;

namespace DevExpress.XtraPdfViewer {
    public enum PdfZoomMode { Custom, ActualSize, PageLevel, FitToWidth, FitToVisible }
    public enum PdfViewerCommandId { SaveAsFile }

    public interface IPdfViewerCommandFactoryService {
        PdfViewerCommand CreateCommand(PdfViewerCommandId id);
    }

    public class PdfPageSetupDialogShowingEventArgs : EventArgs {
        public PdfPageSetupDialogShowingEventArgs(PdfPrinterSettings printerSettings) { PrinterSettings = printerSettings; }
        public PdfPrinterSettings PrinterSettings { get; }
    }

    public class PdfViewer : Control {
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public string DocumentFilePath { get; set; }
        public BarManager MenuManager { get; set; }
        public PdfZoomMode ZoomMode { get; set; }
        public event EventHandler<PdfPageSetupDialogShowingEventArgs> PageSetupDialogShowing;

        /// <summary>
        /// Loading only records the path and reads nothing, and saving copies that file byte for
        /// byte, whereas DevExpress parses the PDF and saves the document it holds.
        /// </summary>
        public void LoadDocument(string path) => DocumentFilePath = path;
        public void CloseDocument() => DocumentFilePath = null;
        public void SaveDocument(string path) { if (DocumentFilePath != null) File.Copy(DocumentFilePath, path, true); }

        public void AddService(Type serviceType, object serviceInstance) => services[serviceType] = serviceInstance;
        public void RemoveService(Type serviceType) => services.Remove(serviceType);
        public T GetService<T>() where T : class => services.TryGetValue(typeof(T), out object service) ? (T)service : null;
    }
}
