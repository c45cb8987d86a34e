/*
 * Six border styles with explicit values 0 to 5. The default is xtpBorderNone.
 */
namespace RalvoVex
{
    public enum XTPReportBorderStyle
    {
        xtpBorderNone = 0,
        xtpBorderFlat = 1,
        xtpBorderStaticEdge = 2,
        xtpBorderClientEdge = 3,
        xtpBorderFrame = 4,
        xtpBorderThemedFrame = 5
    }
}
