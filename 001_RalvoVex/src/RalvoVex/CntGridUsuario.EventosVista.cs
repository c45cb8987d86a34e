/*
 * Connects the grid control's and grid view's events to handlers of this user control and
 * implements a share of those handlers. They cover the row-indicator label, image drawing for
 * resource columns, substitute display text and editors for custom columns, sort bracketing,
 * reactions to filter and column moves, and editor key handling. The per-cell handlers return at
 * once unless pCustomDisplayText, pCustomRowCellEditor or pCustomDrawCell is set, and the three
 * Comprueba methods set those flags from each column's TipoVisualizacion. StartSorting and
 * EndSorting work as a pair through the pSorting and pSortingByIdDoc flags. Several handlers end
 * by calling ProcesaCambioFilaColumna with a synthetic focus change from row -1.
 */
#pragma warning disable 

#pragma warning restore 

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using DraviVex;
using TorvoDex;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using AhoraRecursos;
using LorlaRo;
using WelveRia;

namespace RalvoVex
{
    public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl, ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
    {
        /// <summary>
        /// Each subscription uses +=, so calling this a second time would attach every handler
        /// again and each event would then run its handler twice.
        /// </summary>
        private void AsignaEventos()
        {
            this.gridView.Click += new EventHandler(this.GridView_Click);
            this.gridView.KeyDown += new KeyEventHandler(this.ProcesaTeclaGrid);
            this.gridView.KeyPress += new KeyPressEventHandler(this.GridView_KeyPress);
            this.gridControl.ProcessGridKey += new KeyEventHandler(this.ProcesaNavegacionGrid);
            this.gridControl.EditorKeyDown += new KeyEventHandler(this.GridControl_EditorKeyDown);
            this.gridControl.EditorKeyPress += new KeyPressEventHandler(this.OnGridKeyPress);
            this.gridView.MouseDown += new MouseEventHandler(this.GridView_MouseDown);
            this.gridView.MouseUp += new MouseEventHandler(this.GridView_MouseUp);
            this.gridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
            this.gridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView_RowCellClick);
            this.gridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.GridView_ColumnWidthChanged);
            this.gridView.ColumnFilterChanged += new EventHandler(this.GridView_ColumnFilterChanged);
            this.gridView.ColumnPositionChanged += new EventHandler(this.GridView_ColumnPositionChanged);
            this.gridView.DataError += new EventHandler<DevExpress.XtraGrid.Views.Base.ColumnViewDataErrorEventArgs>(this.GridView_DataError);
            this.Enter += new EventHandler(this.Control_Enter);
            this.Leave += new EventHandler(this.Control_Leave);
            this.gridView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.GridView_BeforeLeaveRow);
            this.gridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.GridView_FocusedColumnChanged);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
            this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView_InitNewRow);
            this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView_ValidateRow);
            this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView_InvalidRowException);
            this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView_RowUpdated);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ProcesaMostrandoEditor);
            this.gridView.ShownEditor += new EventHandler(this.gridView_ShownEditor);
            this.gridView.HiddenEditor += new EventHandler(this.gridView_HiddenEditor);
            this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_ValidateEditor);
            this.gridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gridView_InvalidValueException);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            this.gridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.GridView_CustomSummaryCalculate);
            this.gridView.RowDeleting += new DevExpress.Data.RowDeletingEventHandler(this.GridView_RowDeleting);
            this.gridView.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.GridView_RowDeleted);
            this.gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridView_RowStyle);
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView_RowCellStyle);
            this.gridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.OnGridCustomDrawColumnHeader);
            this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.GridView_CustomDrawRowIndicator);
            this.gridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
            // This subscription is on the shared combo box repository item, not on the view.
            this.repositoryItemComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.Combo_QueryPopUp);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit);
            this.gridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEditForEditing);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridPopupMenuShowing);
            this.gridView.ShowCustomizationForm += new EventHandler(this.GridView_ShowCustomizationForm);
            this.gridControl.ToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipGetActiveObjectInfo);
            this.gridControl.DragEnter += new DragEventHandler(this.OnGridDragEnter);
            this.gridControl.DragDrop += new DragEventHandler(this.OnGridDragDrop);
            this.gridControl.DragOver += new DragEventHandler(this.OnGridDragOver);
            this.gridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridControl_MouseMove);
            this.gridView.StartSorting += new EventHandler(this.GridView_StartSorting);
            this.gridView.EndSorting += new EventHandler(this.GridView_EndSorting);
        }

        /// <summary>
        /// Fills in blank captions when the column chooser opens, so hidden columns with empty or
        /// whitespace-only captions are listed under their FieldName. Only the chooser's copies of
        /// the columns are changed, because the loop walks the customization form's own default
        /// view.
        /// </summary>
        private void GridView_ShowCustomizationForm(object x, System.EventArgs y)
        {
            foreach (GridColumn col in (this.gridView.CustomizationForm.GridControl.DefaultView as GridView).Columns)
            {
                if (col.Caption.Trim().Length == 0)
                {
                    col.Caption = col.FieldName;
                }
            }
        }


        /// <summary>
        /// Draws a bold red label over the top-left corner of the row indicator, but only while
        /// pMostrarEtiquetaConfiguracion is set. Which of two texts appears depends on
        /// pCn.Sesion.ScriptsActivo. Any exception is caught and passed to pCn.Tr.Trace, so a
        /// drawing failure never reaches the grid.
        /// </summary>
        private void GridView_CustomDrawRowIndicator(object x, RowIndicatorCustomDrawEventArgs y)
        {
            try
            {
                if (pMostrarEtiquetaConfiguracion)
                {
                    this.A(aou.atu.wj(),aou.atu.c());
                    string l = (pCn.Sesion.ScriptsActivo) ? aou.atu.aQ() : aou.atu.wK();

                    Font f = new Font(DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont, FontStyle.Bold);
                    // The default indicator is painted first, so the label lies on top of it.
                    // Setting Handled afterwards stops the grid from painting the indicator a
                    // second time over the label.
                    y.DefaultDraw();
                    Point p = new Point(1, 1);
                    y.Cache.DrawString(l, f, new SolidBrush(Color.Red), p);
                    y.Handled = true;
                }
            }
            catch (Exception ex)
            {
                pCn.Tr.Trace(TracerOrigen.TError, aou.atu.wk(), aou.atu.wj(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Paints images in place of values for data rows (RowHandle &gt;= 0, which leaves out
        /// group and new-item rows) of columns flagged EsAhoraRecurso. The value is read from
        /// this.Array by row handle and ColIndex, not from the cell's own value.
        /// </summary>
        private void GridView_CustomDrawCell(object x, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs y)
        {
            if (!pCustomDrawCell) return;

            this.A(aou.atu.wL(), aou.atu.c());

            E.CntGridUsuarioColumn col = y.Column as E.CntGridUsuarioColumn;

            if (col != null && y.RowHandle >= 0 && col.EsAhoraRecurso)
            {
                var arrayDB = this.Array;
                bool illustration = false;
                bool disposeImage = false;
                Image image = null;
                var valor = arrayDB[y.RowHandle, col.ColIndex];

                // Resolution order: a value holding either marker substring is stripped to an
                // integer and passed to Recursos.RecuperaImagen with 0 or 1 as its second
                // argument. Any other non-empty value is tried first as an SVG icon id through
                // pCn.DameIconoSvg and then as an SVG resource name.
                if (valor.ToString().Contains(aou.atu.wl()))
                {
                    image = Recursos.RecuperaImagen(Convert.ToInt32(valor.ToString().Replace(aou.atu.wM(), aou.atu.c())), 0);
                }
                else if (valor.ToString().Contains(aou.atu.wm()))
                {
                    image = Recursos.RecuperaImagen(Convert.ToInt32(valor.ToString().Replace(aou.atu.wN(), aou.atu.c())), 1);
                }
                else if (valor.ToString().Length > 0)
                {
                    var vSvgImage = pCn.DameIconoSvg((int)valor);
                    if (vSvgImage != null)
                    {
                        // Bitmaps rendered from SVG are created in this handler, so disposeImage
                        // marks them for disposal after drawing. The illustration flag makes them
                        // draw at the column's configured size.
                        image = WelveRia.ImageHelper.FromSvgImage(vSvgImage).ToBitmap();
                        illustration = true;
                        disposeImage = true;
                    }
                    else
                    {
                        vSvgImage = Recursos.RecuperaImagenSvg(valor.ToString().Replace(aou.atu.wn(), aou.atu.c(), StringComparison.CurrentCultureIgnoreCase));
                        if (vSvgImage != null)
                        {
                            image = WelveRia.ImageHelper.FromSvgImage(vSvgImage).ToBitmap();
                            illustration = true;
                            disposeImage = true;
                        }
                    }
                }

                // When nothing has been found yet, the image comes from pCn.DameImagen at 32 px.
                // Marker values are first reduced to their integer and drawn at natural size; any
                // other value is drawn scaled as an illustration.
                if (image == null && valor.ToString().Length > 0)
                {
                    illustration = true;
                    if (valor.ToString().Contains(aou.atu.wl()))
                    {
                        valor = (Valor)Convert.ToInt32(valor.ToString().Replace(aou.atu.wM(), aou.atu.c()));
                        illustration = false;
                    }
                    if (valor.ToString().Contains(aou.atu.wm()))
                    {
                        valor = (Valor)Convert.ToInt32(valor.ToString().Replace(aou.atu.wN(), aou.atu.c()));
                        illustration = false;
                    }
                    image = pCn.DameImagen((int)valor, WelveRia.EIcoSize.eIcoSize_32);
                }

                if (image != null)
                {

                    // Centres the image in the cell with integer division. For example, bounds
                    // X=100 and Width=60 with a 32-px image give x = 100 + (60-32)/2 = 114.
                    if (!illustration)
                    {
                        int x_2 = y.Bounds.X + (y.Bounds.Width - image.Width) / 2;
                        int y_2 = y.Bounds.Y + (y.Bounds.Height - image.Height) / 2;
                        y.Graphics.DrawImage(image, x_2, y_2, image.Width, image.Height);
                    }
                    else
                    {
                        // An EsAhoraRecursoTamanyo of 0 falls back to a 32×32 square.
                        int s = col.EsAhoraRecursoTamanyo;
                        if (s == 0) { s = 32; }
                        int x_2 = y.Bounds.X + (y.Bounds.Width - s) / 2;
                        int y_2 = y.Bounds.Y + (y.Bounds.Height - s) / 2;
                        y.Graphics.DrawImage(image, x_2, y_2, s, s);
                    }
                    // Handled is set only when an image was found. Otherwise the grid draws the
                    // cell normally and shows the raw value.
                    y.Handled = true;
                    if (disposeImage)
                    {
                        // Only the SVG-derived bitmaps created above are disposed here. Images
                        // from Recursos.RecuperaImagen and pCn.DameImagen are left as they are.
                        image.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// Ignored while pCreandoColumna is set. Otherwise it turns resizing back on for every
        /// visible column and raises GridAfterColMove.
        /// </summary>
        private void GridView_ColumnPositionChanged(object x, System.EventArgs y)
        {
            if (pCreandoColumna) return;

            this.A(aou.atu.wO(), aou.atu.c());

            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                if (this.gridView.Columns[i].Visible)
                {
                    if (!this.gridView.Columns[i].OptionsColumn.AllowSize)
                    {
                        this.gridView.Columns[i].OptionsColumn.AllowSize = true;
                    }
                }
            }

            // The sender is read as the moved column, and its AbsoluteIndex is passed on. A null
            // sender is reported as -1.
            int oldIndex = x == null ? -1 : (x as E.CntGridUsuarioColumn).AbsoluteIndex;
            this.GridAfterColMove?.Invoke(this, new GridAfterColMoveEventArgs(oldIndex));
        }

        /// <summary>
        /// After a filter change, when editing by object with a loaded collection, the drawn item
        /// is re-pointed to the item at the new focused row. Focus then goes back to the bookmarked
        /// row, or to the first row.
        /// </summary>
        private void GridView_ColumnFilterChanged(object x, System.EventArgs y)
        {
            this.A(aou.atu.wo(),aou.atu.c());
            if (this.EditarPorObjeto && pColeccion != null)
            {
                this.SetItemDibujando(this.DameItemPosicionado((Valor)this.gridView.FocusedRowHandle, this.AddNewMode, true));
            }

            // Example: with pBookmark 5 and focused row 2, focus moves to row 5. When the bookmark
            // is blank or negative, row 0 is focused only if no row is focused and at least one
            // row passes the filter.
            if (!pBookmark.IsBlank() && pBookmark > -1 && pBookmark != this.gridView.FocusedRowHandle)
            {
                this.gridView.FocusedRowHandle = (int)pBookmark;
            }
            else if (gridView.FocusedRowHandle < 0 && gridView.RowCount > 0)
            {
                gridView.FocusedRowHandle = 0;
            }

            // The synthetic change from -1 makes the row/column processing treat the resulting
            // focused row as newly entered.
            ProcesaCambioFilaColumna(new FocusedRowChangedEventArgs(-1, this.gridView.FocusedRowHandle), (FocusedColumnChangedEventArgs)null);
        }

        /// <summary>
        /// Data errors are traced with the exception message and marked handled, so the grid does
        /// not process them further.
        /// </summary>
        private void GridView_DataError(object x, DevExpress.XtraGrid.Views.Base.ColumnViewDataErrorEventArgs y)
        {
            this.A(aou.atu.wP(),aou.atu.wp() + y.DataException.Message);
            pCn.Tr.Trace(TracerOrigen.TError, aou.atu.wk(), aou.atu.wP(), 0, y.DataException.Message);
            y.Handled = true;
        }

        /// <summary>
        /// Closes the sort that StartSorting began. When pSortingByIdDoc is set, the last SortInfo
        /// entry is removed, which relies on the helper sort that StartSorting appended still being
        /// last.
        /// </summary>
        private void GridView_EndSorting(object x, System.EventArgs y)
        {
            String s = string.Empty;
            if (pSortingByIdDoc)
            {
                gridView.SortInfo.Remove(gridView.SortInfo.Last());
                pSortingByIdDoc = false;
            }
            this.A(aou.atu.wQ(), $"{aou.atu.wq()}{pCargandoDatos.ToString()}{aou.atu.wR()}{s}");
            // During data loading this returns early and leaves pSorting and
            // KeepFocusedRowOnUpdate as they are.
            if (pCargandoDatos) return;
            // Collapses the selection to the focused row, then re-runs row processing from -1
            // because sorting may have moved the focused row.
            this.gridView.ClearSelection();
            this.gridView.SelectRow(this.gridView.FocusedRowHandle);
            this.gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            pSorting = false;
            ProcesaCambioFilaColumna(new FocusedRowChangedEventArgs(-1, this.gridView.FocusedRowHandle), (FocusedColumnChangedEventArgs)null);
        }

        /// <summary>
        /// Does nothing while pCargandoDatos is set. Otherwise it sets pSorting and appends an
        /// ascending sort on the column whose FieldName equals pCn.Sesion.ParametrosOrdenacion,
        /// unless that column is already sorted.
        /// </summary>
        private void GridView_StartSorting(object x, System.EventArgs y)
        {
            this.A(aou.atu.wr(),$"{aou.atu.wq()}{pCargandoDatos}");
            if (pCargandoDatos)
                return;
            this.pSorting = true;
            pSortingByIdDoc = false;

            var columna = gridView.Columns.Where(col => col.FieldName == pCn.Sesion.ParametrosOrdenacion).FirstOrDefault();
            if (columna != null && !gridView.SortedColumns.Contains(columna))
            {
                // SortInfo.Add places this entry after the user's sort columns, so it orders only
                // rows that are equal on those columns. pSortingByIdDoc tells EndSorting to remove
                // it.
                gridView.SortInfo.Add(new DevExpress.XtraGrid.Columns.GridColumnSortInfo(columna, DevExpress.Data.ColumnSortOrder.Ascending));
                pSortingByIdDoc = true;
            }

            // LockHideException on the grid's editor helper is called only while
            // AllowHideException reports true.
            if (((DevExpress.XtraGrid.Helpers.IViewController)gridView.GridControl).EditorHelper.AllowHideException)
                ((DevExpress.XtraGrid.Helpers.IViewController)gridView.GridControl).EditorHelper.LockHideException();

            // Keeps focus on the same data row while the view reorders. EndSorting resets this
            // flag to false.
            this.gridView.OptionsBehavior.KeepFocusedRowOnUpdate = true;
        }

        /// <summary>
        /// Sets pCustomDisplayText when at least one column is of General or Personalizado display
        /// type. It must run again whenever column types change, or
        /// GridView_CustomColumnDisplayText keeps acting on a stale flag.
        /// </summary>
        internal void CompruebaCustomDisplayText()
        {
            var cntdefault = gridView.Columns.Where(col => (col as E.CntGridUsuarioColumn).TipoVisualizacion == ETipoVisualizacionCampo.eTipoVisualizacionGeneral).Count();
            var cntcustom = gridView.Columns.Where(col => (col as E.CntGridUsuarioColumn).TipoVisualizacion == ETipoVisualizacionCampo.eTipoVisualizacionPersonalizado).Count();
            this.pCustomDisplayText = (cntcustom + cntdefault) > 0;
        }

        /// <summary>
        /// Custom editors are enabled only by Personalizado columns; General columns do not count
        /// here.
        /// </summary>
        internal void CompruebaCustomRowCellEditor()
        {
            var cntcustom = gridView.Columns.Where(col => (col as E.CntGridUsuarioColumn).TipoVisualizacion == ETipoVisualizacionCampo.eTipoVisualizacionPersonalizado).Count();
            this.pCustomRowCellEditor = cntcustom > 0;
        }

        /// <summary>
        /// Uses the same Personalizado-only test as CompruebaCustomRowCellEditor, but gates
        /// GridView_CustomDrawCell.
        /// </summary>
        internal void CompruebaCustomDrawCell()
        {
            var cntcustom = gridView.Columns.Where(col => (col as E.CntGridUsuarioColumn).TipoVisualizacion == ETipoVisualizacionCampo.eTipoVisualizacionPersonalizado).Count();
            this.pCustomDrawCell = cntcustom > 0;
        }


        /// <summary>
        /// For EsResId columns, swaps in a second image combo whenever the cell value is missing
        /// from the column's main image combo. Both combos are found by a name prefix plus the
        /// column's Nombre. Nothing happens when the main combo is absent or the cell is null,
        /// DBNull or empty text.
        /// </summary>
        private void GridView_CustomRowCellEdit(object x, CustomRowCellEditEventArgs rowCellStyleEventArgs)
        {
            if (!pCustomRowCellEditor)
                return;

            try
            {
                ICampoGrid ico = rowCellStyleEventArgs.Column as ICampoGrid;
                if (ico.EsResId)
                {
                    var repositoryItemImageComboBox = this.gridControl.RepositoryItems[aou.atu.wS() + ico.Nombre] as RepositoryItemImageComboBox;
                    if (repositoryItemImageComboBox == null)
                        return;

                    if (rowCellStyleEventArgs.CellValue == null || rowCellStyleEventArgs.CellValue.Equals((System.DBNull.Value)) || string.IsNullOrEmpty(rowCellStyleEventArgs.CellValue.ToString()))
                        return;

                    // Uses object.Equals, so matching depends on type as well as value; a boxed
                    // int 7 does not match a boxed long 7.
                    var item = repositoryItemImageComboBox.Items.Where(ic => Equals(ic.Value, rowCellStyleEventArgs.CellValue)).FirstOrDefault();
                    if (item == null)
                    {
                        var repositoryItemImageComboBoxForNew = this.gridControl.RepositoryItems[aou.atu.ws() + ico.Nombre] as RepositoryItemImageComboBox;
                        item = repositoryItemImageComboBoxForNew.Items.Where(ic => Equals(ic.Value, rowCellStyleEventArgs.CellValue)).FirstOrDefault();
                        if ( item == null )
                        {
                            // When the value is missing from both combos, an item is added whose
                            // caption is the value's text. For example, value 7 adds item "7". The
                            // item stays in the second combo, so later cells with 7 reuse it.
                            item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(rowCellStyleEventArgs.CellValue.ToString(), rowCellStyleEventArgs.CellValue);
                            repositoryItemImageComboBoxForNew.Items.Add(item);
                        }
                        rowCellStyleEventArgs.RepositoryItem = repositoryItemImageComboBoxForNew;
                    }
                }
            }
            catch (Exception ex)
            {
                pCn.Tr.Trace(TracerOrigen.TError, aou.atu.wk(), aou.atu.wT(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Replaces display text only for columns with FormatoDuracion or Formato set, and only
        /// while pCustomDisplayText is on. Exceptions are traced, and the grid's default text stays
        /// in place.
        /// </summary>
        private void GridView_CustomColumnDisplayText(object x, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs customColumnDisplayTextEventArgs)
        {
            if (!pCustomDisplayText)
            {
                return;
            }
            try
            {
                ICampoGrid ico = customColumnDisplayTextEventArgs.Column as ICampoGrid;
                if (string.IsNullOrEmpty(ico.FormatoDuracion) && string.IsNullOrEmpty(ico.Formato))
                {
                    return;
                }

                this.A(aou.atu.wt(),aou.atu.c());
                String formato = ico.FormatoDuracion;
                decimal valor;
                if (!string.IsNullOrEmpty(formato))
                {
                    // A duration format that starts with the marker, compared after trimming and
                    // lower-casing, is treated as an expression. Its fields are replaced using the
                    // current pBookmark, and it is evaluated through pCn.DameValorCampo to get the
                    // real format.
                    if (formato.Trim().ToLower().StartsWith(aou.atu.QJ()))
                    {
                        var campos = this.pCn.Obj.ReemplazaCamposSql (formato, this, this.pBookmark);
                        formato = (string)pCn.DameValorCampo(campos, (string)null);
                    }
                    // A null or DBNull value counts as a duration of 0.
                    valor = ((customColumnDisplayTextEventArgs.Value == null || customColumnDisplayTextEventArgs.Value.Equals(DBNull.Value)) ? 0 : Convert.ToDecimal(customColumnDisplayTextEventArgs.Value));
                    // The alignment is set on the column's shared AppearanceCell, so every cell in
                    // the column becomes left-aligned, not only this one.
                    customColumnDisplayTextEventArgs.Column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    customColumnDisplayTextEventArgs.DisplayText = LorlaRo.CUtil.DuracionTexto(valor, formato);
                    this.A(aou.atu.wt(),$"{aou.atu.wU()}{customColumnDisplayTextEventArgs.Column.Name}{aou.atu.wu()}{formato}{aou.atu.wV()}{customColumnDisplayTextEventArgs.DisplayText}");
                    return;
                }
                // FormatoDuracion takes precedence and returns above. CampoHora columns show empty
                // values as the text from aou.atu.c() and other values as a date formatted with
                // ico.Formato. A column with only Formato that is not CampoHora keeps its default
                // text.
                if (ico.CampoHora)
                {
                    if (customColumnDisplayTextEventArgs.Value == null || customColumnDisplayTextEventArgs.Value.Equals(DBNull.Value))
                    {
                        customColumnDisplayTextEventArgs.DisplayText = aou.atu.c();
                    }
                    else
                    {
                        var dt = new Valor(customColumnDisplayTextEventArgs.Value).ToDateTime();
                        customColumnDisplayTextEventArgs.DisplayText = dt.ToString(ico.Formato);
                    }
                    this.A(aou.atu.wt(), $"{aou.atu.wU()}{customColumnDisplayTextEventArgs.Column.Name}{aou.atu.wv()}{customColumnDisplayTextEventArgs.Value}{aou.atu.wV()}{customColumnDisplayTextEventArgs.DisplayText}");
                }
            }
            catch (Exception ex)
            {
                pCn.Tr.Trace(TracerOrigen.TError, aou.atu.wk(), aou.atu.wt(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Handles keys pressed inside an open cell editor. Decimal, F2 on an A.K editor, and
        /// Alt+Down return before GridKeyDownEvent is raised. F3 marks the key handled but does not
        /// return, so later checks still run and the event is still raised.
        /// </summary>
        private void GridControl_EditorKeyDown(object x, KeyEventArgs gridKeyDownEventArgs)
        {
            this.A(aou.atu.wW(), $"{aou.atu.ww()}{gridKeyDownEventArgs.KeyCode}{aou.atu.wX()}{gridKeyDownEventArgs.Control}");
            if (gridKeyDownEventArgs.KeyData == Keys.F3 && gridView.FocusedColumn != null)
            {
                ICampoGrid ico = gridView.FocusedColumn as ICampoGrid;
                // F3 passes the focused column's Nombre to MuestraAsistente.
                MuestraAsistente(ico.Nombre);
                gridKeyDownEventArgs.Handled = true;
            }

            if (gridKeyDownEventArgs.KeyData == Keys.Decimal && gridView.FocusedColumn != null)
            {
                gridKeyDownEventArgs.Handled = true;
                gridKeyDownEventArgs.SuppressKeyPress = true;
                // KeyData equals Keys.Decimal only for the numeric-keypad key with no modifiers.
                // That key is suppressed and the current culture's separator is typed instead, so
                // a comma culture gets "," from the keypad.
                SendKeys.Send(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                return;
            }

            if (gridKeyDownEventArgs.KeyData == Keys.F2 && this.gridView.ActiveEditor is A.K)
            {
                A.K editor = (A.K)gridView.ActiveEditor;
                // ShowPopup is called only when IsPopupOpen is false, so pressing F2 again does
                // not reopen an open popup.
                if (editor.IsPopupOpen == false)
                {
                    editor.ShowPopup();
                }
                gridKeyDownEventArgs.Handled = true;
                gridKeyDownEventArgs.SuppressKeyPress = true;
                return;
            }

            // Alt+Down is swallowed and never reaches the editor or GridKeyDownEvent.
            if (gridKeyDownEventArgs.KeyData == (Keys.Alt | Keys.Down))
            {
                gridKeyDownEventArgs.Handled = true;
                gridKeyDownEventArgs.SuppressKeyPress = true;
                return;
            }

            this.GridKeyDownEvent?.Invoke(this, gridKeyDownEventArgs);

        }

        /// <summary>
        /// While the left button is held over a cell of a data row, each mouse move stores the hit
        /// in pGridHitInfo and raises GridDragCell with the current Bookmark and the column's
        /// AbsoluteIndex. It is raised on every such move, not once per drag. The hit test runs on
        /// the sender grid's FocusedView.
        /// </summary>
        private void GridControl_MouseMove(object x, System.Windows.Forms.MouseEventArgs y)
        {
            GridHitInfo hitInfo = ((x as GridControl).FocusedView as GridView).CalcHitInfo(new Point(y.X, y.Y));
            if (y.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.Column != null)
            {
                pGridHitInfo = hitInfo;
                GridDragCellEventArgs pe = new GridDragCellEventArgs(this.Bookmark, hitInfo.Column.AbsoluteIndex);
                this.GridDragCell?.Invoke(x, pe);
            }
        }
    }
}
