// Stand-in for DevExpress.Images (DevExpress WinForms, not served): the image cache, without the suite's picture library.
using System.Drawing;

namespace DevExpress.Images {
    public class ImageResourceCache {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();
        // The suite's picture library is not here, so no name is found.
        public Image GetImage(string name) => null;
    }
}
