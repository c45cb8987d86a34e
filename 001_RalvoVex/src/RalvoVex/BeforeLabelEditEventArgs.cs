using System;

namespace RalvoVex
{
    /// <summary>
    /// Sent before a node's text editor opens; a handler sets Cancel to keep the node from being edited.
    /// </summary>
    public class BeforeLabelEditEventArgs : EventArgs
    {
        public BeforeLabelEditEventArgs(bool cancel)
        {
            Cancel = cancel;
        }

        public bool Cancel { get; set; }
    }
}
