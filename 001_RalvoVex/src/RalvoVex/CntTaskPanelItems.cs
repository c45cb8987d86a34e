using DevExpress.XtraBars.Navigation;

using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Keeps a group's Items collection in step with the group's elements through Add and Clear.
    /// </summary>
    public class CntTaskPanelItems : VB6Collection<ICntTaskPanelItem>, ICntTaskPanelItems
    {
        private CntTaskPanel _taskPanel;
        private CntTaskPanelGroup _group;

        public CntTaskPanelItems(CntTaskPanel cntTaskPanel, CntTaskPanelGroup group)
        {
            this._taskPanel = cntTaskPanel;
            this._group = group;
        }

        /// <summary>
        /// The item is added to the collection and to the group's elements, so it appears in both.
        /// </summary>
        public ICntTaskPanelItem Add(int id, string caption, XTPTaskPanelItemType type, int iconIndex = -1)
        {
            CntTaskPanelItem cntTaskPanelItem = new CntTaskPanelItem();
            cntTaskPanelItem.Id = id;
            cntTaskPanelItem.Text = caption;
            cntTaskPanelItem.Style = ElementStyle.Item;
            cntTaskPanelItem.ImageOptions.ImageIndex = iconIndex;
            this.Add(cntTaskPanelItem);
            this._group.Elements.Add(cntTaskPanelItem);
            return cntTaskPanelItem;
        }

        /// <summary>
        /// Hides the base Clear so clearing the items also empties the group's elements.
        /// </summary>
        new public void Clear()
        {
            base.Clear();
            this._group.Elements.Clear();
        }
    }
}
