/*
 * Declares a status bar contract. Panels are added by name and type, with an optional value, a
 * default width of 50 and no extend, and are fetched by key or index.
 */
using DraviVex;

namespace RalvoVex;

public interface ICntStatusBar : IControl
{
  void Clear();

  ICntStatusPanel Add(string name, ETipo_StatusPanel tipo, Valor valor = null, int ancho = 50, bool extender = false);

  ICntStatusPanel ColPanes(Valor keyOrIndex);

  ICntStatusPanelCollection Panels { get; }

  string ToolTipText { get; set; }
}
