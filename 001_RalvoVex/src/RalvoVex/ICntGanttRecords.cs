/*
 * Declares an enumerable collection of Gantt records that supports lookup by integer position,
 * creation of an empty record, and removal of all records.
 */
using System.Collections.Generic;

namespace RalvoVex
{
    public interface ICntGanttRecords : IEnumerable<ICntGanttRecord>
    {
        ICntGanttRecord Record(int index);
        ICntGanttRecord Add();
        void DeleteAll();
    }
}
