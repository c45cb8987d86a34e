/*
 * Holds a list view column's width, text and tag as plain settable values, with no validation.
 */
namespace RalvoVex
{
    public class CntListViewColumnHeader : ICntListViewColumnHeader
    {
        /// <summary>
        /// Width starts at zero and both strings start as null until set.
        /// </summary>
        int _Width;
        string _Text;
        string _Tag;

        public int Width { get => _Width; set => _Width = value; }
        public string Text { get => _Text; set => _Text = value; }
        public string Tag { get => _Tag; set => _Tag = value; }
    }
}
