/*
 * Values -1, -2 and 1. Zero, the enum's default, names no member.
 */
namespace RalvoVex
{
    public enum eHwnd_Position
    {
        eHWND_TOPMOST = -1,
        eHWND_NOTOPMOST = -2,
        eHWND_BOTTOM = 1
    }
}
