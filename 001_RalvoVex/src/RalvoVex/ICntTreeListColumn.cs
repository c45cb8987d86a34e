/*
 * Declares a tree list column like ICntReportColumn. It adds a TreeColumn flag and leaves out
 * AllowDrag, Tooltip and ItemIndex.
 */
using WelveRia;

using System;

namespace RalvoVex;

public interface ICntTreeListColumn
{
  XTPColumnAlignment Alignment { get; set; }

  bool AutoSize { get; set; }

  string Caption { get; set; }

  bool Editable { get; set; }

  ICntTreeListRecordItemEditOptions EditOptions { get; }

  XTPColumnAlignment HeaderAlignment { get; set; }

  int Index { get; }

  string Key { get; set; }

  int MinimumWidth { get; set; }

  bool Resizable { get; set; }

  bool Sortable { get; set; }

  bool TreeColumn { get; set; }

  bool Visible { get; set; }

  int Width { get; set; }
}
