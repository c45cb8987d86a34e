/*
 * IItem that is also an IItem_Link, adding DameObjetoLink, which returns an IItem.
 */
using TorvoDex;

namespace AhoraObjLinks
{
    public interface IAhora_Link:IItem, IItem_Link
    {
        IItem DameObjetoLink();
    }
}
