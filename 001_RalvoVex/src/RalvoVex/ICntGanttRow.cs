/*
 * Declares a Gantt row that exposes only the record it shows, which links the row collection to
 * ICntGanttRecord.
 */
namespace RalvoVex
{
    public interface ICntGanttRow
    {
        ICntGanttRecord Record { get; }
    }
}
