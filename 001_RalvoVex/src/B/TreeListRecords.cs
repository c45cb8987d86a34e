using RalvoVex;
using System.Collections.Generic;

namespace B
{
    /// <summary>
    /// The top-level records of a tree grid, or the children of one record.
    /// </summary>
    class TreeListRecords : List<ICntTreeListRecord>, ICntTreeListRecords
    {
        readonly T parentRecord;

        internal TreeListRecords(T parentRecord)
        {
            this.parentRecord = parentRecord;
        }

        public ICntTreeListRecord Add()
        {
            T record = new T(this, parentRecord);
            Add(record);
            return record;
        }

        public void InsertAt(int index, ICntTreeListRecord record)
        {
            Insert(index, record);
        }

        public void DeleteAll()
        {
            Clear();
        }
    }
}
