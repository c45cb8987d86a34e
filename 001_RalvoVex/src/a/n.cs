using System.Drawing;

namespace A;

/// <summary>
/// Métodos a los que tendrá acceso un formulario para actuar en el control de Pestañas del formulario Área. 
/// </summary>
internal interface n {
    /// <summary>
    /// The only member a form can reach: reading and setting the tab control's background color.
    /// </summary>
    Color BackColor {
        get; 
        set; 
    }

}
