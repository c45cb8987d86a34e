/*
 * Handles keyboard input for the user grid control. One handler copies the focused cell, toggles
 * check cells with Space, moves Enter through tab-stop columns while saving rows, and serves F5,
 * F3 and Delete. A second handler moves between cells with the arrows and Tab when no open editor
 * needs the key, and routes Ctrl+V into the focused cell. Every row change goes through
 * CloseEditor and then UpdateCurrentRow, and focus is moved only when that save succeeds.
 * pReposicionando is raised around these saves and pProcesandoCambioFoco around vertical moves,
 * while the editor-showing handler decides whether a cell may enter edit mode at all.
 */
using DraviVex;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Data;
using System.ComponentModel;
using TorvoDex;

namespace RalvoVex
{
    /// <summary>
    /// Implementación del control de edición de tablas
    /// </summary>
    public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl, ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
    {
        #region ProcesadoresEventos

        /// <summary>
        /// Ctrl+C is checked first and so works even on a disabled control, after which a disabled
        /// control swallows every key. Enter is handled completely in its own branch and returns
        /// early, while every other key falls through to the F5, F3 and Delete switch and then to
        /// GridKeyDownEvent at the end. Any exception is caught and only traced as an error, so a
        /// failing key press never escapes the handler.
        /// </summary>
        void ProcesaTeclaGrid(object sender, KeyEventArgs e)
        {
            try
            {
                // Writes the pressed key combination to the debug trace; Traza does nothing unless
                // LogActivo is on.
                Traza(aou.atu.ZI(), aou.atu.Zi() + e.KeyData); // poner un punto de rastreo con lo que se pulsa

                if (e.Control && e.KeyCode == Keys.C)
                {
                    // Copies only when the focused cell holds a non-null value whose text is not
                    // empty; otherwise Ctrl+C is not marked handled here.
                    if (gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.FocusedColumn) != null && gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.FocusedColumn).ToString() != string.Empty)
                    {
                        // The display text is copied, meaning the formatted text shown in the cell
                        // rather than the raw value tested above.
                        string vCopyText = gridView.GetRowCellDisplayText(gridView.FocusedRowHandle, gridView.FocusedColumn);

                        try
                        {
                            // Clipboard access can throw, for example when another process holds
                            // the clipboard; the failure is traced instead of aborting the
                            // handler.
                            Clipboard.SetText(vCopyText);
                        }
                        catch (Exception exClipboardError)
                        {
                            pTr.Trace(TracerOrigen.TError, aou.atu.wk(), aou.atu.ZJ(), 0, aou.atu.Zj() + exClipboardError.Message);
                        }
                        finally
                        {
                            // Marked handled in finally, so the key is consumed whether or not the
                            // copy succeeded.
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                    }
                }

                // From here on a disabled control consumes the key and does nothing, so
                // navigation, the F keys and GridKeyDownEvent are all skipped.
                if (!this.Enabled)
                {
                    e.Handled = true;
                    return;
                }
                // Space on a check-edit column toggles the box directly, but only when Editar
                // allows editing.
                if (e.KeyCode == Keys.Space && this.gridView.FocusedColumn.ColumnEdit is RepositoryItemCheckEdit && this.Editar)
                {
                    this.gridView.ShowEditor();
                    CheckEdit checkEdit = gridView.ActiveEditor as CheckEdit;
                    // The bound DataTable is read before and after the toggle; if the control ends
                    // up bound to a different instance, the pending edit of the current row is
                    // cancelled.
                    var antes = gridControl.DataSource as DataTable;
                    checkEdit.Toggle();
                    var despues = gridControl.DataSource as DataTable;                    
                    gridView.CloseEditor();
                    if (antes != null && despues != null)
                    {
                        if (antes != despues)
                        {
                            gridView.CancelUpdateCurrentRow();
                        }
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Traces whether the view is still editing and whether the focused row is
                    // marked modified after the toggle.
                    Traza(aou.atu.ZI(), aou.atu.yI() + this.gridView.IsEditing + aou.atu.yi() + gridView.FocusedRowModified);
                }
                if (e.KeyCode == Keys.Enter)
                {
                    #region NAVEGACIÓN ENTRE CELDAS (en edición)
                        
                    // Subscribers see Enter before focus moves; this branch returns early, so the
                    // event is not raised a second time at the end of the handler.
                    if (GridKeyDownEvent != null)
                        GridKeyDownEvent(this, e);

                    // Enter on any column but the last visible one looks to the right for the next
                    // column that is a tab stop.
                    if (gridView.FocusedColumn.VisibleIndex < gridView.VisibleColumns.Count - 1)
                    {
                        GridColumn columnNext = gridView.VisibleColumns[gridView.FocusedColumn.VisibleIndex + 1];
                        // Skips to the right over columns whose TabStop option is off.
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex + 1]; // salta a la que siguen
                        }
                        if (columnNext != null)
                        {
                            gridView.FocusedColumn = columnNext;
                        }
                        else
                        {
                            // With no tab stop to the right, Enter wraps to the first tab-stop
                            // column, which means leaving the current row.
                            columnNext = gridView.VisibleColumns[0]; // salta a la primera la actual no es tabstop
                            while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                            {
                                columnNext = gridView.VisibleColumns[columnNext.VisibleIndex + 1];
                            }

                            if (columnNext != null)
                            {
                                // check para guardar línea
                                if (gridView.IsNewItemRow(gridView.FocusedRowHandle))
                                {
                                    // On the new-item row the row is saved first. Its handle is
                                    // kept so that, after a successful save, focus returns to that
                                    // same special handle at the first tab-stop column, leaving
                                    // the user on the new-item row to enter the next record.
                                    int vRowHandle = gridView.FocusedRowHandle;
                                    // pReposicionando marks that focus is being moved by code
                                    // during the save; it is cleared on the success path and again
                                    // after it, so a failed save never leaves it set.
                                    pReposicionando = true;
                                    // CloseEditor posts the editor's value into the row before
                                    // UpdateCurrentRow validates and commits it; without this step
                                    // the last typed value would not be part of the save.
                                    gridView.CloseEditor();
                                    //Y Updatamos la fila antes de saltar a la siguiente
                                    if (gridView.UpdateCurrentRow())
                                    {
                                        gridView.FocusedColumn = columnNext;
                                        pReposicionando = false;
                                        // pCurrentCol stores the absolute index of the target
                                        // column, which stays the same when columns are hidden or
                                        // reordered, unlike VisibleIndex.
                                        pCurrentCol = columnNext.AbsoluteIndex;                                        
                                        gridView.FocusedRowHandle = vRowHandle;
                                        // Selection is reduced to the single target cell.
                                        gridView.ClearSelection();
                                        gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                                    }

                                    //Si hay error...
                                    pReposicionando = false;
                                }
                                else
                                {
                                    // An existing row moves to the first tab-stop column of the
                                    // next row with no explicit save, and HideEditor keeps the new
                                    // cell out of edit mode.
                                    gridView.FocusedColumn = columnNext;
                                    gridView.MoveNext();
                                    gridView.HideEditor();
                                }
                            }
                        }
                    }
                    else if (gridView.FocusedColumn.VisibleIndex == gridView.VisibleColumns.Count - 1)
                    {
                        // Enter on the last visible column always wraps to the first tab-stop
                        // column; the three cases below differ only in how the current row is
                        // saved.
                        GridColumn columnNext = gridView.VisibleColumns[0];
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex + 1];
                        }
                        if (columnNext != null)
                        {
                            // The new-item row is saved and refocused the same way as in the
                            // branch above.
                            if (gridView.IsNewItemRow(gridView.FocusedRowHandle))
                            {
                                int vRowHandle = gridView.FocusedRowHandle;
                                pReposicionando = true;
                                gridView.CloseEditor();
                                //Y Updatemos la fila antes de saltar a la siguiente
                                if (gridView.UpdateCurrentRow())
                                {
                                    gridView.FocusedColumn = columnNext;
                                    pReposicionando = false;
                                    pCurrentCol = columnNext.AbsoluteIndex;
                                    gridView.FocusedRowHandle = vRowHandle;
                                    gridView.ClearSelection();
                                    gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                                }
                                
                                pReposicionando = false;
                            }
                            else if (gridView.FocusedRowModified)
                            {
                                // si no es la linea en el focus y se ha modificado, guarda la linea al saltar a la primera celda
                                // PARA LOS QUE ACTUALIZAN ANTES DE SALIR DE LINEA
                                int vRowHandle = gridView.FocusedRowHandle + 1;
                                // A modified existing row is saved explicitly, and focus goes to
                                // the following handle. For example, with DataRowCount 5 and focus
                                // on handle 4, the target 5 lies past the last data row, so the
                                // new-item row is targeted instead.
                                if (vRowHandle == this.gridView.DataRowCount) // llegó hasta el final y tras ese final está la linea nueva
                                {
                                    vRowHandle = GridControl.NewItemRowHandle;
                                }

                                // Same save sequence: post the editor value, commit the row, and
                                // move focus only if the commit succeeds.
                                pReposicionando = true;
                                gridView.CloseEditor();
                                //Y Updatamos la fila antes de saltar a la siguiente
                                if (gridView.UpdateCurrentRow())
                                {
                                    gridView.FocusedColumn = columnNext;
                                    pReposicionando = false;
                                    pCurrentCol = columnNext.AbsoluteIndex;
                                    gridView.FocusedRowHandle = vRowHandle;
                                    gridView.ClearSelection();
                                    gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                                }
                                pReposicionando = false;
                            }
                            else
                            {
                                // An unmodified existing row simply moves to the next row at the
                                // first tab-stop column.
                                gridView.FocusedColumn = columnNext;
                                gridView.MoveNext();
                                gridView.HideEditor();
                            }                           
                        }
                    }

                    // Enter is always consumed, even when no tab-stop column is found and focus
                    // does not move.
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    return;
                    #endregion
                }
                
                switch (e.KeyData)
                {
                    case Keys.F5:
                        // F5 keeps the top visible row in pFirstRow before the layout is restored
                        // and the data is reloaded.
                        pFirstRow = gridView.TopRowIndex;
                        restaurarLayoutGridView(true);
                        gridLoad(true, false);
                        e.Handled = true;
                        break;

                    case Keys.F3:
                        // F3 opens the assistant for the current field only when a column is
                        // focused; otherwise the key stays unhandled.
                        if (gridView.FocusedColumn != null && Enabled)
                        {
                            MuestraAsistente(CampoActual);
                            e.Handled = true;
                        }
                        break;

                    case Keys.Delete:
                        // Delete runs the pMenu item stored under a fixed key, so it obeys the
                        // same visibility and enabled state as that menu item; the menu is built
                        // on demand when the entry is missing.
                        if (Enabled && Eliminar)
                        {
                            // en eliminar procesar
                            if (pMenu[aou.atu.XB()] == null)
                            {
                                preparaMenuGrid();
                            }

                            if (pMenu[aou.atu.XB()] != null && pMenu[aou.atu.XB()].Visible &&
                                pMenu[aou.atu.XB()].Enabled)
                            {
                                PerformItemClick(pMenu[aou.atu.XB()]);
                            }
                        }

                        break;
                }

                // Every key not taken by the Enter branch reaches subscribers here, whether or not
                // it was handled above.
                if (GridKeyDownEvent != null)
                    GridKeyDownEvent(this, e);
            }
            catch (Exception ex)
            {
                // The error is only traced, and the key event keeps whatever Handled state it had
                // before the failure.
                pTr.Trace(TracerOrigen.TError, aou.atu.wk(), aou.atu.ZJ(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Moves between cells when no open editor needs the key. Vertical moves save the row and
        /// then step, and horizontal moves that wrap to another row save the row and call
        /// ProcesaCambioFilaColumna themselves. Ctrl+V is checked after the navigation keys.
        /// </summary>
        void ProcesaNavegacionGrid(object sender, KeyEventArgs e)
        {
            // When an editor is open and needs this key (for example an arrow moving the caret
            // inside text), the handler returns at once and leaves the key to the editor.
            bool vbUsaTecla = this.gridView.IsEditing && this.gridView.ActiveEditor.IsNeededKey(e);
            Traza(aou.atu.ZK(), aou.atu.Zi() + e.KeyData + aou.atu.Zk() + vbUsaTecla);

            #region NAVEGACIÓN ENTRE CELDAS (sin edición)

            // Si no hay editor usamos las teclas para seleccionar la celda que toca
            if (vbUsaTecla) // Si hay editor activo devolvemos el control a la celda
            {
                return;
            }

            int vPreviousRowHandle, vActualRow;
            // The focused handle before any move; it is used to restore focus after a save and to
            // build the row-changed arguments.
            vPreviousRowHandle = gridView.FocusedRowHandle;
            vActualRow = gridView.FocusedRowHandle;

            if (e.KeyData == Keys.Down)
            {
                // pProcesandoCambioFoco is set for the duration of the vertical move, and
                // pCambiaFilaYColumna is reset by every navigation key.
                pProcesandoCambioFoco = true;
                pCambiaFilaYColumna = false;
                // The scroll position is saved and, together with the focused row, restored after
                // the save, so MoveNext starts from the same place the user saw.
                int vTopRowIndex = gridView.TopRowIndex;
                gridView.CloseEditor();
                if (gridView.UpdateCurrentRow())
                {
                    gridView.FocusedRowHandle = vPreviousRowHandle;
                    gridView.TopRowIndex = vTopRowIndex;
                    gridView.MoveNext();
                }
                else
                {
                    // When the save fails, row 0 may still move down if its DataRow is Unchanged:
                    // pending edits are cancelled and focus steps down as if the save had worked.
                    // Any other failed save leaves focus where it was.
                    DataRowView vRow = gridView.GetRow(gridView.FocusedRowHandle) as DataRowView;
                    if (gridView.FocusedRowHandle == 0 && vRow != null && vRow.Row.RowState == DataRowState.Unchanged)
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        gridView.CancelUpdateCurrentRow();
                        gridView.FocusedRowHandle = vPreviousRowHandle;
                        gridView.TopRowIndex = vTopRowIndex;
                        gridView.MoveNext();
                    }
                }
                // Down is always consumed, so the grid never performs its own row move on top of
                // this one.
                e.Handled = true;
                pProcesandoCambioFoco = false;
            }

            // Up works like Down but has no fallback, so a failed save keeps focus on the current
            // row.
            if (e.KeyData == Keys.Up)
            {
                pProcesandoCambioFoco = true;
                pCambiaFilaYColumna = false;
                int vTopRowIndex = gridView.TopRowIndex;
                gridView.CloseEditor();
                if (gridView.UpdateCurrentRow())
                {
                    gridView.FocusedRowHandle = vPreviousRowHandle;
                    gridView.TopRowIndex = vTopRowIndex;
                    gridView.MovePrev();
                }
                e.Handled = true;
                pProcesandoCambioFoco = false;
            }

            // Left and Shift+Tab move one column back; only Shift+Tab skips columns whose TabStop
            // is off, while Left can stop on any visible column.
            if (e.KeyData == Keys.Left || e.KeyData == (Keys.Shift | Keys.Tab))
            {
                if (gridView.FocusedColumn == null)
                {
                    return;
                }

                pCambiaFilaYColumna = false;

                // The absolute index of the starting column, stored in pLastCol when the move
                // wraps to the previous row.
                int vPreviousCol = gridView.FocusedColumn.AbsoluteIndex;
                if (gridView.FocusedColumn.VisibleIndex > 0)
                {
                    GridColumn columnNext = gridView.VisibleColumns[gridView.FocusedColumn.VisibleIndex - 1];
                    if (e.KeyData == (Keys.Shift | Keys.Tab))
                    {
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex - 1]; // salta a la que siguen
                        }
                    }
                    if (columnNext != null)
                    {
                        gridView.FocusedColumn = columnNext;
                        gridView.ClearSelection();
                        gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                    }
                    e.Handled = true;

                }
                else if (gridView.FocusedColumn.VisibleIndex == 0 && gridView.FocusedRowHandle > 0)
                {
                    // On the first column of a data row with handle above 0, the move wraps to the
                    // last column, or to the last tab stop for Shift+Tab, of the previous row. The
                    // current row is saved first, and on success the old position goes into
                    // pLastCol and pLastRow and ProcesaCambioFilaColumna receives the old and new
                    // handles.
                    GridColumn columnNext = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1];
                    if (e.KeyData == (Keys.Shift | Keys.Tab))
                    {
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex - 1]; // salta a la que siguen
                        }
                    }

                    if (columnNext != null)
                    {                        
                        pReposicionando = true;
                        gridView.CloseEditor();

                        //Y Updatamos la fila antes de saltar a la siguiente
                        if (gridView.UpdateCurrentRow())
                        {   
                            gridView.FocusedColumn = columnNext;
                            gridView.MovePrev(); // incluido cancel update current
                            gridView.ClearSelection();
                            gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                            pReposicionando = false;
                            pLastCol = vPreviousCol;
                            pLastRow = vPreviousRowHandle;                        
                            FocusedRowChangedEventArgs earg = new FocusedRowChangedEventArgs(vPreviousRowHandle, gridView.FocusedRowHandle);
                            ProcesaCambioFilaColumna(earg, null);
                        }
                    }
                    e.Handled = true;

                }
                else if (gridView.FocusedColumn.VisibleIndex == 0 && gridView.FocusedRowHandle == GridControl.NewItemRowHandle)
                {
                    // On the new-item row there is no explicit save: the column moves to the end,
                    // and MovePrev runs only while pErrorGuardandoCambios is false.
                    GridColumn columnNext = gridView.VisibleColumns[gridView.VisibleColumns.Count - 1];
                    if (e.KeyData == (Keys.Shift | Keys.Tab))
                    {
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex - 1]; // salta a la que siguen
                        }
                    }
                    if (columnNext != null)
                    {                        
                        gridView.FocusedColumn = columnNext;
                        if (!pErrorGuardandoCambios)
                        {
                            gridView.MovePrev(); // incluido cancel update current
                            gridView.ClearSelection();
                            gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                        }
                    }
                    e.Handled = true;
                }
            }
            // Right and Tab move one column forward; only Tab skips columns whose TabStop is off.
            if (e.KeyData == Keys.Right || e.KeyData == Keys.Tab)
            {
                if (gridView.FocusedColumn == null)
                {
                    return;
                }

                pCambiaFilaYColumna = false;

                if (gridView.FocusedColumn.VisibleIndex < gridView.VisibleColumns.Count - 1)
                {
                    GridColumn columnNext = gridView.VisibleColumns[gridView.FocusedColumn.VisibleIndex + 1];
                    if (e.KeyData == Keys.Tab)
                    {
                        // Tab first focuses the adjacent column and then searches further for a
                        // tab stop.
                        gridView.FocusedColumn = columnNext;
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex + 1]; // salta a la que siguen
                        }
                    }
                    if (columnNext != null)
                    {
                        gridView.FocusedColumn = columnNext;
                        gridView.ClearSelection();
                        gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                    } else if (gridView.VisibleColumns.Count > 0) {

                        // When no column is found to the right, the move wraps to the first
                        // tab-stop column of the next row, saving the row first just as at the end
                        // of a row.
                        columnNext = gridView.VisibleColumns[0];
                        if (e.KeyData == Keys.Tab)
                        {
                            while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                            {
                                columnNext = gridView.VisibleColumns[columnNext.VisibleIndex + 1]; // salta a la siguiente
                            }
                        }
                        // primera columna
                        if (columnNext != null)
                        {
                            // Same save sequence; focus and selection change only if
                            // UpdateCurrentRow succeeds.
                            pReposicionando = true;
                            gridView.CloseEditor();

                            //Y Updatamos la fila antes de saltar a la siguiente
                            if (gridView.UpdateCurrentRow())
                            {
                                gridView.FocusedColumn = columnNext;
                                gridView.MoveNext(); // incluido cancel update current
                                gridView.ClearSelection();
                                gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                                pReposicionando = false;

                                // After a successful wrap, ProcesaCambioFilaColumna receives the
                                // original row handle and the new one.
                                FocusedRowChangedEventArgs earg = new FocusedRowChangedEventArgs(vPreviousRowHandle, gridView.FocusedRowHandle);
                                ProcesaCambioFilaColumna(earg, null);

                            }

                            pReposicionando = false;
                        }
                    }                       
                    e.Handled = true;
                }
                else if (gridView.FocusedColumn.VisibleIndex == gridView.VisibleColumns.Count - 1)
                {                    
                    // From the last visible column, Right or Tab wraps to the first column of the
                    // next row after saving. A failed save leaves focus unchanged, but the key is
                    // still consumed.
                    GridColumn columnNext = gridView.VisibleColumns[0];
                    if (e.KeyData == Keys.Tab)
                    {
                        while (columnNext != null && !columnNext.OptionsColumn.TabStop)
                        {
                            columnNext = gridView.VisibleColumns[columnNext.VisibleIndex + 1]; // salta a la que siguen
                        }
                    }

                    if (columnNext != null)
                    {
                        pReposicionando = true;
                        gridView.CloseEditor();

                        //Y Updatamos la fila antes de saltar a la siguiente
                        if (gridView.UpdateCurrentRow())
                        {
                            gridView.FocusedColumn = columnNext;
                            gridView.MoveNext(); // incluido cancel update current
                            gridView.ClearSelection();
                            gridView.SelectCell(gridView.FocusedRowHandle, columnNext);
                            pReposicionando = false;

                            FocusedRowChangedEventArgs earg = new FocusedRowChangedEventArgs(vPreviousRowHandle, gridView.FocusedRowHandle);
                            ProcesaCambioFilaColumna(earg, null);

                        }
                            pReposicionando = false;
                    }
                    e.Handled = true;
                }

            }

            #endregion
            // Ctrl+V on a column whose editor has a fixed name, or an editor name that starts with
            // a fixed prefix, stores the clipboard text in pPegarTextoAPegar, sets pPegarTexto and
            // opens the editor.
            if (e.KeyData == (Keys.Control | Keys.V))
            {
                GridColumn vColumn = gridView.FocusedColumn;
                if (vColumn != null && vColumn.ColumnEdit != null && (vColumn.ColumnEdit.Name == aou.atu.wh() ||
                         vColumn.ColumnEditName.StartsWith(aou.atu.XU())))
                {
                    pPegarTextoAPegar = Clipboard.GetText();
                    // Empty clipboard text leaves the key unhandled.
                    if (!string.IsNullOrEmpty(pPegarTextoAPegar))
                    {
                        pPegarTexto = true;
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        gridView.ShowEditor();
                        return;
                    }
                }

                // A column with no repository editor takes the clipboard text directly as the cell
                // value, but only when the text contains a fixed substring; any other text is left
                // to the default handling.
                if (vColumn != null && vColumn.ColumnEdit == null)
                {
                    String vText = Clipboard.GetText();
                    if (vText.IndexOf(aou.atu.BD()) > -1) {
                        gridView.SetFocusedRowCellValue(gridView.FocusedColumn, vText);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
            }
        }

        #endregion
        #region Metodos
        /// <summary>
        /// Espera de manera activa hasta que el control no esté ocupado y después quita la selección de
        /// filas
        /// </summary>
        public void ClearSelection()
        {
            // Pumps the message loop with DoEvents while backgroundWorker1 is busy, so the UI
            // keeps processing messages and the worker's completion can run before the selection
            // is cleared.
            while (backgroundWorker1.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            gridView.ClearSelection();
        }

        private void Traza(string pFuncion, string pLinea)
        {
            // Writes only when LogActivo is on. The tracer is switched to log mode for this single
            // debug entry and then set back to normal mode, so later traces through pTr are not
            // written in log mode.
            if (LogActivo)
            {
                pTr.Modo = TracerConst.TracerLog;
                pTr.Trace(TracerOrigen.TDebug, Name, pFuncion, 0, pLinea);
                pTr.Modo = TracerConst.TracerNorm;
            }
        }

        /// <summary>
        /// Decides through e.Cancel whether the focused cell may enter edit mode. It may start a
        /// new row first and loads the field's combo on demand.
        /// </summary>
        private void ProcesaMostrandoEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Traza(aou.atu.ZL(), aou.atu.Xy() + gridView.FocusedRowHandle + aou.atu.Zl() + gridView.FocusedColumn.AbsoluteIndex + aou.atu.ZM() + gridView.FocusedValue);
            // A control whose pEnabled flag is false never opens an editor.
            if (!pEnabled)
            {
                e.Cancel = true;

                return;
            }
            // Editors are refused within 500 ms of the last double click stored in
            // pLastDoubleClick; for example a request 300 ms after it is cancelled, while one 600
            // ms after it goes ahead.
            TimeSpan vTimeSpan = DateTime.Now - pLastDoubleClick;
            if (vTimeSpan.TotalMilliseconds < 500)
            {
                e.Cancel = true;
                return;
            }
            // When the focused cell has no row yet, because GetRow returns null, combo columns
            // start a new row before editing. These columns are matched by the
            // repositoryItemComboBox instance or by a fixed editor-name prefix.
            if (gridView.FocusedColumn.ColumnEdit != null
                && (gridView.FocusedColumn.ColumnEdit == repositoryItemComboBox || gridView.FocusedColumn.ColumnEditName.StartsWith(aou.atu.YQ()))
                && gridView.GetRow(gridView.FocusedRowHandle) == null)
            {
                // row seleccionada es nula significa que se va a insertar
                gridView.AddNewRow();
            }
            else if (gridView.GetRow(gridView.FocusedRowHandle) == null && gridView.FocusedColumn != null && ((gridView.FocusedColumn as E.CntGridUsuarioColumn).Campo != null))
            {
                // Other columns start a new row only when their Campo has a Default whose text is
                // not empty; otherwise no row is added here.
                if ((gridView.FocusedColumn as E.CntGridUsuarioColumn).Campo.Default is not null && (gridView.FocusedColumn as E.CntGridUsuarioColumn).Campo.Default.ToString().Length > 0)
                {
                    gridView.AddNewRow();
                }
            }

            // The combo for CampoActual is looked up under a fixed prefix plus the field name and
            // loaded on first edit only; a null lookup result skips loading.
            RepositoryItemComboUsuario vCombo = (RepositoryItemComboUsuario)gridControl.RepositoryItems[aou.atu.XU() + CampoActual];
            if (vCombo != null && !vCombo.EstaCargado())
            {
                vCombo.CargaCombo();
            }
        }
        #endregion
    }
}
