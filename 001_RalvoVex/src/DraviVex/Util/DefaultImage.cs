using DevExpress.Utils.Svg;
using WelveRia;

namespace DraviVex.Util
{
    /// <summary>
    /// Raster image handed out as an IBelbeRia; a form starts with one holding no image, so its
    /// Icon reads back non-null until a real icon is assigned.
    /// </summary>
    public class DefaultImage : IBelbeRia
    {
        private readonly Image imagen;

        public DefaultImage(Image imagen)
        {
            this.imagen = imagen;
        }

        public bool IsSvg => false;

        public Image ToBitmap() => imagen;

        public SvgImage ToSvg() => null;
    }
}
