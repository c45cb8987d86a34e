/*
 * Declares one task panel item with an id, flags, a Valor Tag, a hosted IControl, a read-only
 * Index and Remove.
 */
using DraviVex;

using System;

namespace RalvoVex;

public interface ICntTaskPanelItem
{
  int Id { get; set; }

  bool Enabled { get; set; }

  bool Bold { get; set; }

  Valor Tag { get; set; }

  IControl Control { get; set; }

  void Remove();

  bool Visible { get; set; }

  int Index { get; }
}
