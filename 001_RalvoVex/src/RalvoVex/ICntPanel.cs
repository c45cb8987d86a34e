/*
 * Declares a panel control contract with text, a style and a flag, over five base control
 * interfaces.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntPanel : IControl, IControlResizable, IControlArray, IControlFont, IControlTraducible
{
  string Text { get; set; }

  EEstilo_Panel Estilo { get; set; }

  bool ResizeInterior { get; set; }
}
