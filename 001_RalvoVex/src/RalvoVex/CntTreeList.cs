using AhoraAuxiliares;
using B;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DraviVex;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Tree-structured grid: Records hold the data and Populate turns them into nodes, child
    /// records under their parent. The first, hidden column of each node keeps its record's key,
    /// which a row reads back through RecordByKey; item N of a record shows in column N.
    /// </summary>
    public class CntTreeList : TreeList, ICntTreeList
    {
        private readonly TreeListRecords records = new TreeListRecords(null);
        private readonly CntTreeListColumns columns;
        private bool allowColumnResize = true;

        public CntTreeList()
        {
            base.Columns.Add(new TreeListColumn { Visible = false });
            columns = new CntTreeListColumns(this);
            base.NodeChanged += OnNodeChanged;
            base.CellValueChanged += OnCellValueChanged;
        }

        public event ICntTreeList.ItemClickEventHandler ItemClick;

        public event ICntTreeList.CntTreeListItemCheckEventHandler ItemCheck;

        public event ICntTreeList.CntTreeListRowRClickEventHandler RowRClick;

        public event ICntTreeList.CntTreeListValueChangedEventHandler ValueChanged;

        /// <summary>
        /// The record with the given key, searched through every level; null when none has it.
        /// </summary>
        internal TreeListRecord RecordByKey(string key)
        {
            return FindRecord(records, key);
        }

        private static TreeListRecord FindRecord(ICntTreeListRecords list, string key)
        {
            foreach (TreeListRecord record in list)
            {
                TreeListRecord found = record.Key == key ? record : FindRecord(record.Childs, key);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public ICntTreeListRecords Records => records;

        ICntTreeListColumns ICntTreeList.Columns => columns;

        ICntTreeListColumn ICntTreeList.FocusedColumn => base.FocusedColumn as ICntTreeListColumn;

        /// <summary>
        /// Position of the focused column among the added columns, -1 when none has focus.
        /// </summary>
        public int Columna => columns.IndexOf(base.FocusedColumn as ICntTreeListColumn);

        public ICntTreeListRows Rows => new TreeListRows(Nodes.ToList());

        public ICntTreeListRows SelectedRows => new TreeListRows(Selection.ToList());

        public ICntTreeListRow FocusedRow
        {
            get => FocusedNode == null ? null : new TreeListRow(FocusedNode);
            set => FocusedNode = (value as TreeListRow)?.node;
        }

        /// <summary>
        /// Rebuilds every node from Records; the nodes open as their records' Expanded says.
        /// </summary>
        public void Populate()
        {
            BeginUnboundLoad();
            Nodes.Clear();
            foreach (TreeListRecord record in records)
            {
                AppendRecord(record, -1);
            }
            EndUnboundLoad();
        }

        private void AppendRecord(TreeListRecord record, int parentNodeId)
        {
            TreeListNode node = AppendNode(new object[] { record.Key }.Concat(record.Select(item => item.Value?.ToObject())).ToArray(), parentNodeId);
            node.Expanded = record.Expanded;
            foreach (TreeListRecord child in record.Childs)
            {
                AppendRecord(child, node.Id);
            }
        }

        public void Refrescar()
        {
            Populate();
        }

        public void Actualiza()
        {
            Populate();
        }

        public void Redraw()
        {
            Refresh();
        }

        public void ExpandAll()
        {
            NodesIterator.DoOperation(node => node.Expanded = true);
        }

        /// <summary>
        /// A numeric column is a position, anything else a column key. Null when no row has focus
        /// or the record has no item there.
        /// </summary>
        public Valor GetValue(Valor columna)
        {
            int index = columna.IsTrueNumeric() ? (int)columna : ColIndex((string)columna);
            ICntTreeListRecord record = FocusedRow?.Record;
            if (record == null || index < 0 || index >= record.ItemCount)
            {
                return null;
            }
            return record[index].Value;
        }

        public int ColIndex(string key)
        {
            return columns.FindIndex(column => column.Key == key);
        }

        /// <summary>
        /// One line for each node, parents before their children, with the item values separated
        /// by tabs.
        /// </summary>
        public void ExportarTexto(string path)
        {
            List<string> lines = new List<string>();
            NodesIterator.DoOperation(node => lines.Add(string.Join("\t", RecordByKey(node[0].ToString()).Select(item => item.Value?.ToString()))));
            File.WriteAllLines(path, lines);
        }

        public void SetImageList(ICntImageList imageList)
        {
            CntImageList cntImageList = (CntImageList)imageList;
            base.StateImageList = cntImageList.HasSvgImages() ? cntImageList.GetSvgImageCollection() : cntImageList.GetImageCollection();
        }

        public bool OcultarAgregar { get; set; }

        public bool OcultarMenu { get; set; }

        public bool HabilitarMarkup { get; set; }

        /// <summary>
        /// The tree has no grouping of its own, so the value is only kept.
        /// </summary>
        public bool AllowGroup { get; set; }

        public bool AllowColumnRemove
        {
            get => OptionsCustomization.AllowQuickHideColumns;
            set => OptionsCustomization.AllowQuickHideColumns = value;
        }

        public bool AllowColumnReorder
        {
            get => OptionsCustomization.AllowColumnMoving;
            set => OptionsCustomization.AllowColumnMoving = value;
        }

        public bool AllowColumnSort
        {
            get => OptionsCustomization.AllowSort;
            set => OptionsCustomization.AllowSort = value;
        }

        public bool AllowColumnResize
        {
            get => allowColumnResize;
            set
            {
                allowColumnResize = value;
                foreach (ICntTreeListColumn column in columns)
                {
                    column.Resizable = value;
                }
            }
        }

        public bool AllowEdit
        {
            get => OptionsBehavior.Editable;
            set => OptionsBehavior.Editable = value;
        }

        private ICntTreeListRecordItem GetItem(ICntTreeListRow row, TreeListColumn column)
        {
            int index = columns.IndexOf(column as ICntTreeListColumn);
            return index >= 0 && index < row.Record.ItemCount ? row.Record[index] : null;
        }

        /// <summary>
        /// A right click on a node raises RowRClick; a left click on a cell raises ItemClick.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TreeListHitInfo hitInfo = CalcHitInfo(e.Location);
            if (hitInfo.Node == null)
            {
                return;
            }
            TreeListRow row = new TreeListRow(hitInfo.Node);
            if (e.Button == MouseButtons.Right)
            {
                RowRClick?.Invoke(this, new CntTreeListRowRClickEventArgs(row));
            }
            else if (e.Button == MouseButtons.Left && hitInfo.InRowCell)
            {
                ItemClick?.Invoke(this, new TreeListItemClickEventArgs(row, hitInfo.Column as ICntTreeListColumn, GetItem(row, hitInfo.Column)));
            }
        }

        /// <summary>
        /// The item given is the record's first one with a check box; its Checked follows the node.
        /// </summary>
        private void OnNodeChanged(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType != NodeChangeTypeEnum.CheckedState)
            {
                return;
            }
            TreeListRow row = new TreeListRow(e.Node);
            ICntTreeListRecordItem item = row.Record.FirstOrDefault(recordItem => recordItem.HasCheckbox);
            if (item != null)
            {
                item.Checked = e.Node.Checked;
            }
            ItemCheck?.Invoke(this, new CntTreeListItemCheckEventArgs(row, item));
        }

        /// <summary>
        /// The edited value is stored in the record's item before ValueChanged is raised.
        /// </summary>
        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            TreeListRow row = new TreeListRow(e.Node);
            ICntTreeListRecordItem item = GetItem(row, e.Column);
            if (item != null)
            {
                item.Value = new Valor(e.Value);
            }
            ValueChanged?.Invoke(this, new CntTreeListValueChangedEventArgs(row, e.Column as ICntTreeListColumn, item));
        }

        #region IControlResizable
        public int ResizeV { get; set; }

        public int ResizeH { get; set; }

        public bool ResizeEnabled { get; set; }

        public bool ResizeRestanteV { get; set; }

        public bool ResizeRestanteH { get; set; }

        public bool Resized { get; set; }
        #endregion

        #region IControlFont
        public string FontName
        {
            get => Appearance.Row.Font.Name;
            set => Appearance.Row.Font = ExtensionFont.CambiaFuente(Appearance.Row.Font, value, 0f);
        }

        public decimal FontSize
        {
            get => (decimal)Appearance.Row.Font.Size;
            set => Appearance.Row.Font = ExtensionFont.CambiaFuente(Appearance.Row.Font, null, (float)value);
        }

        public bool FontBold
        {
            get => Appearance.Row.Font.Bold;
            set => Appearance.Row.Font = ExtensionFont.CambiaEstilo(Appearance.Row.Font, FontStyle.Bold, value);
        }

        public bool FontItalic
        {
            get => Appearance.Row.Font.Italic;
            set => Appearance.Row.Font = ExtensionFont.CambiaEstilo(Appearance.Row.Font, FontStyle.Italic, value);
        }

        public bool FontStrikethru
        {
            get => Appearance.Row.Font.Strikeout;
            set => Appearance.Row.Font = ExtensionFont.CambiaEstilo(Appearance.Row.Font, FontStyle.Strikeout, value);
        }

        public bool FontUnderline
        {
            get => Appearance.Row.Font.Underline;
            set => Appearance.Row.Font = ExtensionFont.CambiaEstilo(Appearance.Row.Font, FontStyle.Underline, value);
        }
        #endregion

        /// <summary>
        /// The base Tag must hold a string or null, or the cast throws.
        /// </summary>
        string IControl.Tag
        {
            get => (string)Tag;
            set => Tag = value;
        }
    }
}
