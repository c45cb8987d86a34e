using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The sub-items of a list item.
    /// </summary>
    public interface ICntListViewSubItemsCollection : IVB6Collection<ICntListViewSubItem>
    {
    }
}
