using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// El control Label se usa para mostrar texto en un formulario de aplicaciones y usarlo como título o para identificar otros objetos.
    /// </summary>
    public interface ICntLabel : IControl, IControlArray, IControlFont, IControlTraducible
    {
        /// <summary>
        /// Devuelve o establece el texto mostrado en el título del control o el formulario, o el nombre de archivo o icono.
        /// </summary>
        string Caption { get; set; }


        /// <summary>
        /// Indica si el texto del control Etiqueta tiene el formato de un hipervínculo. 
        /// </summary>
        bool CaptionLink { get; set; }


        /// <summary>
        /// Text shown when the cursor hovers over the label.
        /// </summary>
        string ToolTipText { get; set; }

        /// <summary>
        /// Indica el tipo de alineación de la etiqueta
        /// </summary>
        AlignmentConstants Alignment { get; set; }

        /// <summary>
        /// Indica si el texto la etiqueta se expande o no automáticamente
        /// </summary>
        bool AutoSize { get; set; }

        /// <summary>
        /// Raised when the caption is clicked, which fits the CaptionLink style.
        /// </summary>
        event CaptionClickEventHandler CaptionClick;
        public delegate void CaptionClickEventHandler(object sender, CaptionClickEventArgs args);

        /// <summary>
        /// Shows the label in the style of a disabled field.
        /// </summary>
        bool MostrarCampoDesactivado { get; set; }
        /// <summary>
        /// Border style of the label.
        /// </summary>
        EBorderStyles BorderStyle { get; set; }
    }
}
