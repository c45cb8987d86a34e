/*
 * Declares one cell of a record. It holds a Valor Value separate from its Caption, plus bold,
 * colour, alignment, checkbox, icon and tooltip settings, and a link back to its Record.
 */
using DraviVex;

using System;
using System.Drawing;

namespace RalvoVex;

public interface ICntReportRecordItem
{
  XTPColumnAlignment Alignment { get; set; }

  bool Bold { get; set; }

  string Caption { get; set; }

  bool Checked { get; set; }

  void CreateEditOptions();

  bool Editable { get; set; }

  /// <summary>
  /// CanEditCheckboxItem is a flag of its own, apart from Editable.
  /// </summary>
  bool CanEditCheckboxItem { get; set; }

  ICntReportRecordItemEditOptions EditOptions { get; }

  bool HasCheckbox { get; set; }

  int Icon { get; set; }

  int IconSize { get; set; }

  int Index { get; }

  ICntReportRecord Record { get; }

  Valor Tag { get; set; }

  string Tooltip { get; set; }

  Valor Value { get; set; }

  Color ForeColor { get; set; }

  Color BackColor { get; set; }
}
