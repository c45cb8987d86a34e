// Stand-in for DevExpress.XtraGrid and .Columns, .Drawing, .Helpers, .Menu (DevExpress WinForms, not served): plain types holding what the project reads back.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
    public class GridControl : EditorContainer, Helpers.IViewController {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;
        BaseView mainView;

        public object DataSource { get; set; }
        public BaseView MainView { get => mainView; set { mainView = value; if (value != null) value.GridControl = this; } }
        /// <summary>
        /// DefaultView and FocusedView are both just MainView in this stub, whereas in DevExpress
        /// FocusedView follows focus and can be a detail view.
        /// </summary>
        public BaseView DefaultView => MainView;
        public BaseView FocusedView => MainView;
        public bool ExceptionThrown { get; set; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        Helpers.EditorHelper Helpers.IViewController.EditorHelper { get; } = new Helpers.EditorHelper();

        public event KeyEventHandler EditorKeyDown;
        public event KeyPressEventHandler EditorKeyPress;
        public event KeyEventHandler ProcessGridKey;

        protected virtual bool CheckProcessMsg(ref Message m) => false;
        public void ForceInitialize() { }
        /// <summary>
        /// Print preview and every export below have empty bodies, so no window opens and no file
        /// is written, unlike DevExpress, which shows the preview or writes the grid to the given
        /// path.
        /// </summary>
        public void ShowPrintPreview() { }
        public void ExportToCsv(string filePath) { }
        public void ExportToDocx(string filePath) { }
        public void ExportToHtml(string filePath) { }
        public void ExportToMht(string filePath) { }
        public void ExportToPdf(string filePath) { }
        public void ExportToRtf(string filePath) { }
        public void ExportToText(string filePath) { }
        public void ExportToXls(string filePath) { }
        public void ExportToXlsx(string filePath) { }
    }

    public class ViewRepositoryCollection : List<BaseView> { }

    public class GridSummaryItem {
        public string DisplayFormat { get; set; } = string.Empty;
        public SummaryItemType SummaryType { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns {
    public class GridColumn {
        GridColumnSummaryItem summaryItem;

        public string Name { get; set; } = string.Empty;
        public virtual string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public string ToolTip { get; set; } = string.Empty;
        public int AbsoluteIndex { get; internal set; } = -1;
        public int ColumnHandle => AbsoluteIndex;
        public virtual bool Visible { get; set; }
        public virtual int VisibleIndex { get; set; } = -1;
        public virtual int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public ColumnView View { get; internal set; }
        public RepositoryItem ColumnEdit { get; set; }
        public RepositoryItem RealColumnEdit => ColumnEdit;
        public bool ReadOnly => OptionsColumn.ReadOnly;
        public string ColumnEditName => ColumnEdit?.Name ?? string.Empty;
        public System.Type ColumnType { get; set; } = typeof(object);
        public UnboundColumnType UnboundType { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
        public GridColumnSummaryItem SummaryItem => summaryItem ??= new GridColumnSummaryItem();
        /// <summary>
        /// Gives the bare DisplayFormat string, or empty before SummaryItem is first read, while
        /// DevExpress returns the summary text with the computed value filled in.
        /// </summary>
        public string SummaryText => summaryItem == null ? string.Empty : summaryItem.DisplayFormat;

        /// <summary>
        /// BestFit, Group and UnGroup do nothing in this stub, whereas in DevExpress they resize
        /// the column to fit its content and group or ungroup the rows by it.
        /// </summary>
        public void BestFit() { }
        public void Group() { }
        public void UnGroup() { }
        public override string ToString() => Caption;
    }

    public class GridColumnSummaryItem : GridSummaryItem { }

    // The project names this type in a "using static"; it is the same summary item.
    public class GridSummaryItem : DevExpress.XtraGrid.GridSummaryItem { }

    public class OptionsColumn {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
    }

    public class OptionsColumnEditForm {
        public DefaultBoolean Visible { get; set; }
    }

    public class GridColumnSortInfo {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn> {
        readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[int index] => (GridColumn)List[index];
        public void Add(GridColumn column) { column.View = view; column.AbsoluteIndex = Count; List.Add(column); }
        public void AddRange(GridColumn[] columns) { foreach (var column in columns) Add(column); }
        public void Remove(GridColumn column) => List.Remove(column);
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() => InnerList.Cast<GridColumn>().GetEnumerator();
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo> {
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos) { Clear(); AddRange(sortInfos); }
    }

    public class GridColumnReadOnlyCollection : List<GridColumn> { }
}

namespace DevExpress.XtraGrid.Drawing {
    public class GridColumnInfoArgs {
        public System.Drawing.Rectangle Bounds { get; set; }
        public bool AllowColoring { get; set; }
    }
}

namespace DevExpress.XtraGrid.Helpers {
    public interface IViewController {
        EditorHelper EditorHelper { get; }
    }

    public class EditorHelper {
        public bool AllowHideException { get; set; } = true;
        public void LockHideException() => AllowHideException = false;
    }
}

namespace DevExpress.XtraGrid.Menu {
    public class GridViewMenu : DXPopupMenu {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }
}

// Namespaces the project imports and takes nothing from.
namespace DevExpress.XtraGrid.Columns.Data.Shuffling.Parser { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Data { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Editors {
    // The panel inside a search lookup's popup form; FindTextBox is its search box.
    public class SearchEditLookUpPopup : System.Windows.Forms.Control {
        public XtraEditors.TextEdit FindTextBox { get; } = new XtraEditors.TextEdit();
    }
}
namespace DevExpress.XtraGrid.FilterEditor { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Registrator { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Repository { internal static class NamespaceMarker { } }
