/*
 * Declares a list view column header with a caption text, a width and a string tag.
 */
using System.Runtime.CompilerServices;

namespace RalvoVex
{
    public interface ICntListViewColumnHeader
    {

        string Text { get; set; }
        int Width { get; set; }
        string Tag { get; set; }
    }
}
