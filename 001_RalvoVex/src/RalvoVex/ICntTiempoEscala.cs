/*
 * Declares a bindable control whose Valor is a decimal. It adds a Valores collection, a
 * Configuracion string and CompruebaDatosOK, which checks a text.
 */
using DraviVex;
using WelveRia;

using System.Windows.Forms;

namespace RalvoVex;

public interface ICntTiempoEscala : IControlEnlazable, IControl, IControlTraducible, IControlFont
{
  ITextoUsuario TextoUsuario { get; set; }

  decimal Valor { get; set; }

  IVB6Collection<Valor> Valores { get; }

  string Configuracion { get; set; }

  bool CompruebaDatosOK(string texto);
}
