/*
 * Extends a tree-list column with the settings ICntTreeListColumn requires, held as plain
 * properties. It also carries a fixed index and an edit-options object that is built once for each
 * column.
 */
using B;
using DevExpress.XtraTreeList.Columns;

namespace RalvoVex
{
    /// <summary>
    /// Column of a CntTreeList; Caption, Visible and Width are those of the tree column itself.
    /// </summary>
    public class CntTreeListColumn : TreeListColumn, ICntTreeListColumn
    {
        private readonly ICntTreeListRecordItemEditOptions editOptions;

        internal CntTreeListColumn(int index)
        {
            Index = index;
            // The edit options receive this column while it is being built, so EditOptions returns
            // the same object for the column's whole life.
            editOptions = new TreeListRecordItemEditOptions(this);
        }

        public XTPColumnAlignment Alignment { get; set; }

        public bool AutoSize { get; set; }

        public bool Editable { get; set; } = true;

        public ICntTreeListRecordItemEditOptions EditOptions => editOptions;

        public XTPColumnAlignment HeaderAlignment { get; set; }

        public int Index { get; }

        public string Key { get; set; }

        public int MinimumWidth { get; set; }

        public bool Resizable { get; set; } = true;

        public bool Sortable { get; set; } = true;

        public bool TreeColumn { get; set; }
    }
}
