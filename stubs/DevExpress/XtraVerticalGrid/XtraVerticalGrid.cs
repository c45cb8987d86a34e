// Stand-in for DevExpress.XtraVerticalGrid and .Rows, .Events (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid {
    public class VGridControl : EditorContainer {
        public VGridControl() { Rows = new VGridRows(this, null); }

        public VGridRows Rows { get; }
        public BaseRow FocusedRow { get; set; }
        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get; set; } = 100;

        /// <summary>
        /// BestFit changes no widths in this stub, unlike DevExpress, which resizes the grid to fit
        /// its content.
        /// </summary>
        public void BestFit() { }
        protected virtual void OnCellValueChanged(RowProperties props, int recordIndex, object value) { }
    }

    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }
}

namespace DevExpress.XtraVerticalGrid.Rows {
    public abstract class BaseRow {
        protected BaseRow() { ChildRows = new VGridRows(null, this); }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public VGridControl Grid => Owner?.Grid;
        internal VGridRows Owner { get; set; }
        public VGridRows ChildRows { get; }
        public RowProperties Properties { get; } = new RowProperties();
    }

    public class EditorRow : BaseRow {
        public EditorRow() { }
        public EditorRow(string fieldName) { Name = fieldName; Properties.FieldName = fieldName; }
    }

    public class CategoryRow : BaseRow {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }

    public class RowProperties {
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public object Value { get; set; }
        public bool? ReadOnly { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
    }

    public class VGridRows : List<BaseRow> {
        readonly VGridControl grid;
        readonly BaseRow parentRow;

        public VGridRows(VGridControl grid, BaseRow parentRow) { this.grid = grid; this.parentRow = parentRow; }
        internal VGridControl Grid => grid ?? parentRow?.Grid;
        public new void Add(BaseRow row) { row.Owner = this; base.Add(row); }
    }
}

namespace DevExpress.XtraVerticalGrid.Events { internal static class NamespaceMarker { } }
