// Stand-in for DevExpress.XtraReports (DevExpress WinForms, not served): the report interface and the data-source swap the project calls.
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports {
    public interface IReport {
        PrintingSystemBase PrintingSystem { get; }
    }

    public static class DataSourceManager {
        public static void ReplaceDataSource(XtraReport report, object oldDataSource, object newDataSource, bool includeSubreports) {
            if (report.DataSource == oldDataSource) report.DataSource = newDataSource;
            if (includeSubreports)
                foreach (XRSubreport subreport in report.AllControls<XRSubreport>())
                    if (subreport.ReportSource != null) ReplaceDataSource(subreport.ReportSource, oldDataSource, newDataSource, true);
        }
    }
}
