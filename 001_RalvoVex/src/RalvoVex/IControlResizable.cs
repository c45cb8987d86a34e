namespace RalvoVex
{
    /// <summary>
    /// Esta clase es base del componente CntFece de Ahora de WinForm
    /// </summary>
    public interface IControlResizable 
    {
        /// <summary>
        /// ResizeV and ResizeH are resize amounts on each axis; they only take effect while
        /// ResizeEnabled is true.
        /// </summary>
        int ResizeV { get; set; }

        int ResizeH { get; set; }

        bool ResizeEnabled { get; set; }

        /// <summary>
        /// When ResizeRestante is set, the control takes the space that remains on that axis.
        /// </summary>
        bool ResizeRestanteV { get; set; }

        bool ResizeRestanteH { get; set; }

        bool Resized { get; set; }
    }
}
