/*
 * Five grid line styles, 0 to 4. The default is xtpGridNoLines.
 */
namespace RalvoVex
{
    public enum XTPReportGridStyle
    {
        xtpGridNoLines = 0,
        xtpGridSmallDots = 1,
        xtpGridLargeDots = 2,
        xtpGridDashes = 3,
        xtpGridSolid = 4
    }
}
