/*
 * Declares a list view control that mixes list-box-style members with item collections. The
 * list-box-style members are ItemData, List, AddItem, RemoveItem, ListIndex and selection by
 * index. The item collections are ListItems and ColumnHeaders, with Icons and SmallIcons image
 * lists. Clicks and drags come back through ItemClick, DoubleClick and DragDrop.
 */
using DraviVex;
using WelveRia;
using System;
using System.Collections.Generic;

namespace RalvoVex
{
    public interface ICntListView : IControl, IControlFont
    {
        /// <summary>
        /// ItemData and List are read through methods and written through SetItemData and SetList,
        /// each addressed by an integer index.
        /// </summary>
        int ItemData(int index);
        void SetItemData(int index, int data);
        string List(int index);
        void SetList(int index, string data);
        bool MultiSelect { get; set; }
        /// <summary>
        /// index defaults to -1 when the caller omits it. After an add, NewIndex is there to read
        /// the position of the latest item.
        /// </summary>
        void AddItem(string item, int index = -1);
        void Clear();
        int ListCount { get; }
        int ListIndex { get; set; }
        int NewIndex { get; }
        void RemoveItem(int index);
        int SelCount { get; }
        bool Selected(int index);
        /// <summary>
        /// value defaults to true, so SetSelected(i) selects item i.
        /// </summary>
        void SetSelected(int index, bool value = true);

        ListArrangeConstants Arrange { get; set; }


        ICntListViewColumnHeadersCollection ColumnHeaders { get; }


        /// <summary>
        /// Returns the item found at the given x and y coordinates.
        /// </summary>
        ICntListItem HitTest(int x, int y);


        ICntImageList Icons { get; set; }
        ICntImageList SmallIcons { get; set; }
        bool LabelWrap { get; set; }
        ICntListViewItemsCollection ListItems { get; }
        ICntListItem SelectedItem { get; set; }
        bool Sorted { get; set; }
        ListViewConstants View { get; set; }
        event ItemListViewClickEventHandler ItemClick;
        public delegate void ItemListViewClickEventHandler(object sender, ItemListViewClickEventArgs args);
        event EventHandler DoubleClick;
        event CntTreeDragDropEventHandler DragDrop;
        public delegate void CntTreeDragDropEventHandler(object sender, DragDropEventArgs args);
    }
}
