/*
 * Declares an image list entry and its keyed collection. Each entry carries an index, a key, a
 * picture, a Valor tag and an icon extraction method.
 */
using DraviVex;
using WelveRia;

namespace RalvoVex
{
    public interface ICntImageListImage
    {
        int Index { get; set; }
        string Key { get; set; }
        IBelbeRia Picture { get; set; }
        Valor Tag { get; set; }
        IBelbeRia ExtractIcon();
    }

    public interface ICntImageListImageCollection : IVB6Collection<ICntImageListImage>
    {
        /// <summary>
        /// Both the key and the picture are optional and default to null when the caller omits
        /// them. The new entry is returned.
        /// </summary>
        ICntImageListImage Add(string key = null, IBelbeRia value = null);
    }
}
