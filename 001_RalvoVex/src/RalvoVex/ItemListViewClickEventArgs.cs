using System;

namespace RalvoVex
{
    /// <summary>
    /// Clase que devuelve en el evento ItemClick el item clickado
    /// </summary>
    public class ItemListViewClickEventArgs : EventArgs
    {
        private ICntListItem _Item;
        public ICntListItem Item { get => _Item; set => _Item = value; }

        /// <summary>
        /// Stores the item as given, so a null item reaches ItemClick handlers unchanged; Item
        /// stays settable afterwards.
        /// </summary>
        public ItemListViewClickEventArgs(ICntListItem item)
        {
            Item = item;
        }
    }
}
