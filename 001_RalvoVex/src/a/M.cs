using System;
using System.Drawing;

namespace A;

/// <summary>
/// Interfaz para pasar información al RalvoVex.
/// </summary>
internal interface M {

    /// <summary>
    /// Añade un botón al panel de controles del visor.
    /// </summary>
    /// <param name="imagen">Imagen del botón</param>
    /// <param name="hint"  >Tooltip del botón</param>
    /// <param name="name"  >Identificador del botón</param>
    void PonerBoton(Image imagen, String hint, String name);

    /// <summary>
    /// Muestra el mensaje.
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="caption">Título que aparece arriba del rectángulo gris</param>
    /// <param name="text"></param>
    /// <param name="hotTrackedText"></param>
    /// <param name="image"></param>
    /// <param name="tag"></param>
    /// <param name="color"></param>
    void Show(RalvoVex.Form owner, String caption, String text, 
                    String hotTrackedText, 
                    Image image, Object tag, Color color);

    /// <summary>
    /// Raised for the message itself. ButtonClicked is separate from it.
    /// </summary>
    event EventHandler Clicked;
    /// <summary>
    /// Raised for the buttons added through PonerBoton.
    /// </summary>
    event EventHandler ButtonClicked;

}
