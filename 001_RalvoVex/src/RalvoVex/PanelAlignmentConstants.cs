/*
 * Three alignment values, 0 to 2. The default is sbrLeft.
 */
namespace RalvoVex
{
    public enum PanelAlignmentConstants : int
    {
        sbrLeft = 0,
        sbrCenter = 1,
        sbrRight = 2
    }
}
