using WelveRia;

namespace DraviVex
{
    /// <summary>
    /// One entry of a grid column's value list: the stored value and the text and image shown for it.
    /// </summary>
    public class ValueItem : IValueItem
    {
        public string DisplayText { get; set; }
        public IBelbeRia DisplayImage { get; set; }
        public Valor Value { get; set; }
    }
}
