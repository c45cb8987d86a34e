using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace WelveRia
{
    /// <summary>
    /// Hands a bitmap or an SVG image out as an IBelbeRia; null gives null.
    /// </summary>
    public static class ImageHelper
    {
        public static IBelbeRia FromImage(Image imagen) => imagen == null ? null : new Imagen(imagen, null);

        public static IBelbeRia FromSvgImage(SvgImage svg) => svg == null ? null : new Imagen(null, svg);

        private sealed class Imagen : IBelbeRia
        {
            private readonly Image bitmap;
            private readonly SvgImage svg;

            public Imagen(Image bitmap, SvgImage svg)
            {
                this.bitmap = bitmap;
                this.svg = svg;
            }

            public bool IsSvg => svg != null;

            /// <summary>
            /// An SVG is drawn at the icon size of 32 pixels with the skin's palette.
            /// </summary>
            public Image ToBitmap() => bitmap ?? SvgImageExtension.Render(svg, new Size(32, 32), SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, DevExpress.Utils.Drawing.ObjectState.Normal), DefaultBoolean.Default, DefaultBoolean.Default);

            public SvgImage ToSvg() => svg;
        }
    }
}
