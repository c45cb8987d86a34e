/*
 * Declares a displayed tree row with its record, parent row, child rows, tree level, Expanded and
 * Selected flags, and EnsureVisible.
 */
using System;

namespace RalvoVex;

public interface ICntTreeListRow
{
  ICntTreeListRecord Record { get; }

  bool Selected { get; set; }

  ICntTreeListRow ParentRow { get; }

  int RowTreeLevel { get; }

  int Index { get; }

  ICntTreeListRows Childs { get; }

  bool Expanded { get; set; }

  void EnsureVisible();
}
