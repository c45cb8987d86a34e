using System.Collections.Generic;

namespace RalvoVex
{
    /// <summary>
    /// The columns added to a CntTreeList, in the order added; each also goes into the tree's own
    /// columns, after its hidden key column.
    /// </summary>
    public class CntTreeListColumns : List<ICntTreeListColumn>, ICntTreeListColumns
    {
        private readonly CntTreeList treeList;

        public CntTreeListColumns(CntTreeList treeList)
        {
            this.treeList = treeList;
        }

        public ICntTreeListColumn Add(int index, string caption, int width, bool resizable)
        {
            CntTreeListColumn column = new CntTreeListColumn(index);
            column.Caption = caption;
            column.Width = width;
            column.Resizable = resizable;
            column.Visible = true;
            column.VisibleIndex = Count;
            Add(column);
            treeList.Columns.Add(column);
            return column;
        }

        public void DeleteAll()
        {
            foreach (CntTreeListColumn column in this)
            {
                treeList.Columns.Remove(column);
            }
            Clear();
        }
    }
}
