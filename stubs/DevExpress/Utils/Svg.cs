// Stand-in for DevExpress.Utils.Svg (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Svg {
    public class SvgImage {
        public byte[] Data { get; private set; }

        public static SvgImage FromStream(Stream stream) {
            using var copia = new MemoryStream();
            stream.CopyTo(copia);
            return new SvgImage { Data = copia.ToArray() };
        }

        public static SvgImage FromFile(string path) => new SvgImage { Data = File.ReadAllBytes(path) };

        public void Save(Stream stream) => stream.Write(Data, 0, Data.Length);
    }

    public class SvgColor {
        public SvgColor(string name, Color value) { Name = name; Value = value; }
        public string Name { get; }
        public Color Value { get; set; }
    }

    public class SvgPalette {
        readonly Dictionary<string, SvgColor> colors = new Dictionary<string, SvgColor>();
        public void SetColor(string name, Color value) => colors[name] = new SvgColor(name, value);
        // A name the palette does not hold gives null, as the project's callers expect.
        public SvgColor GetSvgColor(string name) => colors.TryGetValue(name, out var color) ? color : null;
        public SvgColor GetSvgColor(string name, string defaultName) => GetSvgColor(name) ?? (string.IsNullOrEmpty(defaultName) ? null : GetSvgColor(defaultName));
    }

    public static class SvgPaletteHelper {
        /// <summary>
        /// Here the state argument is ignored and the skin's default palette is always returned,
        /// whereas DevExpress picks the palette that matches the given object state.
        /// </summary>
        public static SvgPalette GetSvgPalette(ISkinProvider provider, ObjectState state) => CommonSkins.GetSkin(provider).SvgPalettes[Skin.DefaultSkinPaletteName];
    }

    public static class SvgImageExtension {
        // Drawing an SVG is beyond a plain stand-in.
        public static Image Render(this SvgImage image, Size size, SvgPalette palette, DefaultBoolean useDefaultPalette, DefaultBoolean allowCache) =>
            throw new NotSupportedException("The DevExpress stand-in does not render SVG images.");
    }
}
