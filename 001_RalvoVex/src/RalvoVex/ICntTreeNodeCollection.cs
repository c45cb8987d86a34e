/*
 * Node collection whose Add has every argument optional. An omitted relationship defaults to
 * ETreeNodeRelationship.tnrFirst.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntTreeNodeCollection: IVB6Collection<ICntTreeNode>
    {
        ICntTreeNode Add(Valor relative=null, ETreeNodeRelationship relationship= ETreeNodeRelationship.tnrFirst, Valor key= null, string text=null, Valor image=null, Valor selectedImage = null);
    }

}
