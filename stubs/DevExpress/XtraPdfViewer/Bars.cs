// Stand-in for DevExpress.XtraPdfViewer.Bars (DevExpress WinForms, not served): the PDF viewer toolbar, its bar and items as plain XtraBars types.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraPdfViewer.Bars {
    public class PdfBarController : Component, ISupportInitialize {
        public PdfBarController() { }
        public PdfBarController(IContainer container) { container?.Add(this); }
        public List<BarItem> BarItems { get; } = new List<BarItem>();
        public PdfViewer Control { get; set; }
        /// <summary>
        /// BeginInit and EndInit are empty, and nothing here ties BarItems to the viewer, so no bar
        /// item below carries out a command, unlike DevExpress, where the controller links its
        /// items to the viewer's actions.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemPageNumberEdit : RepositoryItemTextEdit { public PagerOrientation Orientation { get; set; } }

    public class PdfCommandBar : Bar {
        public PdfViewer Control { get; set; }
        public Point FloatLocation { get; set; }
    }
    public class PdfSetPageNumberBarItem : BarEditItem { }
    public class PdfExactZoomListBarSubItem : BarSubItem { }
    public class PdfFileOpenBarItem : BarButtonItem { }
    public class PdfFileSaveAsBarItem : BarButtonItem { }
    public class PdfFilePrintBarItem : BarButtonItem { }
    public class PdfFindTextBarItem : BarButtonItem { }
    public class PdfPreviousPageBarItem : BarButtonItem { }
    public class PdfNextPageBarItem : BarButtonItem { }
    public class PdfZoomOutBarItem : BarButtonItem { public SuperToolTip SuperTip { get; set; } }
    public class PdfZoomInBarItem : BarButtonItem { public SuperToolTip SuperTip { get; set; } }
    public class PdfZoom10CheckItem : BarCheckItem { }
    public class PdfZoom25CheckItem : BarCheckItem { }
    public class PdfZoom50CheckItem : BarCheckItem { }
    public class PdfZoom75CheckItem : BarCheckItem { }
    public class PdfZoom100CheckItem : BarCheckItem { }
    public class PdfZoom125CheckItem : BarCheckItem { }
    public class PdfZoom150CheckItem : BarCheckItem { }
    public class PdfZoom200CheckItem : BarCheckItem { }
    public class PdfZoom400CheckItem : BarCheckItem { }
    public class PdfZoom500CheckItem : BarCheckItem { }
    public class PdfSetActualSizeZoomModeCheckItem : BarCheckItem { }
    public class PdfSetPageLevelZoomModeCheckItem : BarCheckItem { }
    public class PdfSetFitWidthZoomModeCheckItem : BarCheckItem { }
    public class PdfSetFitVisibleZoomModeCheckItem : BarCheckItem { }
}
