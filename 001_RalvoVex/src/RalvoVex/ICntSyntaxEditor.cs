/*
 * Declares a script editing control contract. It has Script text, selection by start, length and
 * text, Locked and Modificado flags, and keyboard, mouse and click events re-declared with new.
 */
using DraviVex;

using System;
using System.Windows.Forms;

namespace RalvoVex;

public interface ICntSyntaxEditor : IControl
{
  new event KeyEventHandler KeyDown;
  new event KeyPressEventHandler KeyPress;
  new event MouseEventHandler MouseDown;
  new event EventHandler Click;

  string Script { get; set; }

  bool Locked { get; set; }

  bool Modificado { get; set; }

  int SelStart { get; set; }

  int SelLength { get; set; }

  string SelText { get; set; }

  string HelpFileName { get; set; }

  bool Depurable { get; set; }

  void RestablecerPantalla();
}
