using System;

namespace RalvoVex
{
    /// <summary>
    /// Interface que contiene los métodos y símbolos del web browser de internet explorer
    /// </summary>
    public interface ICntWebBrowser:DraviVex.IControl
    {
        /// <summary>
        /// Objeto DOM
        /// </summary>
        object Document { get; }

        /// <summary>
        /// HTML del documento
        /// </summary>
        string InnerHTML { get; set; }

        /// <summary>
        /// Navega hacia la URL indicada
        /// </summary>
        /// <param name="url">URL a la que navegar</param>
        void Navigate(string url);
        /// <summary>
        /// Evento de abandono del control
        /// </summary>
        event EventHandler Leave;
    }
}
