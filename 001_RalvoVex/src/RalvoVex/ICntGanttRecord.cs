/*
 * Declares a Gantt record that holds items reachable by integer index and carries a free-text tag.
 */
namespace RalvoVex
{
    public interface ICntGanttRecord
    {
        ICntGanttItem this[int index] { get; }
        string Tag { get; set; }
        /// <summary>
        /// AddItem builds an item from a Valor and returns it as an ICntGanttRecordItem, while
        /// AddItemEx takes an item that already exists and returns nothing.
        /// </summary>
        ICntGanttRecordItem AddItem(DraviVex.Valor value);
        void AddItemEx(ICntGanttItem item);
    }
}
