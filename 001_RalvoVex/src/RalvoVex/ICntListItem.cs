/*
 * Declares a list view item with an index, a key, a text, a Valor tag, integer item data and
 * sub-items.
 */
using DraviVex;
using System;

namespace RalvoVex
{
    public interface ICntListItem
    {
        int Index { get; set; }
        string Key { get; set; }
        /// <summary>
        /// A string indexer by integer position, kept separate from the ListSubItems collection.
        /// </summary>
        string this[int index] { get;  set; }
        string Text { get; set; }
        Valor Tag { get; set; }
        int ItemData { get; set; }        
        ICntListViewSubItemsCollection ListSubItems { get; }
    }
}
