using DraviVex;
using WelveRia;

namespace RalvoVex
{
    /// <summary>
    /// Valores para el ZoomMode del formulario de derivado de VisorImg
    /// </summary>
    public enum ViewerZoomMode
    {
        /// <summary>
        /// Zoom al 100%
        /// </summary>
        Zoom100 = 1,
        /// <summary>
        /// Zoom para que quepa entero en el control
        /// </summary>
        ZoomFitToControl = 2,
        /// <summary>
        /// Zoom para que el ancho de la imagen quepa en el ancho del control
        /// </summary>
        ZoomWidthControl = 3,
        /// <summary>
        /// La imagen es visulizada en un control TwebBrowser y no hay zoom
        /// </summary>
        ZoomCustom = 4,
        /// <summary>
        /// Zoom para que el alto de la imagen quepa en el alto del control
        /// </summary>
        ZoomHeightControl = 5,
        /// <summary>
        /// Zoom para que el área habilitada para visualizar la imagen quepa entero en el control
        /// </summary>
        ZoomToControl = 6
    }

    /// <summary>
    /// Contiene la lógica de la pantalla de visionado de imágenes del core de Ahora
    /// </summary>
    public interface ICntVisorImg:IControlResizable,IControl, IControlArray
    {
        /// <summary>
        /// Picture holds the image already loaded; FileName and FileNameInternal are file paths and
        /// are kept apart.
        /// </summary>
        IBelbeRia Picture { get; set; }
        string FileName { get; set; }
        /// <summary>
        /// FileNameInternal is the path that Save writes to, as its own comment says.
        /// </summary>
        string FileNameInternal { get; set; }
        string ToolTipText { get; set; }
        /// <summary>
        /// Carga el fichero que viene por parámetro
        /// </summary>
        /// <param name="fileName"></param>
        void Carga(string fileName);
        /// <summary>
        /// Limpia el formulario. Se suele utilizar con tipos de modificables que antes de mostrar una nueva imagen
        /// </summary>
        void Clear();
        /// <summary>
        /// Modo de zoom
        /// </summary>
        ViewerZoomMode ZoomMode { get; set; }
        /// <summary>
        /// Muestra menú de contexto con opciones de zoom
        /// </summary>
        bool ShowMenu { get; set; }
        /// <summary>
        /// Recarga la imagen actual nuevamente
        /// </summary>
        void Recargar();
        /// <summary>
        /// Permite guardar la imagen en el fichero que mediante la propiedad FileNameInternal
        /// </summary>
        void Save();
        /// <summary>
        /// Permite poner una marca de agua sobre la imagen mostrada
        /// </summary>
        /// <param name="text">Indica el texto sobre el que se configuran el resto de los parámetros</param>
        /// <param name="left">Indica la posición relativa dentro de la imagen sobre la que se pondrá la marca de agua en el eje X</param>
        /// <param name="top">Indica la posición relativa dentro de la imagen sobre la que se pondrá la marca de agua en el eje Y</param>
        /// <param name="fontSize">Indica el tamaño de letra, dando igual la escala 95%, 100%, etc</param>
        /// <param name="angulo">Grados de rotación del texto sale de la marca de agua</param>
        /// <param name="fontStyle">0 Normal; 1 Negrita; 2 Cursiva; 4 Subrayado; 8 Tachado</param>
        /// <param name="color">Color de la escritura de la marca de agua. Esta definido con los colores del VB6.</param>
        /// <param name="fontName">Fuente de la letra. Este deberá exisitr en el destino</param>
        /// <param name="antiAlias">Modo antiAlias del dibujo de la marca de agua</param>
        /// <param name="backColor"></param>
        void WaterMark(string text, int left, int top, int fontSize, decimal angulo = 0, int fontStyle = 0, System.Drawing.Color color = default,
            string fontName = "Arial", bool antiAlias = false, System.Drawing.Color backColor = default);
        /// <summary>
        /// Indica el estilo del borde
        /// </summary>
        EBorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Determina si el botón de edición de la imagen se debe mostrar
        /// </summary>
        bool MuestraEditor { get; set; }
        /// <summary>
        /// Determina si la extensión o fichero que se esta visualizando es compatible con los formatos soportados por el componente
        /// </summary>
        /// <param name="fichero"></param>
        /// <returns></returns>
        bool EsVisualizable(string fichero);
        /// <summary>
        /// Indica si la extensión de fichero indicada se puede mostrar (Gif,Jpg,png, bmp) y no es una imagen
        /// </summary>
        /// <param name="fichero">Nombre de fichero</param>
        /// <returns></returns>
        bool EsExtensionNoImagenAceptable(string fichero);
    }
}
