using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TorvoDex;
using LorlaRo;
using DraviVex;

namespace RalvoVex
{
	public partial class CntGridUsuario : XtraUserControl, ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
	{
		
		private void GridView_MouseDown(object x, MouseEventArgs y)
		{
			string tSentencias = aou.atu.yj();
			this.COut(tSentencias, aou.atu.yK() + pDestinationCol);
			pDestinationCol = -1;

			// Hit testing runs after the pending destination column is logged and cleared to -1,
			// so a later row change does not treat a stale target as a pending column jump.
			GridViewInfo tViewInfo = gridView.GetViewInfo() as GridViewInfo;
			GridHitInfo tHit = gridView.CalcHitInfo(y.Location);
			GridCellInfo tCellInfo = tViewInfo.GetGridCellInfo(tHit);

			// Ojo no cambiar puntero del ratón era sizing column width       
			if (tHit.InColumn && !gridView.IsSizingState && y.Button != System.Windows.Forms.MouseButtons.Right)
			{
				GridHeadClickEvent?.Invoke(this, new GridHeadClickEventArgs(tHit.Column.AbsoluteIndex));
			}
            // Clicks outside a data cell, such as on the header, the indicator or empty space,
            // stop here after any header notification.
            if (tCellInfo == null || tCellInfo.Column == null || tCellInfo.Column.View == null)
                return;
            Point tMousePoint = GetCellPoint(tCellInfo, y.Location);
            // OJO si está el botón en modo always visible no entra en este evento
            // y hemos «usado» el evento de evClick de la celda
            DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo tViewEdit = tCellInfo.ViewInfo as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo;
            // Only a click that lands on one of the button editor's buttons counts as a button
            // click. A click on the text part of the same cell is ignored.
            if (tViewEdit != null && tViewEdit.ButtonInfoByPoint(tMousePoint) != null)
            {
                OnButtonClick(tCellInfo.Column.AbsoluteIndex);
            }
		}

		/// <summary>
		/// Converts a control point into a point relative to the cell's value area, because the
		/// button editor hit test works in cell coordinates. For example, a click at (130, 45) in a
		/// cell whose value rectangle starts at (100, 40) becomes (30, 5). If the object is not a
		/// GridCellInfo, the point comes back unchanged.
		/// </summary>
		protected Point GetCellPoint(object cellInfo, Point point)
		{
			GridCellInfo tCellInfo = cellInfo as GridCellInfo;
			if (tCellInfo != null)
				point.Offset(-tCellInfo.CellValueRect.X, -tCellInfo.CellValueRect.Y);
			return point;
		}
		
		
		/// <summary>
		/// Lets the host veto leaving the current row through GridBeforeRowChange. A Cancel value
		/// other than 0 keeps the focus on the current row.
		/// </summary>
		private void GridView_BeforeLeaveRow(object x, RowAllowEventArgs y)
		{
			string tSentencias = aou.atu.yk();
			this.COut(tSentencias, aou.atu.Xy() + y.RowHandle + aou.atu.yL() + y.Allow);
			// While data is loading the row change is always allowed, and the host is not asked.
			if (pCargandoDatos) // estamos cargado datos????
			{
				this.COut(aou.atu.yk(), aou.atu.yl());
				return;
			}
			// While a sort is in progress the row change is refused, so that reordering rows from
			// the header does not count as the user leaving the row.
			if (pSorting)
			{
				y.Allow = false;  // prevenimos ordenación desde la cabecera
				return;

			}
			GridBeforeRowChangeEventArgs tEv = new GridBeforeRowChangeEventArgs(0);
			GridBeforeRowChange?.Invoke(this, tEv);
			y.Allow = tEv.Cancel == 0;
		}
       		
		private void GridView_AfterRowChange(object x, System.EventArgs y)
		{
			this.COut(aou.atu.yM(), aou.atu.c());
			GridAfterRowChange?.Invoke(this, y);
		}


		/// <summary>
		/// Shared handler for row and column focus changes. When x is null only a column changed,
		/// so row events, value list reloads and object syncing are skipped and only the row/column
		/// event and script run.
		/// </summary>
		private void ProcesaCambioFilaColumna(FocusedRowChangedEventArgs x, FocusedColumnChangedEventArgs y)
		{
			int tFocusedCol = this.gridView.FocusedColumn != null ? this.gridView.FocusedColumn.ColumnHandle : -1;
			string tSentencias = this.Name;
			this.COut(tSentencias, $"{aou.atu.ym()}{this.gridView.FocusedRowHandle}{aou.atu.yN()}{tFocusedCol}{aou.atu.yn()}{pBookmark}{aou.atu.yO()}{pCambiaFilaYColumna}{aou.atu.yo()}{pLastRow}{aou.atu.yP()}{pLastCol}");

			// The row handler has flagged a combined row and column move. The column handler will
			// call this method again with a built row argument, so this pass does nothing to avoid
			// reporting the change twice.
			if (this.pCambiaFilaYColumna)
			{
				this.COut(aou.atu.yp(), aou.atu.yQ());
				return;
			}

			// A negative previous row (an invalid handle or the new item row) is reported to the
			// host as DBNull rather than a handle.
			if (this.pLastRow < (DraviVex.Valor)0)
				this.pLastRow = (DraviVex.Valor)DBNull.Value;

			GridRowColChangeEventArgs tRowColEv = new GridRowColChangeEventArgs(pLastRow, pLastCol);
			GridRowColChangeEvent?.Invoke(this, tRowColEv);

			if (this.ActivarScripts)
				this.EjecutaScriptRowCol(aou.atu.yq(), (int)pLastRow, pLastCol);

			TorvoDex.IItem tObj = null;
			if (x != null)
			{
				// Moving onto the new item row raises no GridRowChange event. An invalid handle is
				// reported as -1.
				if (this.gridView.FocusedRowHandle != GridControl.NewItemRowHandle)
				{
					int tRow = this.gridView.FocusedRowHandle;
					if (tRow == GridControl.InvalidRowHandle)
						tRow = -1;
					GridRowChangeEventArgs tRowEv = new GridRowChangeEventArgs(pLastRow, (DraviVex.Valor)tRow);
					GridRowChangeEvent?.Invoke(this, tRowEv);
				}

				this.RecargaListasValores(false);

				// In edit-from-collection mode the current object is tracked only when
				// EditarPorObjeto is set. In every other mode it is always resolved and assigned.
				if (this.AddNewMode != DraviVex.EAddNewModeConstants.etEditarDesdeColeccion || this.EditarPorObjeto)
				{
					tObj = this.DameObjetoFilaActual(this.Bookmark, this.AddNewMode, true);
					this.AsignaObjetoActual(tObj);
				}

				// On the new item row, focus jumps to the CampoNuevaFila column if that column
				// exists and is not already focused.
				if (!string.IsNullOrEmpty(this.CampoNuevaFila) && this.ColIndex(this.CampoNuevaFila) > -1 && this.Columna(this.CampoNuevaFila).ColIndex != tFocusedCol && this.gridView.FocusedRowHandle == GridControl.NewItemRowHandle)
					this.gridView.FocusedColumn = this.Columna(this.CampoNuevaFila) as GridColumn;
			}
		}


		/// <summary>
		/// Returns false when the SQL cannot be parsed or starts with the excluded prefix. The FROM
		/// text is stripped of its leading four characters, which is the keyword and a space,
		/// before an ordinal, case-insensitive comparison with this.From.
		/// </summary>
		private bool EsMismoFrom(string x)
		{
			string tFrom = null;
			try
			{
				x = pCn.Obj.ReemplazaCamposSql(x, (ICntGridUsuario)this, (DraviVex.Valor)null);
				if (x.StartsWith(aou.atu.cB()))
					return false;
				LorlaRo.CadenaSqlSelect tSql = LorlaRo.CadenaSqlSelect.ParseSql(x);
				tFrom = aou.atu.c();
				if (tSql.From != null)
					tFrom = tSql.From.Substring(4).Trim();
			}
			catch
			{
				return false;
			}
			return tFrom.Equals(this.From, StringComparison.OrdinalIgnoreCase);
		}


		/// <summary>
		/// Clears the cached data sources of the value list editors so that they reload for the new
		/// row. Unless todas is true, the focused column is skipped so that an editor in use keeps
		/// its list. Nothing happens when the grid has no columns or no rows.
		/// </summary>
		private void RecargaListasValores(bool todas = false)
		{
			this.COut(aou.atu.yR(), aou.atu.c());
			if (this.gridView.Columns.Count == 0)
				return;
			if (this.gridView.RowCount == 0)
				return;

			if (todas)
			{
				foreach (ICampoGrid tCampo in this.gridView.Columns.Where(tCol => tCol.ColumnEdit != null))
				{
					RepositoryItemListaValores tRepo = (RepositoryItemListaValores)this.gridControl.RepositoryItems[aou.atu.XU() + tCampo.Nombre];
					if (tRepo != null)
						tRepo.DataSource = null;
				}
			}
			else
			{
				foreach (ICntGridUsuarioColumn tColumn in this.gridView.Columns.Where(tCol => tCol.ColumnEdit != null && tCol != this.gridView.FocusedColumn))
				{
					RepositoryItemListaValores tRepo = (RepositoryItemListaValores)this.gridControl.RepositoryItems[aou.atu.XU() + tColumn.Nombre];
					if (tRepo != null)
					{
						tRepo.DataSource = null;
						this.COut(aou.atu.yR(), tRepo.Name + aou.atu.gC() + tRepo.DameResumen());
					}
				}
			}

			// Search lookup value items are reloaded under the same rule: every column when todas
			// is true, otherwise every column except the focused one.
			foreach (ICntGridUsuarioColumn tColumn in this.gridView.Columns.Where(tCol => todas || tCol != this.gridView.FocusedColumn))
			{
				RepositoryItemSearchLookUpEdit tRepoSearch = (RepositoryItemSearchLookUpEdit)this.gridControl.RepositoryItems[aou.atu.YQ() + tColumn.Nombre];
				if (tRepoSearch != null)
					this.CargaValueItems(tRepoSearch, tColumn.ValueItems, tColumn.ValueItemsSqlParams);
			}
		}


		private void GridView_FocusedColumnChanged(System.Object x, FocusedColumnChangedEventArgs y)
		{
			try
			{
				this.COut(aou.atu.yr(), aou.atu.c());
				// The previous column is recorded before any early return, so pLastCol stays
				// correct even when loading or repositioning suppresses the rest of the handler.
				this.pLastCol = (object)y.PrevFocusedColumn == null ? -1 : y.PrevFocusedColumn.ColumnHandle;
				FocusedRowChangedEventArgs tRowEv = null;
				// This completes a combined move flagged by the row handler. The flag is reset and
				// a row argument is built from pLastRow, so a single call to
				// ProcesaCambioFilaColumna reports both the row and the column change.
				if (this.pCambiaFilaYColumna)
				{
					this.pCambiaFilaYColumna = false;
					tRowEv = new FocusedRowChangedEventArgs((int)pLastRow, this.gridView.FocusedRowHandle);
				}
				else
					this.pLastRow = (DraviVex.Valor)((object)y.PrevFocusedColumn == null ? -1 : this.gridView.FocusedRowHandle);

				this.pCurrentCol = (object)y.FocusedColumn == null ? -1 : y.FocusedColumn.AbsoluteIndex;
				
				string tSentencias = aou.atu.yS();
                this.COut(tSentencias, $"{aou.atu.ys()}{pLastCol}{aou.atu.yT()}{pLastRow}{aou.atu.XZ()}{pCurrentCol}{aou.atu.yt()}{pCambiaFilaYColumna}");

                if (this.pCargandoDatos)  // estamos cargado datos????
                {
                    this.COut(aou.atu.yS(), aou.atu.yU());
                    return;
                }


                if (this.pCreandoColumna)
                {
                    this.COut(aou.atu.yS(), aou.atu.yu());
                    return;
                }

                if (pReposicionando)
                {
                    this.COut(aou.atu.yS(), aou.atu.yV());
                    return;
                }

                if (pLimpiandoGrid)
                {
                    this.COut(aou.atu.yS(), aou.atu.yv());
                    return;
                }

                this.ProcesaCambioFilaColumna(tRowEv, y);
			}
			catch (Exception tError)
			{
				pCn.Tr.Trace(TorvoDex.TracerOrigen.TError, aou.atu.wk(), aou.atu.yr(), 0, tError.Message, false);
			}
		}


		private void GridView_FocusedRowChanged(System.Object x, FocusedRowChangedEventArgs y)
		{
			string tSentencias = aou.atu.yW();
            this.COut(tSentencias, $"{aou.atu.ys()}{y.PrevFocusedRowHandle}{aou.atu.yw()}{y.FocusedRowHandle}{aou.atu.yX()}{pCurrentCol}{aou.atu.yx()}{pDestinationCol}");

            // Row changes caused by saving, or by a failed save, must not re-trigger object
            // assignment or host events.
            if (this.pRowValidatedBeforeRowUpdated || this.pErrorGuardandoCambios)  // guardando, uso procesando cambio de fila por guardar
            {
                this.COut(aou.atu.yW(), aou.atu.yY());
                return;
            }


            if (pCargandoDatos)  // estamos cargado datos????
            {
                this.COut(aou.atu.yW(), aou.atu.yy());
                return;
            }

            if (pReposicionando) // por posicionamiento
            {
                this.COut(aou.atu.yW(), aou.atu.yV());
                return;
            }


            //Si pintando evitamos job
            if ((this.pArray as DataAccess.XArrayDB)?.IsRediming == true)
            {
                this.COut(aou.atu.yW(), aou.atu.yZ());
                return;
            }


            // exceptuando que sea muy raro que haya cambiado la columna actual en vez de la fila actual
            if (this.gridView.FocusedColumn != null)
                if (this.gridView.FocusedColumn.AbsoluteIndex != this.pCurrentCol || (pDestinationCol != -1 && this.gridView.FocusedColumn.AbsoluteIndex != this.pDestinationCol))
                {
                    this.pCurrentCol = this.gridView.FocusedColumn.AbsoluteIndex;
                    if (!this.pSettingBookmark && !this.pProcesandoCambioFoco)
                    {
                        this.pCambiaFilaYColumna = true;
                        this.COut(aou.atu.yW(), aou.atu.yz());
                    }
                }

            // pLastRow holds the raw previous handle here. ProcesaCambioFilaColumna turns negative
            // handles into DBNull.
            this.pLastRow = (DraviVex.Valor)y.PrevFocusedRowHandle;
            this.COut(aou.atu.yW(), aou.atu.ZA() + pLastRow);
            this.pCurrentRow = y.FocusedRowHandle;
            this.pBookmark = (DraviVex.Valor)y.FocusedRowHandle;
            this.pLastCol = this.pCurrentCol;
            this.ProcesaCambioFilaColumna(y, null);
		}


		private void GridView_SelectionChanged(object x, DevExpress.Data.SelectionChangedEventArgs y)
		{
			if (!this.MultiSeleccion)
                return;
			string tSentencias = aou.atu.Za();
			this.COut(tSentencias, $"{aou.atu.ZB()}{y.Action}{aou.atu.Zb()}{y.ControllerRow}");
            GridSelChangeEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Resolves the business object for the focused row according to the add-new mode.
        /// Unhandled modes and a null collection return null. When z is true and a row is focused,
        /// the row is updated from the object's key fields.
        /// </summary>
        private TorvoDex.IItem DameObjetoFilaActual(DraviVex.Valor x, DraviVex.EAddNewModeConstants y, bool z = true)
		{
			TorvoDex.IItem tObj = null;
			switch (y)
			{
				case DraviVex.EAddNewModeConstants.etAddNewFromCollection:
				case DraviVex.EAddNewModeConstants.etAddNewFromArray:
					if (this.pColeccion == null)
                        return tObj;

                    if (this.Agregar)
                    {
                        tObj = this.ObtenObjeto(true, DraviVex.ValorEmpty.Value, null);
                    }
                    break;
				case DraviVex.EAddNewModeConstants.etEditarDesdeColeccion:
					if (this.EditarPorObjeto)
					{
                        DataRowView tCurrent = (DataRowView)this.gridView.GetFocusedRow();
						if (tCurrent != null)
						{
							// The last column of the row's table holds the bookmark (key). A new
							// object is fetched only when the cached object is missing, new, or
							// has a different key.
							DraviVex.Valor tBookmark = new DraviVex.Valor(tCurrent[tCurrent.Row.Table.Columns.Count - 1]);
							if (this.pObjeto == null || this.pObjeto.Nuevo || this.pObjeto[aou.atu.Bb()] != (DraviVex.Valor)tBookmark)
								tObj = this.ObtenObjeto(false, x, this.Array);
							else
								tObj = this.pObjeto;
						}
					}
					break;
				default:
					return tObj;
			}
			// No row is focused while the filter row is active, except on the new record row, so
			// nothing is synchronised then.
			if (tObj != null && z && (object)this.gridView.GetFocusedRow() != null) // siempre si estamos en filter no existe fila seleccionada salvo cuando está posicionado en la fila de registro nuevo
                   this.SincronizaFilaConObjeto((TorvoDex.IItem)tObj);
			return tObj;
		}


		/// <summary>
		/// x selects add mode. In edit mode, y must not be blank, otherwise null is returned. z is
		/// not used in the code shown.
		/// </summary>
		private TorvoDex.IItem ObtenObjeto(bool x, 
									 DraviVex.Valor y,
									 DraviVex.IXArrayDB z)
		{
			TorvoDex.IItem tObj = null;
			if (x) // modo añadir
			{
                if (!string.IsNullOrEmpty(this.pCampoFiltro))
				{
					// obj en la colección del filtrado
					DraviVex.Valor tFieldValue = this.GetValue(this.pCampoFiltro);
					// A blank filter field value falls back to the object type of the first filter
					// entry. Any other value must exist as a key in pFiltros, or a
					// KeyNotFoundException is thrown.
					string sKey = (tFieldValue.IsBlank() ? this.pFiltros.First().Value.TipoObjeto : this.pFiltros[(string)tFieldValue].TipoObjeto);
					
					TorvoDex.IItem tNew = (TorvoDex.IItem)this.pObj.DameObjStr(sKey, true);
					tNew.Padre = this.pColeccion;
					tNew.Nuevo = true;
					tNew.AsignaClaves(this.pColeccion.Claves);
					return tNew;
				}
				else
				{
					return ((TorvoDex.IItemColeccion)this.pColeccion).Add(null);
				}
			}
			{ // modo edición..
				// no se que se está pintando, ¿¿¿¿datos de colección????? o array de datos.?????
				if (!LorlaRo.CUtil.IsBlank(y))
				{
                    if (this.CargaObjetos)  //Pintando con datos de colección-> Cargando los objetos..
                    {
                        // When objects are preloaded, the last slot of the array row y holds the
                        // id used to look the object up in pObjetos.
                        int lngId = (int)this.Array[(int)y, this.pArray.UpperBound(2)];
						return (TorvoDex.IItem)this.pObjetos[(DraviVex.Valor)lngId];
                    }
					DataRowView tCurrent = (DataRowView)this.gridView.GetFocusedRow();
					DraviVex.Valor tBookmark = new DraviVex.Valor(tCurrent[tCurrent.Row.Table.Columns.Count - 1]);
					// A blank bookmark marks the new record row, so a fresh item is added to the
					// collection instead of being fetched.
					if (LorlaRo.CUtil.IsBlank(tBookmark))// nuevo, está posicionado en la última fila
					{
                        return ((TorvoDex.IItemColeccion)this.pColeccion).Add(null);
                    }
					else // en edición..
					{
						if (!string.IsNullOrEmpty(this.pCampoFiltro))
						{
                            DraviVex.Valor tFieldValue = this.GetValue(this.pCampoFiltro);
                            string sKey = (tFieldValue.IsBlank() ? this.pFiltros.First().Key : (string)tFieldValue);
                            string sColl = this.pFiltros[sKey].Coleccion;
                            TorvoDex.IItem tEdit = (TorvoDex.IItem)this.pObj.DameObjeto(sColl, aou.atu.ZC(), new DraviVex.Valor[] { tBookmark }, false, false, false);
							tEdit.Padre = this.pColeccion;
							return tEdit;
						}
						else // estamos en la misma colección pero cambia el Order
						{
							if (this.pColeccion != null)
							{
                                tObj = (TorvoDex.IItem)this.pObj.DameObjeto(this.pColeccion.Tipo, aou.atu.ZC(), new DraviVex.Valor[] { tBookmark }, false, false, false);
								if (tObj == null)
									return null; // si no consigue objeto...
								else
									tObj.Padre = this.pColeccion;
							}
						}
					}
				}
			}
			return tObj;
		}

		/// <summary>
		/// Copies only key fields from the object into the focused DataRowView.
		/// </summary>
		private void SincronizaFilaConObjeto(TorvoDex.IItem x)
		{
			// esto es posible que no lo puedo hacer...para que funcione la sincronía entre propiedades y grid pintando los objetos
			// no pintando arrays de objetos
            DataRowView tCurrent = (DataRowView)this.gridView.GetFocusedRow();
            if (tCurrent == null) return;
			

            foreach (ICntGridUsuarioColumn tColumn in this.gridView.Columns)
            {
                string name = string.IsNullOrEmpty(tColumn.CampoObjeto) ? tColumn.Nombre : tColumn.CampoObjeto;
                if (x.Claves.ContainsKey(name))
                {
                    DevExpress.XtraGrid.Columns.GridColumn tGridColumn = tColumn as DevExpress.XtraGrid.Columns.GridColumn;
                    DraviVex.Valor tValue = x[name];

                    // OJO si ponemos el valor en la fila activa en el datatable en U.N.O no funcionará cuando meta el objeto ya tendrá el valor antiguo
                    // así que lo ponemos después de haber salido del grid o sea no poner nada en la fila activa..
                    if (!this.gridView.IsEditing || this.gridView.FocusedColumn != tGridColumn)
                    {
                        // An empty value clears the cell to DBNull only if the cell is not already
                        // blank, which avoids needless row change notifications.
                        if (tValue.IsEmpty())
                        {
                            DraviVex.Valor tAux = new DraviVex.Valor(tCurrent[name]);
                            if (!tAux.IsBlank())
                                tCurrent[name] = DBNull.Value;
                        }
                        else
                        {
                            // A blank value is written as DBNull into DateTime columns, because a
                            // DateTime column cannot store a blank value.
                            if (tValue.IsBlank() && tCurrent.Row.Table.Columns[name].DataType == typeof(System.DateTime))
                            {
                                tCurrent[name] = DBNull.Value;
                            }
                            else
                            {
                                tCurrent[name] = tValue.ToObject();
                            }
                        }
                    }
                }

            }
		}
      

		/// <summary>
		/// Swaps the tracked object. The PropertyChanged handler is detached from the old object
		/// before it is attached to the new one, so no object stays subscribed twice. Assigning the
		/// same instance again does nothing and raises no ItemSelected.
		/// </summary>
		private void AsignaObjetoActual(TorvoDex.IItem x)
		{
			string tDescripcion = x == null ? aou.atu.c() : x.Descripcion;
			int tKey = x == null ? 0 : (int)x[aou.atu.Bb()];
            if (this.pObjeto == x)
                return;

            this.COut(aou.atu.Zc(), $"{aou.atu.ZD()}{tDescripcion}{aou.atu.Zd()}{tKey}");
			if (this.pObjeto != null)
			{
				this.pObjeto.PropertyChanged -= new TorvoDex.IItem.PropertyChangedEventHandler(this.Objeto_PropertyChanged);
                pObjeto = null;
			}
			this.pObjeto = (TorvoDex.IItem)x;
			if (this.pObjeto != null)
            {
                this.pObjeto.PropertyChanged += new TorvoDex.IItem.PropertyChangedEventHandler(this.Objeto_PropertyChanged);
	
                // OJO ojo Processing | Switching becuase of row/col change
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this.pObjeto, this.pObjeto.Nuevo, null));
            }
		}


		private void Objeto_PropertyChanged(object x, TorvoDex.PropertyChangedEventArgs y)
		{
            // OJO Ao me di cuenta porque algunas propiedades de los objetos(colecciones por ejemplo) que no están,
			// en el grid me daban error. ¿Era realmente necesario actualizar la fila actual de l agrid?¿para qué? o sólo
			// debe hacerse cuando hay una columna afectada
			if (!this.ExisteColumna(y.Propiedad.Key))
				return;
			// The value is written back only when it differs, which avoids a write and a change
			// notification loop between the grid and the object.
			if (this.GetValue(y.Propiedad.Key) != y.Propiedad.Value)
                this.SetValue(y.Propiedad.Key, y.Propiedad.Value);
		}

		private void ProcesaDobleClickColumna(ICntGridUsuarioColumn x, System.EventArgs y)
		{
            try
            {
                if (!string.IsNullOrEmpty(x.Coleccion) && !string.IsNullOrEmpty(x.ColeccionWhere))
                {
                    this.pColeccionMostrada = false;
                    DraviVex.Valor[] tListaValores;
                    string tNewWhere = this.pCn.Obj.RellenaParametrosSql(x.ColeccionWhere, this, out tListaValores);
                    // OJO NO uso llaves ( a veces por consistencia de datos son irrecuperables)
                    TorvoDex.IColecciones tColl = this.pObj.DameColeccion(x.Coleccion, tNewWhere, tListaValores, false, false, false);
                    // The related collection opens only if it holds at least one record, and
                    // pColeccionMostrada reports whether it was shown.
                    if (tColl.Count(true) > 0)
                    {
                        tColl.Show((DraviVex.IForm)(object)this.ParentForm, false, false);
                        this.pColeccionMostrada = true;
                    }

                }
                pLastDoubleClick = System.DateTime.Now;
				GridDblClickEvent?.Invoke(this, y);
				
				// tb ejecutamos por coherencia script float que se llama hijo xxx o xxx_yyy siendo el nombre del form
                // ojo la clase tiene que llamarse iguall ahí controlado. Buscará todos los form de la App y si encuentra clase
                // con ese nombre al ejecutar le pasaremos el obj al constructor
				// el objeto utilizado debe implementar el interface
                if (this.ActivarScripts)
                {
                    this.EjecutaScript(aou.atu.ZE());
                }
            }
            catch (Exception tError)
            {
                pCn.Tr.Trace(TorvoDex.TracerOrigen.TError, aou.atu.wk(), aou.atu.Ze(), 0, tError.Message, false);
            }
        }

        private void GridView_DoubleClick(object x, System.EventArgs y)
		{
			try
			{
				// OJO hay veces que dispara el evento 2 veces...si fueera así hacemos un control
				if (this.pProcesandoDoubleClick)
				{ // OJO doble click en cabecera sólo para orden?????????
					if (y is DevExpress.Utils.DXMouseEventArgs)
						(y as DevExpress.Utils.DXMouseEventArgs).Handled = true;
					return;
				}
				this.pProcesandoDoubleClick = true;
				DXMouseEventArgs tArgs = y as DevExpress.Utils.DXMouseEventArgs;
                this.COut(aou.atu.ZF(), $"{aou.atu.Zf()}{tArgs.Location}");

                GridHitInfo tGridHit = this.gridView.CalcHitInfo(tArgs.Location);
                if (tGridHit.InRow || tGridHit.InRowCell)
                {
                    if (tGridHit.Column != null)
                    {
                        ICntGridUsuarioColumn tColumn = (ICntGridUsuarioColumn)tGridHit.Column;
                        this.ProcesaDobleClickColumna(tColumn, y);

			        }
                }
                // The flag is also reset in the catch block, so an exception cannot leave
                // double-click blocked for good.
                this.pProcesandoDoubleClick = false;
			}
			catch (Exception ex)
			{
				pCn.Tr.Trace(TorvoDex.TracerOrigen.TError, aou.atu.wk(), aou.atu.ZG(), 0, ex.Message, false);
				this.pProcesandoDoubleClick = false;
			}
		}

		private void GridView_KeyPress(object x, KeyPressEventArgs y)
		{
			string tSentencias = aou.atu.Zg();
            this.COut(tSentencias, $"{aou.atu.ZH()}{y.KeyChar}");
			// Backspace, tab, escape and enter keep their normal grid behaviour and raise no
			// GridKeyPress.
			if (y.KeyChar.Equals('\x0008') || y.KeyChar.Equals('\t') || y.KeyChar.Equals('\x001b') || y.KeyChar.Equals('\r'))
				return;
			if (!Enabled)
			{
				// A disabled control consumes the key and also raises no GridKeyPress.
				y.Handled = true;  // Aqui chupamos la tecla, no se propaga a través del teclado
				return;
			}
			// The typed character opens a search only on an editable, non-read-only column that
			// has an editor, when no editor is open yet.
			if (this.gridView.Editable)
				if (this.gridView.ActiveEditor == null)
					if (this.gridView.FocusedColumn != null)
						if (this.gridView.FocusedColumn.ColumnEdit != null)
                            if (!this.gridView.FocusedColumn.OptionsColumn.ReadOnly)
                            {
								string tFirstLetter = y.KeyChar.ToString() ;
								RepositoryItemListaValores tRepoSearch = (RepositoryItemListaValores)this.gridControl.RepositoryItems[aou.atu.XU() + this.CampoActual];
								RepositoryItemButtonEdit tRepoButtonEdit = (RepositoryItemButtonEdit)this.gridControl.RepositoryItems[aou.atu.Zh() + this.gridView.FocusedColumn.FieldName];

								if (tRepoSearch != null)
								{	
									// OJO si es nuevo lo genera
                                    if (this.gridView.FocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle && this.gridView.GetRow(this.gridView.FocusedRowHandle) == null)
                                        // esto lo hago porque cuando grid solo lectura por colección al editar no automáticamente no añade la fila nueva
                                        this.gridView.AddNewRow();
		
                                    // lanzamos el editor
		                            this.gridView.ShowEditor();

		                            DevExpress.XtraEditors.SearchLookUpEdit tFocusedEdit = null;
		                            if (this.gridView.ActiveEditor is SearchLookUpEdit)
		                              tFocusedEdit = (SearchLookUpEdit)this.gridView.ActiveEditor;

		                            if (tFocusedEdit != null)
		                            {
			                            TextEdit tEditor = this.DameTextoBusqueda(tFocusedEdit);
			                            if (tEditor != null)
			                            {
				                            tEditor.Text = tFirstLetter; // lo asignamos al textedit 
				                            // The caret goes after the single typed letter, so the
				                            // next keys continue the search text.
				                            tEditor.SelectionStart = 1;
				                            y.Handled = true; // Le paso el control al editor.
			                            }
		                            }
								}
                                else if (tRepoButtonEdit != null)
                                {
									// Ahora tenemos el stopper en el repobutton para detectar el evento haber recibido el foco y así poder poner letra por letra la búsqueda
									// ya que los botones obligan a escribir de una vez
									TextEdit tEditor = null;
									// The editor instance is captured through the repository's
									// Enter event, because ShowEditor does not return it.
									EventHandler tNavStpo = (obj, evt) =>
									{
										tEditor = obj as TextEdit;
									};

									tRepoButtonEdit.Enter += tNavStpo;//

									// igualmente llamamos el editor que lo capturará 
									this.gridView.ShowEditor();

									// necesario porque se comparte con otra columna
									tRepoButtonEdit.Enter -= tNavStpo;

									if (tEditor != null)
									{
										tEditor.Text = tFirstLetter; // lo asignamos al textedit 
										tEditor.SelectionStart = tEditor.Text.Length;
										tEditor.SelectionLength = 0;
										y.Handled = true; // Le paso el control al editor.
									}
								}
							}

			// esto en todos los casos tanto para grid edit o sólo lectura
			GridKeyPressEvent?.Invoke(this, new GridKeyPressEventArgs(y.KeyChar));
		}

		/// <summary>
		/// Returns the popup's search text box, or null when the popup form or the search popup
		/// control is missing.
		/// </summary>
		private TextEdit DameTextoBusqueda(SearchLookUpEdit x)
		{
			// obtenemos el popup
			DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm tPopupForm = (DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm)((DevExpress.Utils.Win.IPopupControl)x).PopupWindow;
			if (tPopupForm == null)
				return null;

			SearchEditLookUpPopup tPopupControl = null;
			// Loop to find PopupControl in the popup form
			foreach (var ctrl in tPopupForm.Controls)
			{
				if (ctrl is SearchEditLookUpPopup)
				{
					tPopupControl = (SearchEditLookUpPopup)ctrl;
					break;
				}
			}

			if (tPopupControl == null)
				return null;
		
			var tTextEdit = tPopupControl.FindTextBox;
			return tTextEdit;			
		}
	}
}
