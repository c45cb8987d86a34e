using RalvoVex;
using DraviVex;
using System;
using System.Collections.Generic;
using System.Data;

namespace B
{
    /// <summary>
    /// A record of the tree grid: its items in column order and its child records. Key is what the
    /// grid writes in the hidden first cell of the record's node, so a row finds its record again.
    /// </summary>
    class TreeListRecord : List<ICntTreeListRecordItem>, ICntTreeListRecord
    {
        internal TreeListRecord(TreeListRecords records, TreeListRecord parentRecord)
        {
            Records = records;
            ParentRecord = parentRecord;
            Childs = new TreeListRecords(this);
        }

        internal string Key { get; } = Guid.NewGuid().ToString();

        public ICntTreeListRecords Childs { get; }

        /// <summary>
        /// The collection that holds this record.
        /// </summary>
        public ICntTreeListRecords Records { get; }

        public ICntTreeListRecord ParentRecord { get; }

        public bool Expanded { get; set; }

        public int Index => ((TreeListRecords)Records).IndexOf(this);

        public int ItemCount => Count;

        public Valor Tag { get; set; }

        public ICntTreeListRecordItem AddItem(Valor value)
        {
            TreeListRecordItem item = new TreeListRecordItem(this);
            item.Value = value;
            Add(item);
            return item;
        }

        /// <summary>
        /// Adds one child record for each row of the table, with one item for each column.
        /// </summary>
        public void Populate(DataTable dt)
        {
            foreach (DataRow dataRow in dt.Rows)
            {
                ICntTreeListRecord child = Childs.Add();
                foreach (object value in dataRow.ItemArray)
                {
                    child.AddItem(new Valor(value));
                }
            }
        }
    }
}
