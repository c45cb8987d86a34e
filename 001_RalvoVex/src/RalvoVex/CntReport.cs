/*
 * Hosts a DevExpress GridControl with one GridView and adapts it to ICntReport. Columns and
 * records live in their own collections, and nothing reaches the grid until Populate copies them
 * into a fresh DataTable and rebuilds the rows list, which is looked up by grid row handle. Grid
 * events (focus, cell click, double click, editor shown, validation, value change) become the
 * report's own events, most of them built from FocusedRow. Dragging wraps records in a DataObject
 * under the format set by EnableDragDrop, and the OLE-style start, over, drop and complete events
 * are raised around the WinForms drag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DraviVex;
using TorvoDex;

namespace RalvoVex
{
	/// <summary>
	/// Report list control: columns (Columns.Add), records of values (Records.Add, AddItem) and, after
	/// Populate, one row per record shown in a grid. The focused row, the selection and a double
	/// click are reported through ICntReport.
	/// </summary>
	public class CntReport : XtraUserControl, ICntReport
	{
		private readonly GridControl gridControl = new GridControl();
		private readonly GridView gridView = new GridView();
		private readonly CntReportColumns columns;
		private readonly CntReportRecords records;
		/// <summary>
		/// Empty until the first Populate, so FocusedRow, SelectedRows and HitTest find no rows
		/// before then.
		/// </summary>
		private CntReportRows rows = new CntReportRows(Enumerable.Empty<ICntReportRow>());
		private bool allowColumnResize = true;
		/// <summary>
		/// The same string builds the DataObject when dragging and reads the records back on drop;
		/// it is the interface's full name until EnableDragDrop replaces it.
		/// </summary>
		private string formatoArrastre = typeof(ICntReportRecords).FullName;
		/// <summary>
		/// Only the xtpReportAllowDrag flag is tested, in OnGridMouseMove, to let a drag start.
		/// </summary>
		private XTPReportDragDrop arrastre;

		public CntReport()
		{
			columns = new CntReportColumns(this);
			records = new CntReportRecords(this);
			gridControl.MainView = gridView;
			gridControl.Dock = DockStyle.Fill;
			gridView.OptionsView.ShowGroupPanel = false;
			// With auto-population off, the grid shows only the columns added through Columns
			// instead of generating one per DataTable column.
			gridView.OptionsBehavior.AutoPopulateColumns = false;
			Controls.Add(gridControl);
			gridView.DoubleClick += (s, e) => OnRowDblClick();
			gridView.FocusedRowChanged += (s, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
			// ItemClick carries IdDoc, the focused record's numeric Tag or 0.
			gridView.RowCellClick += (s, e) => ItemClick?.Invoke(this, new ReportItemClickEventArgs(IdDoc));
			gridView.ShownEditor += OnShownEditor;
			gridView.ValidatingEditor += OnValidatingEditor;
			gridView.CellValueChanged += OnCellValueChanged;
			gridControl.MouseMove += OnGridMouseMove;
			gridControl.DragOver += OnGridDragOver;
			gridControl.DragDrop += OnGridDragDrop;
		}

		internal GridView Vista => gridView;

		#region Columnas, registros y filas
		public ICntReportColumns Columns => columns;
		public ICntReportRecords Records => records;
		public ICntReportRows Rows => rows;
		public int Columnas => columns.Count;

		/// <summary>
		/// Shows the records: one grid row per record, item n in column n.
		/// </summary>
		public void Populate()
		{
			// Rebuilt from scratch on each call; each column's Key names a DataTable column, typed
			// by DataType or object when that is null. DataTable names ignore case by default, so
			// two keys differing only in case make Add throw.
			var tabla = new DataTable();
			for (int i = 0; i < columns.Count; i++)
			{
				var column = (B.ReportGridColumn)columns[i];
				tabla.Columns.Add(column.Key, column.DataType ?? typeof(object));
			}
			foreach (ICntReportRecord record in records)
			{
				DataRow fila = tabla.NewRow();
				// Extra items are dropped and missing ones stay DBNull: with 3 columns, a record
				// of 2 items fills columns 0 and 1 and leaves column 2 empty. Null values are
				// stored as DBNull.Value.
				for (int i = 0; i < columns.Count && i < record.ItemCount; i++)
					fila[i] = record[i].Value?.ToObject() ?? DBNull.Value;
				tabla.Rows.Add(fila);
			}
			gridControl.DataSource = tabla;
			// Each row i wraps record i, in record order.
			rows = new CntReportRows(records.Select((record, i) => (ICntReportRow)new CntReportRow(this, record, i)));
			gridView.RefreshData();
		}

		public ICntReportRecord InsertRecord(int index)
		{
			var record = new CntReportRecord(this);
			records.InsertAt(index, record);
			return record;
		}

		public void Refrescar() => Populate();

		/// <summary>
		/// Only re-reads the current DataTable, while Refrescar rebuilds it from the records.
		/// </summary>
		public void Redraw() => gridView.RefreshData();

		public void ClearContent()
		{
			records.DeleteAll();
			Populate();
		}

		public ICntReportRow FocusedRow
		{
			// Handles outside 0 to rows.Count - 1, such as the invalid handle or the negative
			// handles of group rows, give null.
			get => gridView.FocusedRowHandle >= 0 && gridView.FocusedRowHandle < rows.Count ? rows[gridView.FocusedRowHandle] : null;
			// Null clears focus by assigning InvalidRowHandle; otherwise the row's Index is used
			// as the handle.
			set => gridView.FocusedRowHandle = value?.Index ?? GridControl.InvalidRowHandle;
		}

		/// <summary>
		/// Negative handles and handles past the rows list are filtered out.
		/// </summary>
		public ICntReportRows SelectedRows => new CntReportRows(gridView.GetSelectedRows().Where(i => i >= 0 && i < rows.Count).Select(i => rows[i]));
		public ICntReportRows SelectedItems => SelectedRows;
		/// <summary>
		/// -1 when no column is focused.
		/// </summary>
		public int Columna => gridView.FocusedColumn?.AbsoluteIndex ?? -1;
		public int Fila => gridView.FocusedRowHandle;

		/// <summary>
		/// The value of the focused record in the column with that key.
		/// </summary>
		public Valor GetValue(string nombreCampo)
		{
			ICntReportRecord record = FocusedRow?.Record;
			ICntReportColumn column = columns.FirstOrDefault(c => string.Equals(c.Key, nombreCampo, StringComparison.OrdinalIgnoreCase));
			// The key is matched without regard to case, and only the first match counts.
			// ValorEmpty.Value is returned when there is no focused row, no such column, or a
			// record with fewer items than the column's index.
			return record == null || column == null || column.Index >= record.ItemCount ? ValorEmpty.Value : record[column.Index].Value;
		}

		/// <summary>
		/// The focused record's identifier: its Tag when that is a number.
		/// </summary>
		public int IdDoc => FocusedRow?.Record.Tag is Valor tag && tag.IsNumeric() ? (int)tag : 0;

		/// <summary>
		/// The object of a record is kept in its Tag.
		/// </summary>
		public IItem SelectedItem
		{
			get => FocusedRow?.Record.Tag?.ToObject() as IItem;
			// The Tag's object is compared by reference. When no row matches, null is assigned and
			// focus is cleared.
			set => FocusedRow = rows.FirstOrDefault(r => r.Record.Tag?.ToObject() == value);
		}

		public IColecciones Coleccion { get; set; }

		/// <summary>
		/// One record per object of the collection, its value for each column's key in that column
		/// and the object in its Tag; the records replace those shown.
		/// </summary>
		public void Carga(IColecciones coleccion)
		{
			Coleccion = coleccion;
			records.DeleteAll();
			// Indexing each object by column Key yields items in column order, so item n lands in
			// column n when Populate runs.
			foreach (IItemColeccion objeto in coleccion.Objetos)
			{
				ICntReportRecord record = records.Add();
				record.Tag = new Valor(objeto);
				foreach (ICntReportColumn column in columns)
					record.AddItem(objeto[column.Key]);
			}
			// Refrescar calls Populate, so the new records show at once.
			Refrescar();
		}

		public ICntReportHitTestInfo HitTest(int x, int y)
		{
			GridHitInfo hit = gridView.CalcHitInfo(new Point(x, y));
			ICntReportColumn column = hit.Column as ICntReportColumn;
			ICntReportRow row = hit.InRow && hit.RowHandle >= 0 && hit.RowHandle < rows.Count ? rows[hit.RowHandle] : null;
			ICntReportRecordItem item = row != null && column != null && column.Index < row.Record.ItemCount ? row.Record[column.Index] : null;
			// A header hit takes precedence over rows. A point in neither gives xtpHitTestUnknown,
			// and the column may still be set.
			XTPReportHitTestInfoCode code = hit.InColumn ? XTPReportHitTestInfoCode.xtpHitTestHeader : row != null ? XTPReportHitTestInfoCode.xtpHitTestBodyRows : XTPReportHitTestInfoCode.xtpHitTestUnknown;
			return new CntReportHitTestInfo(column, row, item, code);
		}

		public IItem HitTestItem(int x, int y) => HitTest(x, y).Row?.Record.Tag?.ToObject() as IItem;

		public void EditItem(ICntReportRow row, ICntReportColumn column)
		{
			// Focus moves first so the editor opens on that row; a column that is not a
			// ReportGridColumn is cast to null.
			FocusedRow = row;
			gridView.FocusedColumn = column as B.ReportGridColumn;
			gridView.ShowEditor();
		}

		public void ExportarTexto(string path) => gridControl.ExportToText(path);

		public void ExportarColeccion() => new AuxExport().ExportaGrid(gridView, gridControl);

		/// <summary>
		/// Drops are accepted; the result is the clipboard format registered for clipboardString.
		/// </summary>
		public int EnableDragDrop(string clipboardString, XTPReportDragDrop dragDrop)
		{
			// Both this control and the inner grid accept drops, since the drag handlers are wired
			// on the grid.
			AllowDrop = gridControl.AllowDrop = true;
			formatoArrastre = clipboardString;
			arrastre = dragDrop;
			// GetFormat registers a new name, so the same name returns the same id within the
			// process.
			return DataFormats.GetFormat(clipboardString).Id;
		}

		private void OnRowDblClick()
		{
			ICntReportRow row = FocusedRow;
			// Nothing is raised when no row is focused or DeshabilitarShowDblClik is set; the item
			// is null when the focused column lies past the record's items.
			if (row == null || DeshabilitarShowDblClik)
				return;
			int columna = Columna;
			RowDblClick?.Invoke(this, new CntReportRowDblClickEventArgs(row, columna >= 0 && columna < row.Record.ItemCount ? row.Record[columna] : null));
		}

		private ICntReportRow RowAt(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;

		private static ICntReportRecordItem ItemAt(ICntReportRow row, ICntReportColumn column) => row != null && column != null && column.Index < row.Record.ItemCount ? row.Record[column.Index] : null;

		/// <summary>
		/// BeginEdit is raised when the editor of the focused cell shows; the buttons of that editor
		/// raise InplaceButtonDown.
		/// </summary>
		private void OnShownEditor(object sender, EventArgs e)
		{
			if (gridView.FocusedColumn?.ColumnEdit is RepositoryItemButtonEdit botones)
			{
				// Removing before adding keeps a single subscription on the column's repository
				// item, however often its editor is shown.
				botones.ButtonPressed -= OnInplaceButtonPressed;
				botones.ButtonPressed += OnInplaceButtonPressed;
			}
			BeginEdit?.Invoke(this, new CntReportBeginEditEventArgs(FocusedRow, gridView.FocusedColumn as ICntReportColumn, ItemAt(FocusedRow, gridView.FocusedColumn as ICntReportColumn)));
		}

		/// <summary>
		/// The button's id is its position among the buttons of the column's editor.
		/// </summary>
		private void OnInplaceButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// -1 when the focused column has no button editor.
			int id = (gridView.FocusedColumn?.ColumnEdit as RepositoryItemButtonEdit)?.Buttons.IndexOf(e.Button) ?? -1;
			InplaceButtonDown?.Invoke(this, new CntReportInplaceButtonDownEventArgs(new CntReportInplaceButton(id, ItemAt(FocusedRow, gridView.FocusedColumn as ICntReportColumn), FocusedRow)));
		}

		/// <summary>
		/// Before the edited value is stored, ValueChanging may replace it or cancel the change.
		/// </summary>
		private void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			// Without handlers, the grid's own validation decides.
			if (ValueChanging == null)
				return;
			var args = new CntReportValueChangingEventArgs(FocusedRow, gridView.FocusedColumn as ICntReportColumn, ItemAt(FocusedRow, gridView.FocusedColumn as ICntReportColumn), new Valor(e.Value), false);
			ValueChanging(this, args);
			// The handler's NewValue replaces the edited value, and a null NewValue stores null;
			// Cancel marks the value invalid, so the grid rejects it.
			e.Value = args.NewValue?.ToObject();
			e.Valid = !args.Cancel;
		}

		/// <summary>
		/// A stored value goes into the record's item: a check box item takes it as Checked and
		/// raises ItemCheck, any other takes it as its Value and raises ValueChanged.
		/// </summary>
		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			ICntReportRow row = RowAt(e.RowHandle);
			ICntReportRecordItem item = ItemAt(row, e.Column as ICntReportColumn);
			if (item != null && item.HasCheckbox)
			{
				// Only a boxed true checks the item; null or any other value unchecks it.
				// ItemCheck replaces ValueChanged here.
				item.Checked = e.Value is true;
				ItemCheck?.Invoke(this, new CntReportItemCheckEventArgs(row, item));
				return;
			}
			if (item != null)
				item.Value = new Valor(e.Value);
			// Also raised for cells with no record item, with a null item.
			ValueChanged?.Invoke(this, new CntReportValueChangedEventArgs(row, e.Column as ICntReportColumn, item));
		}

		/// <summary>
		/// With OLE drag on, or dragging allowed by EnableDragDrop, dragging with the left button
		/// carries the selected records (or the focused one) in the drag format; OLEStartDrag comes
		/// before and OLECompleteDrag after, with the effect of the drop.
		/// </summary>
		private void OnGridMouseMove(object sender, MouseEventArgs e)
		{
			// A drag needs the left button, a focused row, and either OLEDragActivo or the
			// allow-drag flag.
			if (e.Button != MouseButtons.Left || FocusedRow == null || !(OLEDragActivo || (arrastre & XTPReportDragDrop.xtpReportAllowDrag) != 0))
				return;
			var arrastrados = new CntReportRecords(this);
			// Selected rows take precedence; the focused record goes alone only when nothing is
			// selected.
			arrastrados.AddRange(SelectedRows.Count > 0 ? SelectedRows.Select(r => r.Record) : new[] { FocusedRow.Record });
			var datos = new DataObject(formatoArrastre, arrastrados);
			Transferencia.DataDragDrop adapter = new Transferencia.DataDragDrop(datos, this, null, true);
			// Copy is offered first; OLEStartDrag handlers may change AllowedEffects before
			// DoDragDrop reads it.
			OLEStartDragEventArgs inicio = new OLEStartDragEventArgs(adapter, (int)DragDropEffects.Copy);
			OLEStartDrag?.Invoke(this, inicio);
			if (FindForm() is Form form)
				form.focusRestoreControl = this;
			DragDropEffects effect = DoDragDrop(datos, (DragDropEffects)inicio.AllowedEffects);
			// The effect that DoDragDrop returns is converted to its OLE constant.
			OLECompleteDrag?.Invoke(this, new OLECompleteDragEventArgs(adapter.ToOLEDropEffect(effect)));
		}

		private void OnGridDragOver(object sender, DragEventArgs e)
		{
			Transferencia.DataDragDrop adapter = new Transferencia.DataDragDrop(e.Data, this, null, true);
			OLEDropEffectConstants oleEffect = adapter.ToOLEDropEffect(e.AllowedEffect);
			Point point = gridControl.PointToClient(new Point(e.X, e.Y));
			// The allowed effect becomes the starting effect, which handlers may change through
			// the ref argument.
			OLEDragOverEventArgs args = new OLEDragOverEventArgs(adapter, ref oleEffect, (int)ModifierKeys, MouseButtons.Left, point.X, point.Y, 2);
			OLEDragOver?.Invoke(this, args);
			// The handler's choice is the drop's effect; any value other than scroll, copy or move
			// refuses the drop.
			switch (args.Effect)
			{
			case OLEDropEffectConstants.vbDropEffectScroll:
				e.Effect = DragDropEffects.Scroll;
				break;
			case OLEDropEffectConstants.vbDropEffectCopy:
				e.Effect = DragDropEffects.Copy;
				break;
			case OLEDropEffectConstants.vbDropEffectMove:
				e.Effect = DragDropEffects.Move;
				break;
			default:
				e.Effect = DragDropEffects.None;
				break;
			}
		}

		/// <summary>
		/// A drop raises OLEDragDrop; records in the drag format raise RecordsDropped with the record
		/// under the point (above it when dropped on its upper half); then DragDrop names the control
		/// the drag came from.
		/// </summary>
		private void OnGridDragDrop(object sender, DragEventArgs e)
		{
			Transferencia.DataDragDrop adapter = new Transferencia.DataDragDrop(e.Data, this, null, true);
			Point point = gridControl.PointToClient(new Point(e.X, e.Y));
			OLEDragDrop?.Invoke(this, new OLEDragDropEventArgs(adapter, adapter.ToOLEDropEffect(e.Effect), MouseButtons.Left, (int)ModifierKeys, point.X, point.Y));
			if (e.Data.GetData(formatoArrastre) is ICntReportRecords registros)
			{
				GridHitInfo hit = gridView.CalcHitInfo(point);
				// A point outside any cell gives empty bounds, so a drop there counts as below.
				Rectangle bounds = gridView.GetViewInfo().GetGridCellInfo(hit)?.Bounds ?? Rectangle.Empty;
				// The cell's vertical middle decides: top 40 and height 20 give a middle of 50, so
				// a drop at y 45 is above and one at y 55 is below. Off any row, the target record
				// is null.
				RecordsDropped?.Invoke(this, new RecordsDroppedEventArgs(RowAt(hit.RowHandle)?.Record, registros, point.Y < bounds.Top + bounds.Height / 2));
			}
			// The source comes from the form's focusRestoreControl; it is null when there is no
			// form or the control there is not an IControl.
			DragDrop?.Invoke(this, new DragDropEventArgs((FindForm() as Form)?.focusRestoreControl as DraviVex.IControl, point.X, point.Y));
		}
		#endregion

		#region Opciones
		public bool OcultarAgregar { get; set; }
		public bool OcultarMenu { get; set; }
		public bool MostrarRegistros { get; set; }
		public bool EditOnDoubleClick { get; set; }
		public bool DeshabilitarShowDblClik { get; set; }
		public bool HabilitarMarkup { get; set; }
		public bool EnableMarkup { get; set; }
		public bool FocusSubItems { get; set; }
		public bool OLEDragActivo { get; set; }
		/// <summary>
		/// MultipleSelection reads and writes this same grid option.
		/// </summary>
		public bool MultiSeleccion { get => gridView.OptionsSelection.MultiSelect; set => gridView.OptionsSelection.MultiSelect = value; }
		public bool MultipleSelection { get => MultiSeleccion; set => MultiSeleccion = value; }
		public bool AllowColumnRemove { get => gridView.OptionsCustomization.AllowQuickHideColumns; set => gridView.OptionsCustomization.AllowQuickHideColumns = value; }
		public bool AllowColumnReorder { get => gridView.OptionsCustomization.AllowColumnMoving; set => gridView.OptionsCustomization.AllowColumnMoving = value; }
		public bool AllowColumnSort { get => gridView.OptionsCustomization.AllowSort; set => gridView.OptionsCustomization.AllowSort = value; }
		public bool AllowGroup { get => gridView.OptionsCustomization.AllowGroup; set => gridView.OptionsCustomization.AllowGroup = value; }
		public bool AllowEdit { get => gridView.OptionsBehavior.Editable; set => gridView.OptionsBehavior.Editable = value; }
		public bool AutoColumnSizing { get => gridView.OptionsView.ColumnAutoWidth; set => gridView.OptionsView.ColumnAutoWidth = value; }

		public bool AllowColumnResize
		{
			get => allowColumnResize;
			set
			{
				allowColumnResize = value;
				// The flag is applied to each column present when it is set.
				foreach (ICntReportColumn column in columns)
					column.Resizable = value;
			}
		}

		public int ResizeV { get; set; }
		public int ResizeH { get; set; }
		public bool ResizeEnabled { get; set; }
		public bool ResizeRestanteV { get; set; }
		public bool ResizeRestanteH { get; set; }
		[Browsable(false), DefaultValue(false)]
		public bool Resized { get; set; }
		#endregion

		#region IControl e IControlFont
		/// <summary>
		/// The as cast gives null for a non-string Tag instead of throwing.
		/// </summary>
		string DraviVex.IControl.Tag { get => base.Tag as string; set => base.Tag = value; }
		void DraviVex.IControl.SetBounds(int x, int y, int width, int height) => SetBounds(x, y, width, height);
		System.Windows.Forms.Form DraviVex.IControl.FindForm() => FindForm();

		/// <summary>
		/// Each setter builds a new Font from the current name, size and style, changing just one
		/// of them.
		/// </summary>
		public string FontName { get => Font.Name; set => Font = new Font(value, Font.Size, Font.Style); }
		public decimal FontSize { get => (decimal)Font.Size; set => Font = new Font(Font.Name, (float)value, Font.Style); }
		public bool FontBold { get => Font.Bold; set => CambiaEstilo(FontStyle.Bold, value); }
		public bool FontItalic { get => Font.Italic; set => CambiaEstilo(FontStyle.Italic, value); }
		public bool FontUnderline { get => Font.Underline; set => CambiaEstilo(FontStyle.Underline, value); }
		public bool FontStrikethru { get => Font.Strikeout; set => CambiaEstilo(FontStyle.Strikeout, value); }

		/// <summary>
		/// ORs the style bit in or masks it out; Bold|Italic with Italic turned off becomes Bold.
		/// </summary>
		private void CambiaEstilo(FontStyle estilo, bool activo) => Font = new Font(Font, activo ? Font.Style | estilo : Font.Style & ~estilo);
		#endregion

		#region Eventos
		public event ICntReport.ItemClickEventHandler ItemClick;
		public new event EventHandler SelectionChanged;
		public event ICntReport.CntReportValueChaningEventHandler ValueChanging;
		public event ICntReport.CntReportValueChangedEventHandler ValueChanged;
		public event ICntReport.CntReportInplaceButtonDownEventHandler InplaceButtonDown;
		public event ICntReport.CntReportRowDblClickEventHandler RowDblClick;
		public event ICntReport.CntReportItemCheckEventHandler ItemCheck;
		public event ICntReport.CntReportBeginEditEventHandler BeginEdit;
		public event ICntReport.CntReportOLEDragOverEventHandler OLEDragOver;
		public event ICntReport.CntReportOLEDragDropEventHandler OLEDragDrop;
		public event ICntReport.CntReportOLEStartDragEventHandler OLEStartDrag;
		public event ICntReport.CntReportOLECompleteDragEventHandler OLECompleteDrag;
		/// <summary>
		/// Hides Control.DragDrop; the grid's own drop is handled in OnGridDragDrop, which raises
		/// this event.
		/// </summary>
		public new event ICntReport.CntReportDragDropEventHandler DragDrop;
		public event ICntReport.CntReportRecordsDroppedHandler RecordsDropped;
		#endregion
	}
}
