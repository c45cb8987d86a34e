/*
 * Single-bit values 1 to 16 with no zero member. The default value 0 names no style.
 */
namespace RalvoVex
{
    public enum XTPReportFreezeColsDividerStyle : int
    {
        xtpReportFreezeColsDividerThin = 1,
        xtpReportFreezeColsDividerBold = 2,
        xtpReportFreezeColsDividerHeader = 4,
        xtpReportFreezeColsDividerShade = 8,
        xtpReportFreezeColsDividerShowAlways = 16
    }
}
