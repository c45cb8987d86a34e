using System;

namespace RalvoVex
{
    /// <summary>
    /// Sent when a node's text editor closes with the edited text; a handler sets Cancel to restore
    /// the text the node had before.
    /// </summary>
    public class AfterLabelEditEventArgs : EventArgs
    {
        public AfterLabelEditEventArgs(bool cancel, string newString)
        {
            Cancel = cancel;
            NewString = newString;
        }

        public bool Cancel { get; set; }

        public string NewString { get; }
    }
}
