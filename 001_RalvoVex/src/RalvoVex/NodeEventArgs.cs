using System;

namespace RalvoVex
{
    /// <summary>
    /// Carries the tree node that was expanded, collapsed or checked.
    /// </summary>
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(ICntTreeNode node)
        {
            Node = node;
        }

        public ICntTreeNode Node { get; }
    }
}
