/*
 * Declares one status panel with alignment, autosize, width, text, tooltip, visibility, an index
 * and a key.
 */
using System;

namespace RalvoVex;

public interface ICntStatusPanel
{
  PanelAlignmentConstants Alignment { get; set; }

  PanelAutoSizeConstants AutoSize { get; set; }

  bool Enabled { get; set; }

  int Index { get; set; }

  string Key { get; set; }

  int MinWidth { get; set; }

  string Text { get; set; }

  string ToolTipText { get; set; }

  bool Visible { get; set; }

  int Width { get; set; }

  /// <summary>
  /// Valor here is a plain string, not the Valor type used by the other contracts.
  /// </summary>
  string Valor { get; set; }
  string Tag { get; set; }
}
