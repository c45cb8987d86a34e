/*
 * Reasons laid out as bit fields. Values 1 and 2 fall under xtpReportColumnOrderChangedMask (15),
 * and 16 through 32768 fall under xtpReportColumnChangeMask (65520, which is 65535 minus 15).
 */
namespace RalvoVex
{
    public enum XTPReportColumnOrderChangedReason
    {
        /// <summary>
        /// Zero has no bits set, so masking a reason can yield this member; for example, 16 &amp;
        /// 15 gives 0.
        /// </summary>
        xtpReportColumnChangeOther = 0,
        xtpReportColumnOrderChanged = 1,
        xtpReportColumnGroupOrderChanged = 2,
        xtpReportColumnOrderChangedMask = 15,
        xtpReportColumnAdded = 16,
        xtpReportColumnRemoved = 32,
        xtpReportColumnPropExchange = 64,
        xtpReportColumnCaptionChanged = 128,
        xtpReportColumnWidthChanged = 256,
        xtpReportColumnShown = 512,
        xtpReportColumnHidden = 1024,
        xtpReportColumnMoved = 2048,
        xtpReportColumnAddedToGroupby = 4096,
        xtpReportColumnRemovedFromGroupby = 8192,
        xtpReportColumnAddedToFieldChooser = 16384,
        xtpReportColumnRemovedFromFieldChooser = 32768,
        xtpReportColumnChangeMask = 65520
    }
}
