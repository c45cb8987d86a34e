/*
 * Declares one group that holds its items, with an id, flags, a tooltip and Remove.
 */
namespace RalvoVex;

public interface ICntTaskPanelGroup
{
  int Id { get; set; }

  ICntTaskPanelItems Items { get; }

  bool Special { get; set; }

  bool Expanded { get; set; }

  string Tooltip { get; set; }

  void Remove();
}
