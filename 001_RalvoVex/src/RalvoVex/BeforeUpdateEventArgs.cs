using System;

namespace RalvoVex
{
    /// <summary>
    /// Sent before a bound control commits its value; a handler sets Cancel to keep the old value.
    /// </summary>
    public class BeforeUpdateEventArgs : EventArgs
    {
        public BeforeUpdateEventArgs(bool cancel)
        {
            Cancel = cancel;
        }

        public bool Cancel { get; set; }
    }
}
