/*
 * Declares a report column contract. It covers header text, a key and a tooltip, width limits,
 * separate cell and header alignment, and flags for drag, resize, sort, edit and visibility. Cell
 * editors are configured through EditOptions.
 */
using DraviVex;

using System;

namespace RalvoVex;

public interface ICntReportColumn
{
  XTPColumnAlignment Alignment { get; set; }

  bool AllowDrag { get; set; }

  bool AutoSize { get; set; }

  string Caption { get; set; }

  bool Editable { get; set; }

  ICntReportRecordItemEditOptions EditOptions { get; }

  XTPColumnAlignment HeaderAlignment { get; set; }

  int Index { get; }

  int ItemIndex { get; }

  string Key { get; set; }

  int MinimumWidth { get; set; }

  bool Resizable { get; set; }

  bool Sortable { get; set; }

  string Tooltip { get; set; }

  bool Visible { get; set; }

  int Width { get; set; }
}
