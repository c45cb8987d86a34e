/*
 * Declares the item collection of a list view. Its Add overload mirrors the header collection's,
 * with an index, key, text and icons, and returns the new ICntListItem.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntListViewItemsCollection : IVB6Collection<ICntListItem>
    {
        ICntListItem Add(Valor index = null, Valor key= null, string text="", Valor icon= null, Valor smallIcon= null);
    }
}
