/*
 * Carries the clicked task item from the panel's element click handler to ItemClick subscribers.
 */
using System;
using DraviVex;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Text.Json;
using System.Data.SqlClient;

using System.Windows.Forms;
using System.Net.Http.Json;
using System.Linq.Expressions;
using System.Text.Json.Nodes;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Imaging;

namespace RalvoVex
{
    public class ItemTaskClickEventArgs : EventArgs
    {
        private ICntTaskPanelItem _item;
        public ICntTaskPanelItem Item
        {
            get
            {
                return this._item;
            }
            set
            {
                this._item = value;
            }
        }

        /// <summary>
        /// The item is set once here, but the public setter lets a handler replace it afterwards.
        /// </summary>
        public ItemTaskClickEventArgs(ICntTaskPanelItem item)
        {
            this.Item = item;
        }
    }
}
