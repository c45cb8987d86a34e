/*
 * Values 1 to 3 with no zero member, so the default names nothing.
 */
namespace RalvoVex
{
    public enum XTPTaskPanelItemType : int
    {
        xtpTaskItemTypeLink = 1,
        xtpTaskItemTypeText = 2,
        xtpTaskItemTypeControl = 3
    }
}
