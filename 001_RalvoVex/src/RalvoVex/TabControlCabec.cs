using System;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace RalvoVex
{
    /// <summary>
    /// Item is settable, so handlers can replace the reported tab.
    /// </summary>
    public class SelectedChangedEventArgs : EventArgs
    {
        private IRenraviaTab tab;

        public IRenraviaTab Item
        {
            get { return this.tab; }
            set { this.tab = value; }
        }

        public SelectedChangedEventArgs(IRenraviaTab item)
        {
            Item = item;
        }
    }

    /// <summary>
    /// The Cancel flag is shared by every handler, so a later handler can overwrite a cancel set by
    /// an earlier one.
    /// </summary>
    public class TabClosingEventArgs : EventArgs
    {
        private IRenraviaTab tab;
        private bool cancel;

        public IRenraviaTab Item
        {
            get { return this.tab; }
            set { this.tab = value; }
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// The cancel argument seeds the initial state that handlers start from.
        /// </summary>
        public TabClosingEventArgs(IRenraviaTab item, bool cancel)
        {
            Item = item;
            Cancel = cancel;
        }
    }
}
