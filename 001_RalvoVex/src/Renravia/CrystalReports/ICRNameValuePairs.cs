namespace Renravia.CrystalReports {
    /// <summary>
    /// Named values of a report table's connection; ICRConnectionProperties adds and clears them.
    /// </summary>
    public interface ICRNameValuePairs {
    }
}
