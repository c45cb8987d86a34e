/*
 * Declares a two-panel splitter contract. It has panes, an orientation flag, a splitter position,
 * a lock flag, a name and an index for each of the two panels, and a Resize event re-declared with
 * new.
 */
using DraviVex;

using System.Windows.Forms;

namespace RalvoVex;

public interface ICntSplitter : IControl, IControlResizable
{
  ICntSplitterPanes Panes { get; }

  bool Horizontal { get; set; }

  int SplitterPosition { get; set; }

  new delegate void SplitterResizeEventHandler(object sender, SplitterResizeEventArgs args);
  new event SplitterResizeEventHandler Resize;

  string Panel1Name { get; set; }

  string Panel2Name { get; set; }

  int Panel1Index { get; set; }

  int Panel2Index { get; set; }

  bool Locked { get; set; }
}
