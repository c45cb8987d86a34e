using System;
using RalvoVex;

namespace AhoraAuxiliares
{
    /// <summary>
    /// Raised when a cell of the tree grid is clicked: its row, column and item.
    /// </summary>
    public class TreeListItemClickEventArgs : EventArgs
    {
        internal TreeListItemClickEventArgs(ICntTreeListRow row, ICntTreeListColumn column, ICntTreeListRecordItem item)
        {
            Row = row;
            Column = column;
            Item = item;
        }

        public ICntTreeListRow Row { get; }

        public ICntTreeListColumn Column { get; }

        public ICntTreeListRecordItem Item { get; }
    }
}
