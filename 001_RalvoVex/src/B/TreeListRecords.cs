using RalvoVex;
using System.Collections.Generic;

namespace B
{
    /// <summary>
    /// The top-level records of a tree grid, or the children of one record.
    /// </summary>
    class TreeListRecords : List<ICntTreeListRecord>, ICntTreeListRecords
    {
        readonly TreeListRecord parentRecord;

        internal TreeListRecords(TreeListRecord parentRecord)
        {
            this.parentRecord = parentRecord;
        }

        public ICntTreeListRecord Add()
        {
            TreeListRecord record = new TreeListRecord(this, parentRecord);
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
