/*
 * None is 0 and the other styles are single bits 1, 2, 4 and 8, so they can be OR-combined.
 */
namespace RalvoVex
{
    public enum XTPReportFixedRowsDividerStyle
    {
        xtpReportFixedRowsDividerNone = 0,
        xtpReportFixedRowsDividerThin = 1,
        xtpReportFixedRowsDividerBold = 2,
        xtpReportFixedRowsDividerShade = 4,
        xtpReportFixedRowsDividerOutlook = 8
    }
}
