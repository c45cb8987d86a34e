/*
 * xtpReportAllowDrag (6) is DragCopy 2 | DragMove 4, and AllowDragDrop (7) adds AllowDrop 1.
 */
namespace RalvoVex
{
    public enum XTPReportDragDrop
    {
        xtpReportAllowDrop = 1,
        xtpReportAllowDragCopy = 2,
        xtpReportAllowDragMove = 4,
        xtpReportAllowDrag = 6,
        xtpReportAllowDragDrop = 7,
        xtpReportDontDropAsText = 8
    }
}
