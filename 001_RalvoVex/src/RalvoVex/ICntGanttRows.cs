/*
 * Declares a read-only enumerable of Gantt rows with a count and two integer accessors: a Row
 * method and an indexer.
 */
using System.Collections.Generic;

namespace RalvoVex
{
    public interface ICntGanttRows : IEnumerable<ICntGanttRow>
    {
        ICntGanttRow Row(int index);
        ICntGanttRow this[int index] { get; }
        int Count { get; }
    }
}
