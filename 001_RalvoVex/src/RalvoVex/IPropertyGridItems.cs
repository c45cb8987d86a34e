using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Rows of a property grid: its categories, or the editor rows of one category.
    /// </summary>
    public interface IPropertyGridItems : IVB6Collection<IPropertyGridItem>
    {
    }
}
