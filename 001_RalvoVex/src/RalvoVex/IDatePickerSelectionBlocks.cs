using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The selected date ranges of a date picker, one block per range.
    /// </summary>
    public interface IDatePickerSelectionBlocks : IVB6Collection<IDatePickerSelectionBlock>
    {
    }
}
