using RalvoVex;
using DevExpress.XtraTreeList.Nodes;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace B
{
    /// <summary>
    /// Rows over a fixed list of nodes; each read wraps the node in a new TreeListRow.
    /// </summary>
    class TreeListRows : ICntTreeListRows
    {
        readonly List<TreeListNode> nodes;

        internal TreeListRows(List<TreeListNode> nodes)
        {
            this.nodes = nodes;
        }

        public int Count => nodes.Count;

        public ICntTreeListRow this[int index] => new TreeListRow(nodes[index]);

        /// <summary>
        /// Searches these rows and then their children, level after level down each branch; null
        /// when no row shows the record.
        /// </summary>
        public ICntTreeListRow FindRowInTree(ICntTreeListRecord record)
        {
            foreach (ICntTreeListRow row in this)
            {
                if (row.Record == record)
                {
                    return row;
                }
                ICntTreeListRow found = row.Childs.FindRowInTree(record);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public IEnumerator<ICntTreeListRow> GetEnumerator() => nodes.Select(node => (ICntTreeListRow)new TreeListRow(node)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
