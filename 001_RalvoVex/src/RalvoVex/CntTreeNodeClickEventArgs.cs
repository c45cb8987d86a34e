using System;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Carries the clicked tree node and the mouse button that clicked it.
    /// </summary>
    public class CntTreeNodeClickEventArgs : EventArgs
    {
        public CntTreeNodeClickEventArgs(ICntTreeNode node)
        {
            Node = node;
        }

        public ICntTreeNode Node { get; }

        public MouseButtons Button { get; set; }
    }
}
