using System.Collections.Generic;

namespace Renravia.CrystalReports {
    /// <summary>
    /// The tables a report reads from.
    /// </summary>
    public interface ICRDatabaseTables : IEnumerable<ICRDatabaseTable> {
    }
}
