// Stand-in for DevExpress.XtraGrid.Views.Base, .Grid and .Grid.ViewInfo (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base {
    public abstract class BaseView : Component {
        public string Name { get; set; } = string.Empty;
        public GridControl GridControl { get; set; }
        public bool Editable { get; set; } = true;
        public bool IsEditing { get; protected set; }
        public BaseEdit ActiveEditor { get; protected set; }
        public object EditingValue { get; set; }
        public bool IsVisible { get; set; } = true;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler<ColumnViewDataErrorEventArgs> DataError;

        public void Focus() { }
        public void RefreshEditor(bool updateEditorValue) { }
        /// <summary>
        /// The four layout methods do nothing here: nothing is written, and a restore leaves
        /// columns and settings as they are, whereas DevExpress stores and reapplies the view's
        /// layout.
        /// </summary>
        public void SaveLayoutToRegistry(string path) { }
        public void RestoreLayoutFromRegistry(string path) { }
        public void SaveLayoutToStream(Stream stream) { }
        public void RestoreLayoutFromStream(Stream stream) { }
    }

    public class ColumnView : BaseView {
        public ColumnView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridColumn FocusedColumn { get; set; }
        /// <summary>
        /// A plain value: setting it raises no FocusedRowChanged, checks no range and moves no
        /// focus, unlike DevExpress.
        /// </summary>
        public int FocusedRowHandle { get; set; } = GridControl.InvalidRowHandle;
        public object FocusedValue => GetRowCellValue(FocusedRowHandle, FocusedColumn);
        public bool FocusedRowModified { get; protected set; }
        public int RowCount => DataRowCount;
        public int DataRowCount => Rows?.Count ?? 0;
        public int TopRowIndex { get; set; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public GridColumnReadOnlyCollection SortedColumns { get; } = new GridColumnReadOnlyCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public string FindFilterText { get; set; } = string.Empty;
        public string ActiveFilterString { get; set; } = string.Empty;
        public bool IsFindPanelVisible { get; private set; }
        readonly HashSet<int> selectedRows = new HashSet<int>();

        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event RowDeletedEventHandler RowDeleted;
        public event RowDeletingEventHandler RowDeleting;
        public event RowObjectEventHandler RowUpdated;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler ColumnPositionChanged;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler<SubstituteFilterEventArgs> SubstituteFilter;

        // The rows are those of the control's DataSource (a DataTable's rows through its default view).
        IList Rows => ListBindingHelper.GetList(GridControl?.DataSource) as IList;
        /// <summary>
        /// Row handles here are plain indexes into the data source list, so sorting, filtering and
        /// grouping never reorder or hide rows; in DevExpress handles follow the view's sorted and
        /// filtered order, and group rows take negative handles.
        /// </summary>
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < DataRowCount ? Rows[rowHandle] : null;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRow(rowHandle) is object row && column != null ? TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row) : null;
        /// <summary>
        /// Plain Convert.ToString of the value, so neither the column's display format nor
        /// CustomColumnDisplayText is applied, as DevExpress would apply them.
        /// </summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => Convert.ToString(GetRowCellValue(rowHandle, column));
        /// <summary>
        /// Writes straight through the row's property descriptor and raises no CellValueChanged,
        /// which DevExpress raises; an unknown field name or a handle out of range is skipped
        /// quietly.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (GetRow(rowHandle) is object row && column != null) TypeDescriptor.GetProperties(row)[column.FieldName]?.SetValue(row, value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(FocusedRowHandle, column, value);
        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;
        public void AddNewRow() { }
        /// <summary>
        /// AddNewRow and DeleteRow change nothing, so the data source keeps all its rows, unlike
        /// DevExpress.
        /// </summary>
        public void DeleteRow(int rowHandle) { }
        /// <summary>
        /// Always true at once, with no ValidateRow raised and nothing posted, whereas DevExpress
        /// validates and saves the focused row and can return false.
        /// </summary>
        public bool UpdateCurrentRow() => true;
        public void CancelUpdateCurrentRow() { }
        public void RefreshRow(int rowHandle) { }
        public void RefreshData() { }
        public void ShowEditor() { }
        public void HideEditor() { }
        public void CloseEditor() { }
        public bool ValidateEditor() => true;
        /// <summary>
        /// Handles are kept in a set with no MultiSelect check and no SelectionChanged; DevExpress
        /// ignores SelectRow unless multiple selection is on.
        /// </summary>
        public void SelectRow(int rowHandle) => selectedRows.Add(rowHandle);
        public void UnselectRow(int rowHandle) => selectedRows.Remove(rowHandle);
        public void ClearSelection() => selectedRows.Clear();
        public int[] GetSelectedRows() => new List<int>(selectedRows).ToArray();
        public void ShowFindPanel() => IsFindPanelVisible = true;
        public void HideFindPanel() => IsFindPanelVisible = false;
        public void ClearSorting() => SortInfo.Clear();
        public void ClearColumnsFilter() { }
        public void ClearColumnErrors() { }
        /// <summary>
        /// Only stores the text: no rows are hidden, unlike the DevExpress find panel filter.
        /// </summary>
        public void ApplyFindFilter(string filter) => FindFilterText = filter;
        public void ApplyColumnsFilter() { }
        /// <summary>
        /// The four Move methods leave FocusedRowHandle unchanged, whereas DevExpress moves the
        /// focus.
        /// </summary>
        public void MoveFirst() { }
        public void MoveLast() { }
        public void MoveNext() { }
        public void MovePrev() { }
    }

    public class ColumnViewAppearances {
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    public class ColumnViewOptionsBehavior {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class ColumnViewOptionsSelection {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool ShowCheckBoxSelectorColumn { get; set; }
    }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class RowEventArgs : EventArgs {
        public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class RowAllowEventArgs : RowEventArgs {
        public RowAllowEventArgs(int rowHandle, bool allow) : base(rowHandle) { Allow = allow; }
        public bool Allow { get; set; }
    }

    public class RowObjectEventArgs : RowEventArgs {
        public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
        public object Row { get; }
    }

    public class ValidateRowEventArgs : RowObjectEventArgs {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
    }

    public class InvalidRowExceptionEventArgs : RowObjectEventArgs {
        public InvalidRowExceptionEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public class CellValueChangedEventArgs : EventArgs {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value, object oldValue) { RowHandle = rowHandle; Column = column; Value = value; OldValue = oldValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public object OldValue { get; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText) { Column = column; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public class FocusedColumnChangedEventArgs : EventArgs {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }

    public class FocusedRowChangedEventArgs : EventArgs {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public class FocusedRowChangingEventArgs : CancelEventArgs {
        public FocusedRowChangingEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public class ColumnEventArgs : EventArgs {
        public ColumnEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
    }

    public class ColumnViewDataErrorEventArgs : EventArgs {
        public ColumnViewDataErrorEventArgs(Exception dataException) { DataException = dataException; }
        public Exception DataException { get; }
        public bool DisplayMessage { get; set; } = true;
        public bool Handled { get; set; }
    }

    public class RowCellCustomDrawEventArgs : EventArgs {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, GridColumn column) { Graphics = graphics; Bounds = bounds; RowHandle = rowHandle; Column = column; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid {
    public class GridView : ColumnView {
        GridViewInfo viewInfo;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string ViewCaption { get; set; } = string.Empty;
        public GridColumnReadOnlyCollection VisibleColumns { get; } = new GridColumnReadOnlyCollection();
        public int RowHeight { get; set; } = -1;
        public int DetailHeight { get; set; } = 350;
        public bool IsSizingState { get; protected set; }
        public CustomizationForm CustomizationForm { get; protected set; }

        public event ColumnEventHandler ColumnWidthChanged;
        public event InitNewRowEventHandler InitNewRow;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event EventHandler ShowCustomizationForm;

        /// <summary>
        /// Ignores the point and returns a hit of GridHitTest.None with an invalid row handle,
        /// unlike DevExpress, which works out what lies under the point.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point pt) => new GridHitInfo();
        public GridViewInfo GetViewInfo() => viewInfo ??= new GridViewInfo();
        public void BestFitColumns() { }
        public void ClearGrouping() { }
        public void CollapseAllGroups() { }
        public void ExpandAllGroups() { }
        public void SelectCell(int rowHandle, GridColumn column) { }
    }

    public class CustomizationForm : Form {
        public GridControl GridControl { get; set; }
    }

    public class GridViewAppearances : ColumnViewAppearances {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridOptionsCustomization {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsEditForm {
        public int PopupEditFormWidth { get; set; } = 750;
    }

    public class GridOptionsNavigation {
        public bool AutoFocusNewRow { get; set; }
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsPrint {
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
    }

    public class GridOptionsView {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowViewCaption { get; set; }
        public bool ShowFooter { get; set; }
        public bool AllowCellMerge { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs {
        public ColumnHeaderCustomDrawEventArgs(Graphics graphics, GridColumn column, GridColumnInfoArgs info) { Graphics = graphics; Column = column; Info = info; }
        public Graphics Graphics { get; }
        public GridColumn Column { get; }
        public GridColumnInfoArgs Info { get; }
        public Rectangle Bounds => Info == null ? Rectangle.Empty : Info.Bounds;
        public bool Handled { get; set; }
    }

    public class CustomRowCellEditEventArgs : EventArgs {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; CellValue = cellValue; RepositoryItem = repositoryItem; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public class InitNewRowEventArgs : EventArgs {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }

    public class RowCellClickEventArgs : MouseEventArgs {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class RowCellStyleEventArgs : EventArgs {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class RowStyleEventArgs : EventArgs {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs {
        public RowIndicatorCustomDrawEventArgs(Graphics graphics, int rowHandle) { Graphics = graphics; RowHandle = rowHandle; }
        public Graphics Graphics { get; }
        public int RowHandle { get; }
        public GraphicsCache Cache { get; set; }
        public bool Handled { get; set; }
        public void DefaultDraw() { }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
    using DevExpress.XtraGrid.Views.Grid;

    public enum GridHitTest { None, Column, ColumnEdge, ColumnFilterButton, ColumnPanel, GroupPanel, GroupPanelColumn, Row, RowCell, RowIndicator, Footer, EmptyRow }

    public class GridHitInfo {
        public GridHitTest HitTest { get; set; }
        public GridColumn Column { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
    }

    public class GridCellInfo {
        public GridCellInfo(GridColumn column, int rowHandle) { Column = column; RowHandle = rowHandle; }
        public BaseEditViewInfo ViewInfo { get; set; }
        public GridColumn Column { get; }
        public int RowHandle { get; }
        public Rectangle Bounds { get; set; }
        public Rectangle CellValueRect { get; set; }
    }

    public class GridViewInfo {
        public GridColumnsInfo ColumnsInfo { get; } = new GridColumnsInfo();
        /// <summary>
        /// Always a new cell info with no view info and empty bounds, even for a cell that is not
        /// shown, whereas DevExpress gives the cell as laid out.
        /// </summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) => new GridCellInfo(column, rowHandle);
        public GridCellInfo GetGridCellInfo(GridHitInfo hi) => GetGridCellInfo(hi.RowHandle, hi.Column);
        /// <summary>
        /// Returns the given rectangle's height as it is, unlike DevExpress, which works out the
        /// height the rows need.
        /// </summary>
        public int CalcRealViewHeight(Rectangle viewRect, bool keepVisible) => viewRect.Height;
    }

    public class GridColumnsInfo {
        readonly Dictionary<GridColumn, GridColumnInfoArgs> infos = new Dictionary<GridColumn, GridColumnInfoArgs>();
        public GridColumnInfoArgs this[GridColumn column] => infos.TryGetValue(column, out var info) ? info : infos[column] = new GridColumnInfoArgs();
    }
}

// Namespaces the project imports and takes nothing from.
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Card { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.Events { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Tile { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.WinExplorer { internal static class NamespaceMarker { } }
