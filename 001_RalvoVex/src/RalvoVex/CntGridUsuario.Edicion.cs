/*
 * Manages the editing cycle of a DevExpress grid view inside a user control. It decides whether a
 * cell editor may open, reacts to committed cell values, validates editor values and rows, sets up
 * new rows and saves them. When an editor opens, gridView_ShownEditor checks the Editar/Agregar
 * flags and locked cells, formats the value, raises GridBeforeColEdit and attaches a double-click
 * handler, which gridView_HiddenEditor removes. Committed values flow from
 * gridView_CellValueChanged into the bound item (pObjeto), recalculated "SO_" columns and
 * dependent combos. Row validation in gridView_ValidateRow ends in OnBeforeRowUpdate, which saves
 * through the item's Update or through SQL, and gridView_RowUpdated then finishes the row; the
 * pCargandoDatos flag makes the ShownEditor, ValidateRow and RowUpdated handlers return early.
 */
using System;
using DraviVex;
using TorvoDex;
using LorlaRo;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;

namespace RalvoVex
{	
    public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl, ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
    {
        #region Handlers

        /// <summary>
        /// Runs each time the grid shows a cell editor and may close it again through HideEditor.
        /// The checks run in a fixed order: the Editar/Agregar flags, then locked cells, then the
        /// auto-filter row, then GridBeforeColEdit subscribers. A locked cell is tested only once
        /// the flag checks have passed.
        /// </summary>
        private void gridView_ShownEditor(object x, EventArgs y)
        {
            string origen = "gridView_ShownEditor";
            Debug(origen, "ON_GOT_FOCUS" + gridView.FocusedRowHandle + ", " + gridView.FocusedColumn.AbsoluteIndex + ", " + gridView.FocusedValue);
            if (pCargandoDatos)
            {
                Debug(origen, "don´t do anything");
                return;
            }
            // Editar governs existing rows and Agregar governs the new-item row. For example, with
            // Editar false and Agregar true, only the new-item row keeps its editor open.
            if (Editar == false && gridView.FocusedRowHandle != GridControl.NewItemRowHandle)
            {
                Debug(origen, "!editar");
                gridView.HideEditor();
                return;
            }
            if (Agregar == false && gridView.FocusedRowHandle == GridControl.NewItemRowHandle)
            {
                Debug(origen, "!agregar");
                gridView.HideEditor();
                return;
            }
            if (gridView.FocusedColumn != null)
            {
                // pLockedCells holds keys of the form "rowHandle,absoluteColumnIndex", so locking
                // row handle 3, column 2 means adding the entry "3,2".
                if (pLockedCells.Contains(gridView.FocusedRowHandle.ToString() + "," + gridView.FocusedColumn.AbsoluteIndex.ToString()))
                {
                    Debug(origen, "¡locked!");
                    gridView.HideEditor();
                    return;
                }
            }
            // The auto-filter row keeps its editor but skips formatting, GridBeforeColEdit, item
            // setup and the combo handling below.
            if (gridView.FocusedRowHandle == GridControl.AutoFilterRowHandle)
            {
                Debug(origen, "¡invalid!");
                return;
            }
            // Both casts read the same column through two interfaces: ICampoGrid supplies the
            // format and field kind, and ICntGridUsuarioColumn supplies the edit mask.
            var campo = gridView.FocusedColumn as ICampoGrid;
            ICntGridUsuarioColumn col = gridView.FocusedColumn as ICntGridUsuarioColumn;
            // Text editors on columns that have a Formato and are not date fields get their value
            // reformatted with Formato. The whole text is then selected, so typing replaces what
            // is displayed.
            if (gridView.ActiveEditor != null && gridView.ActiveEditor.EditValue != null && gridView.ActiveEditor is DevExpress.XtraEditors.TextEdit
                && string.IsNullOrEmpty(campo.Formato) == false
                && campo.CampoFecha == false)
            {
                var editor = gridView.ActiveEditor as DevExpress.XtraEditors.TextEdit;
                string s = DraviVex.VBA.Strings.Format((DraviVex.Valor)editor.EditValue.ToString(), campo.Formato);
                editor.Text = s;
                if (campo.CampoHora == true)
                {
                    // Hour fields get a DateTime mask built from Formato, with every "d" turned
                    // into "H" and "m" kept as minutes. For example, "dd:mm" becomes "HH:mm".
                    editor.Properties.MaskSettings.Configure<MaskSettings.DateTime>(setting =>
                    {
                        setting.PromptChar = ' ';
                        setting.MaskExpression = campo.Formato.Replace("d", "H");
                    });
                }
                editor.SelectionStart = 0;
                editor.SelectionLength = editor.Text.Length;
                Debug(origen, "en el value: " + editor.Text + ", formato= " + campo.Formato + ", esdatetime= " + campo.CampoHora);
            }
            else if (gridView.ActiveEditor != null && gridView.ActiveEditor.EditValue != null && string.IsNullOrEmpty(col.EditMask) == false)
            {
                var editor = gridView.ActiveEditor;
                var s = DraviVex.VBA.Strings.Format((DraviVex.Valor)editor.EditValue.ToString(), campo.Formato);
                editor.EditValue = s;
                if (editor is DevExpress.XtraEditors.TextEdit)
                {
                    (editor as DevExpress.XtraEditors.TextEdit).SelectionStart = 0;
                    (editor as DevExpress.XtraEditors.TextEdit).SelectionLength = (editor as DevExpress.XtraEditors.TextEdit).Text.Length;
                }
                Debug(origen, "en el value: " + editor.Text + ", editmask= " + col.EditMask);
            }
            // A GridBeforeColEdit subscriber that sets Cancel to any nonzero value closes the
            // editor before any item or combo setup happens.
            if (OnBeforeColEdit(gridView.FocusedColumn.AbsoluteIndex))
            {
                Debug(origen, "....cancelado por beforecoledit");
                //Cancelamos la entrada de datos
                gridView.HideEditor();
                gridView.IsNewItemRow(gridView.FocusedRowHandle);
                return;
            }
            // When editing goes through an item object and none is bound yet, the item for the
            // current Bookmark and AddNewMode is fetched and set as the one being drawn.
            if (EditarPorObjeto == true && pObjeto == null)
            {
                IItem objeto = this.DameItemPosicionado(this.Bookmark, this.AddNewMode, true);
                SetItemDibujando(objeto);
            }
            // Combo editors are looked up in the repository by the naming rule "cmb" plus the
            // column name; for example, column "Cliente" uses repository item "cmbCliente".
            // TextoInicial is cleared first so seed text from a previous cell is not reused.
            var combo = gridControl.RepositoryItems["cmb" + CampoActual] as RepositoryItemComboGrid;
            if (combo != null)
            {
                combo.TextoInicial = null;
                if (gridView.ActiveEditor is A.K)
                {
                    SearchLookUpEdit cmb = gridView.ActiveEditor as SearchLookUpEdit;
                    Debug(origen, "Cargando datos en combo... " + combo.Name);
                    // The current value seeds the combo's search text only when DatoEnCombo is
                    // false and the value is a non-empty string.
                    if ((campo.DatoEnCombo == false & cmb.EditValue != null) && cmb.EditValue.ToString().Length > 0)
                    {
                        combo.TextoInicial = cmb.EditValue.ToString();
                    }
                    // A pending paste overrides that seed text and is consumed once: both the flag
                    // and the text are reset, so the next editor that opens does not paste again.
                    if (pPegarTexto == true)
                    {
                        pPegarTexto = false;
                        if (string.IsNullOrEmpty(pPegarTextoAPegar) == false)
                        {
                            combo.TextoInicial = pPegarTextoAPegar;
                            pPegarTextoAPegar = "";
                        }
                    }
                    cmb.ShowPopup();
                }
            }

            // A new item gets EjecutaWarmUp every time an editor opens on it while pObjeto is
            // bound.
            if (EditarPorObjeto == true && pObjeto != null)
            {
                if (pObjeto.Nuevo == true)
                {
                    pObj.EjecutaWarmUp(pObjeto);
                }
            }
            // The opened editor is remembered so that gridView_HiddenEditor detaches the
            // DoubleClick handler from the same reference.
            pCurrentEditor = gridView.ActiveEditor;
            if (pCurrentEditor != null)
            {
                pCurrentEditor.DoubleClick += CurrentEditor_DoubleClick;
            }

            // For check boxes, the pre-edit boolean is passed to cbProcessChecked as soon as the
            // editor opens. Old values that are not bool, such as DBNull, are skipped.
            if (pCurrentEditor is DevExpress.XtraEditors.CheckEdit)
            {
                if ((pCurrentEditor.OldEditValue is bool) == true)
                {
                    cbProcessChecked((bool)((pCurrentEditor as DevExpress.XtraEditors.CheckEdit).OldEditValue));
                }
            }
        }

        /// <summary>
        /// A double-click inside an open editor is forwarded to ColEditGrid for the focused column,
        /// unless pProcesandoDoubleClick is set.
        /// </summary>
        private void CurrentEditor_DoubleClick(object x, EventArgs y)
        {
            if (pProcesandoDoubleClick == false)
            {
                ICntGridUsuarioColumn col = gridView.FocusedColumn as ICntGridUsuarioColumn;
                ColEditGrid(col, y);
            }
        }

        /// <summary>
        /// Detaches the handler from the editor saved in gridView_ShownEditor and clears the
        /// reference, so each attach is paired with one detach.
        /// </summary>
        private void gridView_HiddenEditor(object x, EventArgs y)
        {
            if (pCurrentEditor != null)
            {
                pCurrentEditor.DoubleClick -= CurrentEditor_DoubleClick;
            }
            pCurrentEditor = null;
        }

        /// <summary>
        /// Raises GridBeforeColEdit with an empty value and Cancel set to 0. It returns true when a
        /// subscriber set Cancel to a nonzero value, and callers treat true as a refusal to edit.
        /// </summary>
        protected virtual bool OnBeforeColEdit(int colIndex)
        {
            GridBeforeColEditEventArgs e = new GridBeforeColEditEventArgs(colIndex, (DraviVex.Valor)DraviVex.ValorEmpty.Value, 0);
            GridBeforeColEdit?.Invoke(this, e);
            return (e.Cancel != 0);
        }

        /// <summary>
        /// Sets ExceptionMode.Ignore, so the grid does not show its own error handling for invalid
        /// editor values.
        /// </summary>
        private void gridView_InvalidValueException(object x, InvalidValueExceptionEventArgs y)
        {
            y.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// When a row fails validation during item editing, the item's LastError is traced as an
        /// error under the item's type. NoAction then keeps the grid from showing its own error
        /// message.
        /// </summary>
        private void gridView_InvalidRowException(object x, InvalidRowExceptionEventArgs y)
        {
            if (this.EditarPorObjeto == true && pObjeto != null && !string.IsNullOrEmpty(pObjeto.LastError))
            {
                pCn.Tr.Trace(TracerOrigen.TError, pObjeto.Tipo, "", 0, pObjeto.LastError, false);
            }
            y.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Runs after a cell value is committed. It pushes the value into the bound item,
        /// recalculates SO_ columns, reloads dependent combos and refreshes the row. It then raises
        /// GridAfterColUpdate, runs On_Col_Change and raises GridAfterColEdit, in that order.
        /// Changes made while pSettingValueInternal is set are ignored, which keeps programmatic
        /// updates from re-entering this handler.
        /// </summary>
        private void gridView_CellValueChanged(object x, CellValueChangedEventArgs y)
        {
            string origen = "gridView_CellValueChanged";
            Debug(origen, "_gridView_CellValueChanged columna: " + y.Column.FieldName + ", y valor " + y.Value + ": " + pSettingValueInternal);
            if (pSettingValueInternal == true)
            {
                return;
            }
            //Coger los valores de la fila con los campos (cada celda)
            ICntGridUsuarioColumn col = (ICntGridUsuarioColumn)y.Column;
            DataRowView selectedRowView = (DataRowView)gridView.GetFocusedRow();
            object valor = y.Value;
            //Si es un campo de fecha y además hay un problema con el formato lo rellenamos correctamente
            switch (y.Column.DisplayFormat.FormatString.ToLower())
            {
                case "d":
                case "dd":
                case "d/m/y":
                case "d/m/yy":
                    if (valor.ToString().Length > y.OldValue.ToString().Length)
                    {
                        DateTime dt;
                        if(DateTime.TryParse(valor.ToString(), out dt))
                        { 
                            if (y.Value.ToString() != col.Value.ToString())
                            {
                                valor = col.Value;
                                this.Columna(y.Column.Name).Value = col.Value;
                            }
                        }
                    }
                    break;
            }


            // Only editable situations write to the item: any row when Editar is on, or a new item
            // when Agregar is on. Columns whose DataField starts with "SO_" or that have a
            // FormulaSelect are never written back. The item field used is CampoObjeto, or the
            // column Nombre when CampoObjeto is empty.
            if (pObjeto != null)
            {
                if (this.Editar == true | (this.Agregar == true & pObjeto.Nuevo == true))
                {
                    if (col.DataField.StartsWith("SO_") == false & string.IsNullOrEmpty(col.FormulaSelect))
                    {
                        string campoObjeto = string.IsNullOrEmpty(col.CampoObjeto) == true ? col.Nombre : col.CampoObjeto;
                        ((IItemColeccion)pObjeto)[campoObjeto] = new DraviVex.Valor(valor);
                    }
                }
            }
            // Every column whose FieldName starts with "SO_", in any case, is recalculated. Its
            // Sustitucion SQL is filled with parameters from this grid, and the value it returns
            // is set on the column, so formula columns follow each edit.
            if (this.Editar == true | (this.Agregar == true & gridView.IsNewItemRow(y.RowHandle) == true))
            {
                //Modificamos los campos relacionados a SO_ y que recalcularán la fórmula
                foreach (ICntGridUsuarioColumn campoSO in (from DevExpress.XtraGrid.Columns.GridColumn g in gridView.Columns where g.FieldName.ToUpper().StartsWith("SO_") select g))
                {
                    Valor[] pars;
                    string sql = pCn.Obj.RellenaParametrosSql(campoSO.Sustitucion, this, out pars, null);
                    Valor vl = pCn.DameValorCampo(sql, pars, null);
                    SetValue(campoSO.Nombre, vl);
                }
            }
            //Los combos que tengan el currenteditvalue como filtro tendremos que volver a cargarlos
            foreach (ICampoGrid campoFiltraCombo in (from DevExpress.XtraGrid.Columns.GridColumn g in gridView.Columns where !string.IsNullOrEmpty(((E.CntGridUsuarioColumn)g).FiltroCombo) select g))
            {
                var repoCombo = gridControl.RepositoryItems["cmb" + campoFiltraCombo.Nombre] as RepositoryItemComboGrid;
                if (repoCombo != null)
                {
                    repoCombo.CargaCombo();
                }
            }
            // RefreshRow repaints the row so the SO_ values and item changes made above become
            // visible.
            gridView.RefreshRow(y.RowHandle);

            OnAfterColUpdate(y.Column);

            if (this.ActivarScripts == true)
            {
                this.EjecutaScriptCol("On_Col_Change", col.ColIndex);
            }

            GridAfterColEditEventArgs e = new GridAfterColEditEventArgs(y.Column.AbsoluteIndex);
            GridAfterColEdit?.Invoke(this, e);
        }

        /// <summary>
        /// Raises GridAfterColUpdate carrying the column's absolute index.
        /// </summary>
        protected virtual void OnAfterColUpdate(DevExpress.XtraGrid.Columns.GridColumn col)
        {
            GridAfterColUpdateEventArgs e = new GridAfterColUpdateEventArgs(col.AbsoluteIndex);
            GridAfterColUpdate?.Invoke(this, e);
        }

        /// <summary>
        /// Runs before the editor value is accepted. Text typed into a combo (TextoEscrito)
        /// replaces the value and is then consumed. Duration columns convert the text through
        /// CUtil.DuracionMonta. After that, On_Col_ValidateEdit scripts and GridBeforeColUpdate
        /// subscribers can reject the value.
        /// </summary>
        private void gridView_ValidateEditor(object x, BaseContainerValidateEditorEventArgs y)
        {
            string origen = "gridView_ValidateEditor";
            Debug(origen, "_gridView_ValidateEditor " + y.Value);
            var campo = gridView.FocusedColumn as ICampoGrid;
            var edit = this.gridControl.RepositoryItems["cmb" + campo.Nombre] as RepositoryItemComboGrid;
            if (edit != null && edit.TextoEscrito != null)
            {
                y.Value = edit.TextoEscrito;
                edit.TextoEscrito = null;
            }
            if (!string.IsNullOrEmpty(campo.FormatoDuracion))
            {
                y.Value = CUtil.DuracionMonta(y.Value.ToString(), campo.FormatoDuracion);
            }
            bool cancela = false;
            if (this.ActivarScripts == true)
            {
                // The script receives gridView.FocusedValue rather than y.Value.
                cancela = EjecutaScriptColCancel("On_Col_ValidateEdit", gridView.FocusedColumn.AbsoluteIndex, new DraviVex.Valor(gridView.FocusedValue));
            }
            if (cancela == true)
            {
                //Si el script cancela queremos que no se grabe
                y.Valid = false;
                return;
            }
            //Comprobamos si editvalue es un valor existente en convertir, para saberlo demasiado trabajo.. así
            //Solo lo comparamos con el valor que tenía anteriormente y si había cambiado lo sacamos (para poder
            //guardar filas que no puedas cambiar con objetos
            object valorAntes = ((BaseEdit)this.gridView.ActiveEditor).EditValue;
            cancela = BeforeCellUpdate(gridView.FocusedColumn.AbsoluteIndex, new DraviVex.Valor(gridView.FocusedValue));
            object valorDespues = ((BaseEdit)this.gridView.ActiveEditor)?.EditValue;
            if (valorDespues == null)
            {
                valorDespues = valorAntes;
            }
            if (valorDespues is DraviVex.Valor)
            {
                valorDespues = ((DraviVex.Valor)valorDespues).ToObject();
            }
            if (cancela == false && (valorAntes != valorDespues))
            {
                y.Value = valorDespues;
            }
            //en la fila NewItemRow de filtrado y muevo la columna salta evento y pone el valid a false
            y.Valid = (cancela == false);
            // On a new item, accepting the filter column (pCampoFiltro, compared
            // case-insensitively) fetches the positioned item for pBookmark again and sets it as
            // the one being drawn.
            if (y.Valid == true & string.IsNullOrEmpty(pCampoFiltro) == false && pObjeto != null && pObjeto.Nuevo == true)
            {
                if (campo.Nombre.ToLower().Equals(pCampoFiltro.ToLower()))
                {
                    this.SetItemDibujando(this.DameItemPosicionado(pBookmark, AddNewMode, true));
                }
            }
        }

        /// <summary>
        /// Raises GridBeforeColUpdate for the column and value. Any nonzero Cancel means the value
        /// is rejected.
        /// </summary>
        internal virtual bool BeforeCellUpdate(int colIndex, DraviVex.Valor vl)
        {
            GridBeforeColUpdateEventArgs e = new GridBeforeColUpdateEventArgs(colIndex, vl, 0);
            GridBeforeColUpdate?.Invoke(this, e);
            return (e.Cancel != 0);
        }

        /// <summary>
        /// Runs when the grid creates a new row. When the control is disabled it does nothing, and
        /// without Agregar the new row is cancelled. It then syncs or fetches the item and fills
        /// default values. On_New_Element and GridBeforeInsert can still cancel the row, and a
        /// value already picked in a search combo is restored at the end.
        /// </summary>
        private void gridView_InitNewRow(object x, InitNewRowEventArgs y)
        {
            string origen = "gridView_InitNewRow";
            Debug(origen, "_gridView_InitNewRow" + y.RowHandle);
            if (Enabled == false)
            {
                return;
            }
            if (Agregar == false)
            {
                gridView.CancelUpdateCurrentRow();
                return;
            }
            if (pObjeto != null)
            {
                SincronizaFilaConObjeto(pObjeto);
            }
            else if (EditarPorObjeto == true && pObjeto == null)
            {
                IItem objetonew = this.DameItemPosicionado(Bookmark, AddNewMode, true);
                SetItemDibujando(objetonew);
            }
            DataRowView fila = (DataRowView)gridView.GetRow(y.RowHandle);
            // Column defaults apply only to plain rows, meaning no objects are loaded and no item
            // editing is active. A DefaultValue beginning "sql:" in any case is run as a query
            // after field substitution, and its result is used; other text is used literally. The
            // column being edited is skipped so the user's input is kept.
            if (this.CargaObjetos == false & this.EditarPorObjeto == false)
            {
                foreach (ICntGridUsuarioColumn col in gridView.Columns)
                {
                    string sDef = (string)col.DefaultValue;
                    if (string.IsNullOrEmpty(sDef) == false)
                    {
                        //Rellenamos el valor
                        if (gridView.IsEditing == false || gridView.FocusedColumn != col)
                        {
                            DraviVex.Valor valor;
                            if (sDef.ToLower().IsLike("sql:*"))
                            {
                                sDef = pCn.Obj.ReemplazaCamposSql(sDef, this, (DraviVex.Valor)gridView.FocusedRowHandle);
                                valor = pCn.DameValorCampo(sDef, System.Array.Empty<DraviVex.Valor>(), null);
                            }
                            else
                            {
                                valor = (DraviVex.Valor)sDef;
                            }
                            this.SetValueInternal(col.Nombre, valor, false);
                        }
                    }
                }
            }
            if (this.ActivarScripts == true)
            {
                bool cancel = this.EjecutaScriptCancel("On_New_Element");
                if (cancel)
                {
                    gridView.CancelUpdateCurrentRow();
                    return;
                }
            }
            // A value already chosen in a search combo is captured before the insert event. If the
            // insert proceeds and the editor validates, the editor is closed and the value is
            // written to the same column.
            object valorInicial = null;
            GridColumn columna = gridView.FocusedColumn;
            if (gridView.ActiveEditor != null && gridView.ActiveEditor is SearchLookUpEdit && gridView.ActiveEditor.EditValue != null)
            {
                valorInicial = gridView.ActiveEditor.EditValue;
            }
            // pEditandoNuevaFila is set before GridBeforeInsert and cleared in gridView_RowUpdated
            // once a new item row is saved. pInBeforeInsertEvent is true only while
            // GridBeforeInsert subscribers run.
            pEditandoNuevaFila = true;
            GridBeforeInsertEventArgs e = new GridBeforeInsertEventArgs(0);
            pInBeforeInsertEvent = true;
            GridBeforeInsert?.Invoke(this, e);
            pInBeforeInsertEvent = false;
            if (e.Cancel != 0)
            {
                gridView.CancelUpdateCurrentRow();
                return;
            }
            if (valorInicial != null && gridView.ActiveEditor != null)
            {
                if (gridView.ValidateEditor() == true)
                {
                    gridView.CloseEditor();
                    gridView.SetFocusedRowCellValue(columna, valorInicial);
                }
            }
            // CanUpdate refreshes the loaded collection when its conditions hold, and then
            // GridOnAddNewEvent is raised.
            CanUpdate();
            GridOnAddNewEvent?.Invoke(this, new System.EventArgs());
        }

        private void gridView_RowCellClick(object x, RowCellClickEventArgs y)
        {
            string origen = "gridView_RowCellClick";
            Debug(origen, "grid_rowclick rowhandle= " + y.RowHandle + ", colAbsIndex= " + y.Column.AbsoluteIndex);
        }

        /// <summary>
        /// Runs before the grid commits a row. For a row backed by an item, Agregar or Editar
        /// decides validity. On_Validate_Row scripts and GridBeforeUpdate subscribers can then
        /// refuse the row. Last, OnBeforeRowUpdate saves it, and any exception is traced and marks
        /// the row invalid.
        /// </summary>
        private void gridView_ValidateRow(object x, ValidateRowEventArgs y)
        {
            string origen = "gridView_ValidateRow";
            Debug(origen, "grid_ValidateRow rowhandle= " + y.RowHandle + ", colAbsIndex= " + gridView.FocusedColumn.ColumnHandle);
            if (this.pCargandoDatos == true)
            {
                Debug(origen, "don´t do anything");
                return;
            }
            if (this.pObjeto != null)
            {
                if (this.pObjeto.Nuevo == true)
                {
                    y.Valid = this.Agregar;
                }
                else
                {
                    y.Valid = this.Editar;
                }
            }
            if (Convert.ToBoolean(y.Valid) == false)
            {
                Debug(origen, "valid " + y.Valid);
                return;
            }
            if (this.ActivarScripts == true)
            {
                bool cancela = EjecutaScriptCancel("On_Validate_Row");
                if (cancela == true)
                {
                    y.Valid = false;
                    return;
                }
            }
            GridBeforeUpdateEventArgs e = new GridBeforeUpdateEventArgs(0);
            GridBeforeUpdate?.Invoke(this, e);
            y.Valid = (e.Cancel == 0);
            if (y.Valid == false)
            {
                return;
            }
            try
            {
                // pGuardandoCambios is true only during the save, which makes CanUpdate skip its
                // collection refresh in the meantime. The finally block resets it even when an
                // exception is thrown.
                pGuardandoCambios = true;
                pErrorGuardandoCambios = false;


                y.Valid = OnBeforeRowUpdate();
                pErrorGuardandoCambios = !y.Valid;

            }
            catch (Exception ex)
            {
                pTr.Trace(TracerOrigen.TError, "CntGridUsuario.gridView_ValidateRow", "Guardando cambios", 0, ex.Message, false);
                y.Valid = false;
                pErrorGuardandoCambios = true;
            }
            finally
            {
                pGuardandoCambios = false;
            }

            // A successful save sets pRowValidatedBeforeRowUpdated and stores the top visible row
            // index in pFirstRow; gridView_RowUpdated clears the flag as its first step.
            // pErrorGuardandoCambios is reset here whatever the outcome, so it is only meaningful
            // while this method runs.
            pRowValidatedBeforeRowUpdated = false;
            if (y.Valid == true)
            {
                pFirstRow = (DraviVex.Valor)gridView.TopRowIndex;
                pRowValidatedBeforeRowUpdated = true;
            }
            pErrorGuardandoCambios = false;
            Debug(origen, "..._gridView_ValidateRow, rowvalidated= " + pRowValidatedBeforeRowUpdated);
        }

        /// <summary>
        /// Runs after the grid has committed the row. A pending replacement collection
        /// (pNuevaColeccion) is installed and cleared, and the grid reloads when pRefresca is set.
        /// GridAfterUpdate and ON_AFTER_UPDATE follow. A new item row also ends new-row editing and
        /// raises GridAfterInsert with null arguments.
        /// </summary>
        private void gridView_RowUpdated(object x, RowObjectEventArgs y)
        {
            pRowValidatedBeforeRowUpdated = false;
            string origen = "gridView_RowUpdated";
            Debug(origen, "gridView_RowUpdated rowhandle= " + y.RowHandle + ", colAbsIndex= " + gridView.FocusedColumn.ColumnHandle + ", valid= " + pRowValidatedBeforeRowUpdated);
            if (pCargandoDatos == true)
            {
                Debug(origen, "do nothing");
                return;
            }
            // The new-row check is read before gridLoad runs and is passed to it.
            bool nuevoElemento = gridView.IsNewItemRow(y.RowHandle);
            if (this.pNuevaColeccion != null)
            {
                this.Coleccion = this.pNuevaColeccion;
                this.pNuevaColeccion = null;
            }
            if (this.pRefresca == true)
            {
                gridLoad(false, nuevoElemento);
            }
            OnAfterUpdate();
            if (nuevoElemento == true)
            {
                pEditandoNuevaFila = false;
                GridAfterInsert?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Raises GridAfterUpdate, then runs the ON_AFTER_UPDATE script when scripts are active.
        /// </summary>
        protected virtual void OnAfterUpdate()
        {
            EventArgs e = new System.EventArgs();
            GridAfterUpdate?.Invoke(this, e);
            if (this.ActivarScripts == true)
            {
                this.EjecutaScript("ON_AFTER_UPDATE");
            }
        }

        /// <summary>
        /// Saves the row and returns whether the save succeeded. Item editing builds the row with
        /// GetFilaArray, stops on any validation message, then calls pObjeto.Update and raises
        /// ItemUpdated with the item. Plain rows with SoloArray off and guardarCamposSimples set
        /// run the SQL from GetFilaArray and return its result. Other plain rows just raise
        /// ItemUpdated and return true. With CargaObjetos on and no item editing, it returns false.
        /// </summary>
        private bool OnBeforeRowUpdate()
        {
            bool guardarArray = false;
            bool guardarCamposSimples = false;
            string mensaje = "";
            if (this.EditarPorObjeto == true)
            {
                string SqlArray;
                Valor[] valoresArray;
                GetFilaArray(ref guardarArray, ref guardarCamposSimples, ref mensaje, out SqlArray, out valoresArray);

                if (mensaje.Length > 0)
                {
                    pTr.Trace(TracerOrigen.TError, "CntGridUso.OnBeforeRowUpdate", "Validando datos", 0, mensaje, false);
                    return false;
                }
                if (pObjeto.Update(false, false) == false)
                {
                    return false;
                }
                else
                {
                    ItemUpdated?.Invoke(this, new ItemUpdatedEventArgs(pObjeto));
                    this.CanUpdate();
                    return true;
                }
            }
            else
            {
                if (CargaObjetos == false)
                {
                    if (SoloArray == false)
                    {
                        Valor[] valoresArray = null;
                        string SqlArray = null;
                        GetFilaArray(ref guardarArray, ref guardarCamposSimples, ref mensaje, out SqlArray, out valoresArray);
                        if (mensaje.Length > 0)
                        {
                            pTr.Trace(TracerOrigen.TError, "CntGridUso.OnBeforeRowUpdate", "Validando datos", 0, mensaje, false);
                            return false;
                        }
                        if (guardarCamposSimples == true)
                        {
                            string msgErr = null;
                            // A failed statement is traced as a database error. ItemUpdated is
                            // still raised with null before the result is returned.
                            bool ejecutado = pCn.ExecuteSql(SqlArray, valoresArray, out msgErr);
                            if (ejecutado == false)
                            {
                                pTr.Trace(TracerOrigen.TAdoError, "CntGridUso.OnBeforeRowUpdate", "Validando datos", 0, msgErr, false);
                            }
                            ItemUpdated?.Invoke(this, new ItemUpdatedEventArgs(null));
                            return ejecutado;
                        }
                    }
                    ItemUpdated?.Invoke(this, new ItemUpdatedEventArgs(null));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes the loaded collection and takes its Objetos list again. This happens only when
        /// Refresca and CargaObjetos are on, SoloArray is off, a collection exists and no save is
        /// running.
        /// </summary>
        private void CanUpdate()
        {
            if (this.Refresca == true & this.CargaObjetos == true & this.SoloArray == false)
            {
                if (this.pColeccion != null && this.pGuardandoCambios == false)
                {
                    pColeccion.Refresh(true, true);
                    pObjetos = pColeccion.Objetos;
                }
            }
        }

        #endregion
    }
}
