using System.Collections.Generic;

namespace Renravia.CrystalReports {
    /// <summary>
    /// The sections of a report, in their order.
    /// </summary>
    public interface ICRSections : IEnumerable<ICRSection> {
    }
}
