/*
 * Declares one tree list cell. It holds a Valor Value, a settable Caption with a read-only
 * CaptionText, bold, underline and italic flags, colours, a checkbox, an icon and a link back to
 * its Record.
 */
using DraviVex;

using System;
using System.Drawing;

namespace RalvoVex;

public interface ICntTreeListRecordItem
{
  XTPColumnAlignment Alignment { get; set; }

  bool Bold { get; set; }

  bool Underline { get; set; }

  bool Italic { get; set; }

  string Caption { get; set; }

  string CaptionText { get; }

  bool Checked { get; set; }

  bool Editable { get; set; }

  bool HasCheckbox { get; set; }

  int Index { get; }

  ICntTreeListRecord Record { get; }

  Valor Tag { get; set; }

  Valor Value { get; set; }

  Color ForeColor { get; set; }

  Color BackColor { get; set; }

  int Icon { get; set; }
}
