// Stand-in for DevExpress.XtraReports.UI (DevExpress WinForms, not served): the report, its bands and controls as plain objects; documents are not laid out and exports write nothing.
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI {
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum SummaryRunning { None, Group, Report, Page }

    public class XRControlCollection : List<XRControl> { }

    public class XRControl : Component {
        public string Name { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public float LeftF { get; set; }
        public float TopF { get; set; }
        public float WidthF { get; set; }
        public float HeightF { get; set; }
        public PointFloat LocationFloat { get => new PointFloat(LeftF, TopF); set { LeftF = value.X; TopF = value.Y; } }
        public SizeF SizeF { get => new SizeF(WidthF, HeightF); set { WidthF = value.Width; HeightF = value.Height; } }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public string TextFormatString { get; set; }
        public bool CanGrow { get; set; } = true;
        public string StyleName { get; set; }
        public List<ExpressionBinding> ExpressionBindings { get; } = new List<ExpressionBinding>();
        public XRControlCollection Controls { get; } = new XRControlCollection();

        public IEnumerable<T> AllControls<T>() where T : XRControl => Controls.SelectMany(c => new[] { c }.Concat(c.AllControls<XRControl>())).OfType<T>();
    }

    public class ExpressionBinding {
        public ExpressionBinding(string eventName, string propertyName, string expression) { EventName = eventName; PropertyName = propertyName; Expression = expression; }
        public string EventName { get; }
        public string PropertyName { get; }
        public string Expression { get; }
    }

    public class XRSummary {
        public XRSummary(SummaryRunning running) { Running = running; }
        public SummaryRunning Running { get; }
    }

    public class XRLabel : XRControl {
        public XRSummary Summary { get; set; }
    }
    public class XRTableCell : XRLabel { }
    public class XRTableRow : XRControl { }
    public class XRTable : XRControl {
        public XRControlCollection Rows => Controls;
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class XRLine : XRControl { }
    public class XRSubreport : XRControl {
        public XtraReport ReportSource { get; set; }
    }

    public class XRControlStyle {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    public class GroupField {
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; }
        public XRColumnSortOrder SortOrder { get; }
    }

    public class Band : XRControl { }
    public class PageHeaderBand : Band { }
    public class DetailBand : Band {
        public string OddStyleName { get; set; }
    }
    public class GroupHeaderBand : Band {
        public int Level { get; set; }
        public List<GroupField> GroupFields { get; } = new List<GroupField>();
    }

    public class XtraReport : Band, IReport {
        public XRControlCollection Bands => Controls;
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string DisplayName { get; set; }
        public float Dpi { get; set; } = 100f;
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public DXPaperKind PaperKind { get; set; } = DXPaperKind.Letter;
        /// <summary>
        /// Setting ReportUnit here leaves Dpi at 100. In DevExpress, changing the unit also sets
        /// Dpi to match (for example 254 for tenths of a millimeter).
        /// </summary>
        public ReportUnit ReportUnit { get; set; }
        public bool RequestParameters { get; set; } = true;
        public List<XRControlStyle> StyleSheet { get; } = new List<XRControlStyle>();
        public List<Page> Pages { get; } = new List<Page>();
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public event EventHandler DataSourceDemanded;

        // A layout file can't be read here, so the report comes back empty.
        public static XtraReport FromFile(string path, bool loadState) => new XtraReport();
        /// <summary>
        /// CreateDocument does nothing in this stub, so Pages stays empty and DataSourceDemanded is
        /// never raised. In DevExpress, CreateDocument builds the report's pages and raises
        /// DataSourceDemanded before binding data.
        /// </summary>
        public void CreateDocument() { }
        /// <summary>
        /// Each export method here ignores its path and options and creates no file, whereas
        /// DevExpress writes the report to the named file in the given format.
        /// </summary>
        public void ExportToCsv(string path, CsvExportOptions options) { }
        public void ExportToDocx(string path, DocxExportOptions options) { }
        public void ExportToHtml(string path, HtmlExportOptions options) { }
        public void ExportToMht(string path, MhtExportOptions options) { }
        public void ExportToPdf(string path, PdfExportOptions options) { }
        public void ExportToRtf(string path, RtfExportOptions options) { }
        public void ExportToText(string path, TextExportOptions options) { }
        public void ExportToXls(string path, XlsExportOptions options) { }
        public void ExportToXlsx(string path, XlsxExportOptions options) { }
    }

    public class ReportPrintTool {
        public ReportPrintTool(IReport report, bool createDocument) { PrintingSystem = report.PrintingSystem; }
        public PrintingSystemBase PrintingSystem { get; }
        /// <summary>
        /// Print sends nothing to a printer in this stub, unlike DevExpress.
        /// </summary>
        public void Print() { }
    }
}
