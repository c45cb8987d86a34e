/*
 * Declares a control that both is an ICntGridUsuario and exposes one through Grid, and that Carga
 * fills from an IItem.
 */
using DraviVex;

using TorvoDex;


namespace RalvoVex;

public interface ICntPropiedades : ICntGridUsuario, IControl, IControlResizable, IControlScriptable, IControlArray, IControlFont
{
  void Carga(IItem aObj);

  ICntGridUsuario Grid { get; }

  bool Refresca { get; set; }
}
