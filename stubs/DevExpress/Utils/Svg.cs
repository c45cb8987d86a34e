// Stand-in for DevExpress.Utils.Svg (DevExpress WinForms, not served): plain types holding what the project reads back.
using System.IO;

namespace DevExpress.Utils.Svg {
    public class SvgImage {
        public byte[] Data { get; private set; }

        public static SvgImage FromStream(Stream stream) {
            using var copia = new MemoryStream();
            stream.CopyTo(copia);
            return new SvgImage { Data = copia.ToArray() };
        }

        public static SvgImage FromFile(string path) => new SvgImage { Data = File.ReadAllBytes(path) };
    }
}
