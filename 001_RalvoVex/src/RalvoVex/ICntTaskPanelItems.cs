/*
 * Declares the item collection, where Add takes an id, a caption and a type, with an icon index of
 * -1 by default.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntTaskPanelItems : IVB6Collection<ICntTaskPanelItem>
{
  ICntTaskPanelItem Add(int id, string caption, XTPTaskPanelItemType type, int iconIndex = -1);
}
