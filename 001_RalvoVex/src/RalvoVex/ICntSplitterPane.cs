/*
 * Declares one splitter pane. It hosts WinForms controls through Controls and one IControl through
 * Control, and has size limits, lock flags, a position, a name, a read-only ControlName and a pane
 * index.
 */
using DraviVex;

using System.Windows.Forms;

namespace RalvoVex;

public interface ICntSplitterPane
{
  Control.ControlCollection Controls { get; }

  IControl Control { get; set; }

  bool LockWidth { get; set; }

  bool LockHeight { get; set; }

  int MaxHeight { get; set; }

  int MaxWidth { get; set; }

  int MinHeight { get; set; }

  int MinWidth { get; set; }

  int Height { get; set; }

  int Width { get; set; }

  int Left { get; set; }

  string Name { get; set; }

  string ControlName { get; }

  int PaneIndex { get; set; }
}
