using System;
using RalvoVex;

namespace AhoraAuxiliares
{
    /// <summary>
    /// Raised when the check state of a row of the tree grid changes.
    /// </summary>
    public class CntTreeListItemCheckEventArgs : EventArgs
    {
        internal CntTreeListItemCheckEventArgs(ICntTreeListRow row, ICntTreeListRecordItem item)
        {
            Row = row;
            Item = item;
        }

        public ICntTreeListRow Row { get; }

        public ICntTreeListRecordItem Item { get; }
    }
}
