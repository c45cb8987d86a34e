/*
 * Keeps the value, tag and look of one tree-grid cell as plain settable properties. Each item is
 * bound for life to the TreeListRecord given to its constructor (AddItem).
 */
using RalvoVex;
using DraviVex;
using System.Drawing;

namespace B
{
    /// <summary>
    /// One cell of a tree-grid record; it holds its values and shows them when the grid populates.
    /// </summary>
    class TreeListRecordItem : ICntTreeListRecordItem
    {
        readonly TreeListRecord record;

        internal TreeListRecordItem(TreeListRecord record)
        {
            this.record = record;
        }

        public XTPColumnAlignment Alignment { get; set; }

        public bool Bold { get; set; }

        public bool Underline { get; set; }

        public bool Italic { get; set; }

        public string Caption { get; set; }

        public string CaptionText => Caption;

        public bool Checked { get; set; }

        public bool Editable { get; set; } = true;

        public bool HasCheckbox { get; set; }

        /// <summary>
        /// Runs a linear IndexOf over the owning record on every read, so it follows inserts and
        /// removals. It is -1 once the item is no longer in that list.
        /// </summary>
        public int Index => record.IndexOf(this);

        public ICntTreeListRecord Record => record;

        public Valor Tag { get; set; }

        public Valor Value { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public int Icon { get; set; } = -1;
    }
}
