/*
 * Property-grid item contract forming a tree. AddChildItem returns a new child of the given
 * PropertyItemType, and Childs lists the children. Each item has a Valor Value, a string
 * DefaultValue, and Constraints made of caption and integer pairs.
 */
using DraviVex;

namespace RalvoVex
{
    public interface IPropertyGridItem
    {
        IPropertyGridItem AddChildItem(PropertyItemType type, string Title, Valor value = null);
        IPropertyGridItems Childs { get; }
        string Description { get; set; }
        object Tag { get; set; }
        string DefaultValue { get; set; }
        Valor Value { get; set; }
        bool ReadOnly { get; set; }
        bool Expanded { get; set; }
        bool Selected { get; set; }
        bool Hidden { get; set; }
        string MaskedText { get; set; }
        PropertyItemType Type { get; set; }
        IPropertyGridItemConstraints Constraints { get; }
    }
    public interface IPropertyGridItemBool
    {
        bool CheckBoxStyle { get; set; }
        /// <summary>
        /// Tag is a string here, unlike the object-typed Tag of IPropertyGridItem.
        /// </summary>
        string Tag { get; set; }
    }

    public interface IPropertyGridItemConstraint
    {
        string Caption { get; set; }
        int Data { get; set; }
    }

    public interface IPropertyGridItemConstraints : IVB6Collection<IPropertyGridItemConstraint>
    {
        /// <summary>
        /// data defaults to 0 when only the constraint caption is passed.
        /// </summary>
        void Add(string constraint, int data = 0);
    }
}
