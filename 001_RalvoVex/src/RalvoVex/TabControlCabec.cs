/*
 * Event argument types that carry the IAhoraTab involved when a selection changes or a tab is
 * about to close, and the closing arguments also carry a Cancel flag.
 */
using System;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace RalvoVex
{
    public class SelectedChangedEventArgs : EventArgs
    {
        private IAhoraTab tab;

        public IAhoraTab Item
        {
            get { return this.tab; }
            set { this.tab = value; }
        }

        public SelectedChangedEventArgs(IAhoraTab item)
        {
            Item = item;
        }
    }

    public class TabClosingEventArgs : EventArgs
    {
        private IAhoraTab tab;
        private bool cancel;

        public IAhoraTab Item
        {
            get { return this.tab; }
            set { this.tab = value; }
        }

        /// <summary>
        /// Cancel starts at the value passed to the constructor but stays settable, so a handler
        /// can change it after the arguments are built.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public TabClosingEventArgs(IAhoraTab item, bool cancel)
        {
            Item = item;
            Cancel = cancel;
        }
    }
}
