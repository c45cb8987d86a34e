using System;

namespace RalvoVex
{
    /// <summary>
    /// Sent when a link caption is clicked; a handler sets ACancel to stop what the click does next.
    /// </summary>
    public class CaptionClickEventArgs : EventArgs
    {
        public CaptionClickEventArgs(bool cancel)
        {
            ACancel = cancel;
        }

        public bool ACancel { get; set; }
    }
}
