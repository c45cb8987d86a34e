using System;
using RalvoVex;

namespace AhoraAuxiliares
{
    /// <summary>
    /// Raised when a row of the tree grid is clicked with the right button.
    /// </summary>
    public class CntTreeListRowRClickEventArgs : EventArgs
    {
        internal CntTreeListRowRClickEventArgs(ICntTreeListRow row)
        {
            Row = row;
        }

        public ICntTreeListRow Row { get; }
    }
}
