using System.Drawing;

namespace RalvoVex
{
    public static class ImageExtensions
    {
        /// <summary>
        /// Extension method para convertir una imagen en un icono.
        /// </summary>
        /// <param name="image"> imagen </param>
        /// <returns> devuelve la imagen indicada en formato icono</returns>
        public static Icon ToIcon(this Image image)
        {
            if (image == null)
                return null;

            // Throws for an Image that is not a Bitmap; the icon wraps a native handle made by
            // GetHicon that is not freed here.
            return Icon.FromHandle(((Bitmap)image).GetHicon());
        }
    }
}
