/*
 * Declares the column header collection of a list view. Add takes all arguments as optional,
 * leaving text empty and the Valor arguments null when omitted.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntListViewColumnHeadersCollection : IVB6Collection<ICntListViewColumnHeader>
    {
        ICntListViewColumnHeader Add(Valor index = null, Valor key= null, string text="", Valor icon= null, Valor smallIcon= null);
    }
}
