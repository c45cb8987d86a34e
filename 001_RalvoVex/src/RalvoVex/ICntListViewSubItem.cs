/*
 * Declares a list view sub-item, which only exposes its text.
 */
namespace RalvoVex
{
    public interface ICntListViewSubItem
    {
        string Text { get; set; }

    }
}
