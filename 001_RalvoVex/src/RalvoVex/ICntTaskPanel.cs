/*
 * Declares a task panel control with groups, an image list set through SetImageList and read
 * through ImageList, and an ItemClick event.
 */
namespace RalvoVex;

public interface ICntTaskPanel : DraviVex.IControl
{
  new delegate void ItemTaskClickEventHandler(object sender, ItemTaskClickEventArgs args);
  new event ItemTaskClickEventHandler ItemClick;

  void SetImageList(ICntImageList imageList);

  ICntImageList ImageList { get; }

  ICntTaskPanelGroups Groups { get; }
}
