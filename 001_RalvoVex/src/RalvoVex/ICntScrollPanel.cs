/*
 * Declares a control contract with separate horizontal and vertical scrollbar visibility flags.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntScrollPanel : IControl
{
  bool VisibleHorizontalScroll { get; set; }

  bool VisibleVerticalScroll { get; set; }
}
