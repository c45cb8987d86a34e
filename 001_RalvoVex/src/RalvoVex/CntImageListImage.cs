using DraviVex;
using WelveRia;

namespace RalvoVex
{
    /// <summary>
    /// One image of a CntImageList, at its position Index (from 1) and under its Key.
    /// </summary>
    public class CntImageListImage : ICntImageListImage
    {
        public int Index { get; set; }

        public string Key { get; set; }

        public IBelbeRia Picture { get; set; }

        public Valor Tag { get; set; }

        /// <summary>
        /// The picture turned into an icon and back into an image; a raster picture is needed.
        /// </summary>
        public IBelbeRia ExtractIcon() => ImageHelper.FromImage(Picture.ToBitmap().ToIcon().ToBitmap());
    }
}
