namespace Renravia.CrystalReports {
    /// <summary>
    /// The objects placed in one section of a report.
    /// </summary>
    public interface ICRReportObjects {
    }
}
