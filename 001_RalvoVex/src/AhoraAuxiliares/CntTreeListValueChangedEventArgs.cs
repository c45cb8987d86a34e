using System;
using RalvoVex;

namespace AhoraAuxiliares
{
    /// <summary>
    /// Raised after a cell value of the tree grid has been stored; nothing here can alter or cancel it.
    /// </summary>
    public class CntTreeListValueChangedEventArgs : EventArgs
    {
        internal CntTreeListValueChangedEventArgs(ICntTreeListRow row, ICntTreeListColumn column, ICntTreeListRecordItem item)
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
