/*
 * Selection contract with blocks, a block count, a non-continuous flag, and an indexer whose
 * single Valor parameter is named keyOrIndex.
 */
using DraviVex;

namespace RalvoVex
{
    public interface IDatePickerSelection
    {
        bool AllowNoncontinuousSelection { get; set; }
        int BlocksCount { get; }
        IDatePickerSelectionBlocks Blocks { get; set; }
        IDatePickerSelectionBlock this[Valor keyOrIndex] { get; }
    }
}
