/*
 * xtpHitTestReportArea and xtpHitTestBodyRows share the value 3, so comparisons cannot tell them
 * apart.
 */
namespace RalvoVex
{
    public enum XTPReportHitTestInfoCode
    {
        xtpHitTestUnknown = 0,
        xtpHitTestHeader = 1,
        xtpHitTestGroupBox = 2,
        xtpHitTestBodyRows = 3,
        xtpHitTestBlock = 4,
        xtpHitTestHeaderRows = 5,
        xtpHitTestFooterRows = 6,
        xtpHitTestReportArea = 3
    }
}
