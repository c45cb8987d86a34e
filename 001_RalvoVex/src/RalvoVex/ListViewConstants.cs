/*
 * Two enums with explicit values from zero, so their defaults are lvwNone and lvwIcon.
 */
namespace RalvoVex
{
    public enum ListArrangeConstants
    {
        lvwNone = 0,
        lvwAutoLeft = 1,
        lvwAutoTop = 2
    }

    public enum ListViewConstants
    {
        lvwIcon = 0,
        lvwSmallIcon = 1,
        lvwList = 2,
        lvwReport = 3
    }
}
