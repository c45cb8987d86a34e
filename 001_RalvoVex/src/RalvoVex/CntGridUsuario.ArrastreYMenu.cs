/*
 * Handles drag-and-drop, decimal key input, header framing, cell tooltips and the context menus of
 * the user grid. Drags wrap their data in a Transferencia.DataDragDrop adapter, translate between
 * WinForms DragDropEffects and OLEDropEffectConstants, and raise OLE-style events for subscribers.
 * OnGridDragOver and OnGridDragDrop share pDragOverProcesado, so a drop is processed only after a
 * handled drag-over. The row menu is built from tool definitions: CreateDefaultMenuTools,
 * CreateObjectMenuTools and CreateProcessMenuTools fill pMenu, OnGridPopupMenuShowing sets their
 * visibility, and AddMenuItem turns them into DevExpress items, nesting children by Padre. Clicks
 * on these items end in PerformItemClick, which dispatches by tool name or group.
 */
using DraviVex;
using WelveRia;
using TorvoDex;
using LorlaRo;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RalvoVex;

public partial class CntGridUsuario : XtraUserControl, ICntGridUsuario, IControl, IControlResizable, IControlScriptable, IControlArray, IControlFont
{
	/// <summary>
	/// Drags the row under pGridHitInfo as a copy and does nothing when that handle has no row.
	/// GridOLEStartDragEvent is raised before the drag starts. OLECompleteDrag and
	/// GridOLECompleteDrag are raised after it ends, with the result converted to an OLE constant.
	/// </summary>
	public void OLEDrag()
	{
		object row = gridView.GetRow(pGridHitInfo.RowHandle);
		if (row == null)
		{
			return;
		}
		Transferencia.DataDragDrop dragAdapter = new Transferencia.DataDragDrop(new DataObject(row), this, null, true);
		DragDropEffects effect;
		OLEStartDragEventArgs e = new OLEStartDragEventArgs(dragAdapter, (int)DragDropEffects.Copy);
		GridOLEStartDragEvent?.Invoke(this, e);
		(base.FindForm() as Form).focusRestoreControl = this;
		// DoDragDrop blocks until the drop finishes or is cancelled and returns the effect the
		// target accepted.
		effect = DoDragDrop(row, DragDropEffects.Copy);
		OLECompleteDragEventArgs e2 = new OLECompleteDragEventArgs(dragAdapter.ToOLEDropEffect(effect));
		OLECompleteDrag?.Invoke(this, e2);
		GridOLECompleteDrag?.Invoke(this, e2);
	}

	/// <summary>
	/// Converts the current effect to its OLE constant and passes it by ref, so OLEDragOverEvent
	/// handlers can replace it. The result is then mapped back onto e.Effect.
	/// </summary>
	private void OnGridDragOver(object sender, DragEventArgs e)
	{
		Transferencia.DataDragDrop dragAdapter = new Transferencia.DataDragDrop(e.Data, this, null, true);
		OLEDropEffectConstants oleEffect = dragAdapter.ToOLEDropEffect(e.Effect);
		int keyboard = (int)ModifierKeys;
		// Button and state are fixed values here and do not reflect the actual mouse state.
		MouseButtons button = MouseButtons.Left;
		int lState = 2;
		// The cursor position is converted to this control's client coordinates, because
		// DragEventArgs gives screen coordinates.
		Point point = PointToClient(Cursor.Position);
		int x = point.X;
		point = PointToClient(Cursor.Position);
		OLEDragOverEventArgs oLEDragOverEventArgs = new OLEDragOverEventArgs(dragAdapter, ref oleEffect, keyboard, button, x, point.Y, lState);
		OLEDragOverEvent?.Invoke(sender, oLEDragOverEventArgs);
		// Only Scroll, Copy and Move map back. Any other value, including combined flags, becomes
		// None, and that refuses the drop at this point.
		switch (oLEDragOverEventArgs.Effect)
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
		// Marks that a drag-over was handled, which lets the next OnGridDragDrop proceed.
		pDragOverProcesado = true;
	}

	private void OnGridDragDrop(object sender, DragEventArgs e)
	{
		// pDragOverProcesado is set only by OnGridDragOver and cleared below. A drop counts only if a drag-over
		// was handled here since the last drop.
		if (!pDragOverProcesado)
		{
			return;
		}
		Transferencia.DataDragDrop dragAdapter = new Transferencia.DataDragDrop(e.Data, this, null, true);
		OLEDropEffectConstants effect = dragAdapter.ToOLEDropEffect(e.Effect);
		int keyboard = (int)ModifierKeys;
		MouseButtons button = MouseButtons.Left;
		// e.X and e.Y are screen coordinates and are passed unchanged, unlike the client
		// coordinates sent in drag-over.
		int xPosition = e.X;
		int yPosition = e.Y;
		OLEDragDropEventArgs oLEDragDropEventArgs = new OLEDragDropEventArgs(dragAdapter, effect, button, keyboard, xPosition, yPosition);
		OLEDragDrop?.Invoke(sender, oLEDragDropEventArgs);
		GridOLEDragDrop?.Invoke(sender, oLEDragDropEventArgs);
		// The source control is whatever OLEDrag last stored in focusRestoreControl, cast to
		// IControl.
		DragDropEventArgs dragDropEventArgs = new DragDropEventArgs((IControl)(base.FindForm() as Form).focusRestoreControl, e.X, e.Y);
		DragDrop?.Invoke(sender, dragDropEventArgs);
		// Cleared so that a later drop with no new drag-over is ignored.
		pDragOverProcesado = false;
	}

	private void OnGridDragEnter(object sender, DragEventArgs e)
	{
		// Offers all three effects on entry. OnGridDragOver then narrows them to the one its
		// handlers choose.
		e.Effect = DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy;
	}

	/// <summary>
	/// In decimal columns both '.' and ',' become ',', so either key types the comma separator.
	/// This requires a focused column.
	/// </summary>
	private void OnGridKeyPress(object sender, KeyPressEventArgs e)
	{
		if (gridView.FocusedColumn.ColumnType == typeof(decimal))
		{
			if (e.KeyChar == '.' || e.KeyChar == ',')
			{
				e.KeyChar = ',';
			}
		}
	}

	private void OnGridCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
	{
		if (pMarcoCabeceras)
		{
			// Draws a 2-pixel frame in pColorMarcoCabeceras around each header's bounds when
			// pMarcoCabeceras is set.
			Pen pen = new Pen(pColorMarcoCabeceras, 2f);
			e.Graphics.DrawRectangle(pen, e.Bounds);
		}
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		base.OnSizeChanged(e);
		// Recomputes column widths after every resize, so they follow the control's size.
		SetColumnsWidth();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		// Runs once, on the first paint. The loop pumps messages with DoEvents until
		// backgroundWorker1 finishes, so the code after it sees the finished background work.
		if (!pMostrado)
		{
			pMostrado = true;
			while (backgroundWorker1.IsBusy)
			{
				Application.DoEvents();
			}
			if (pArray != null && pArray.UpperBound(2) > 0)
			{
				// Simulates a focus change from row -1 to the focused row, so row and column
				// processing runs once for the first display. This happens only when pArray's
				// upper bound on dimension 2 is above zero.
				ProcesaCambioFilaColumna(new FocusedRowChangedEventArgs(-1, gridView.FocusedRowHandle), (FocusedColumnChangedEventArgs)null);
			}
		}
	}

	protected override void OnParentChanged(EventArgs e)
	{
		base.OnParentChanged(e);
		// When pCn is set, any docking other than None is reset whenever the parent changes.
		if (pCn != null && Dock != 0)
		{
			Dock = DockStyle.None;
		}
	}

	private void OnToolTipGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
	{
		// Fills a tooltip only when none is set yet, the mouse is over gridControl, and cell tips
		// are enabled. Below that, it acts only over a row cell.
		if (e.Info != null || e.SelectedControl != gridControl || CellTips == ECellTipPresentationConstants.dbgNoCellTips)
		{
			return;
		}
		GridHitInfo gridHitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
		if (!gridHitInfo.InRowCell)
		{
			return;
		}
		// The text is built for the focused cell and the focused column, not for the cell under
		// the mouse.
		B.StyleDisp appearance = new B.StyleDisp(gridView.Appearance.FocusedCell, gridView.FocusedColumn);
		// Holds the focused row handle, or -5 when that handle is negative.
		int lColumnNumber = ((gridView.FocusedRowHandle < 0) ? (-5) : gridView.FocusedRowHandle);
		GridFetchCellTipsEventArgs fetchArgs = new GridFetchCellTipsEventArgs(gridView.FocusedColumn.AbsoluteIndex, lColumnNumber, ResourceStrings.c(), true, appearance);
		GridFetchCellTipsEvent?.Invoke(this, fetchArgs);
		string cellTip = fetchArgs.CellTip;
		// Falls back to ToolTipText when handlers leave CellTip empty. No tooltip is shown when
		// both are empty.
		if (string.IsNullOrEmpty(cellTip))
		{
			cellTip = ToolTipText;
		}
		if (!string.IsNullOrEmpty(cellTip))
		{
			e.Info = new ToolTipControlInfo(ResourceStrings.c(), cellTip);
		}
	}

	/// <summary>
	/// Has three branches. Row and cell menus are rebuilt from the tool collections, column-header
	/// menus get their built-in items shown or hidden, and the group panel gets a new user menu. On
	/// a design form no menu is allowed.
	/// </summary>
	private void OnGridPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
	{
		string type = ResourceStrings.wx();
		bool condicionAsignada;
		string ownerCollection;
		GridBeforeShowMenuEventArgs gridBeforeShowMenuEventArgs;

		Traza(type, ResourceStrings.wY() + e.MenuType + ResourceStrings.wy() + e.HitInfo.RowHandle);
		if (((IControl)this).IsInDesignForm())
		{
			e.Allow = false;
		}
		else if (e.MenuType == GridMenuType.Row || e.HitInfo.HitTest == GridHitTest.RowCell)
		{
			int rowPosition = e.HitInfo.RowHandle;
			// Refuses the menu when the control is disabled. It also refuses negative handles,
			// such as group rows, unless the hit is a row cell or the handle is -2147483647. That
			// handle does get a menu, but without the edit, delete, zoom or object items.
			if (!Enabled || (rowPosition < 0 && rowPosition != -2147483647 && e.HitInfo.HitTest != GridHitTest.RowCell))
			{
				e.Allow = false;
				return;
			}
			CreateDefaultMenuTools();
			if (!string.IsNullOrEmpty(MenuColeccion) && rowPosition >= 0)
			{
				// For a data row, looks up the MenuColeccion object by the number stored in Array
				// at that row handle and the last column index. When found, its own Menu() is
				// shown and the grid menu is suppressed.
				IItem item = (IItem)pCn.Obj.DameObjeto(MenuColeccion, ResourceStrings.Qa(), new Valor[1] { LorlaRo.CUtil.VGetNumber(Array[rowPosition, gridView.Columns.Count - 1]) }, false, false, false);
				if (item != null)
				{
					item.Padre = pColeccion;
					e.Allow = false;
					item.Menu();
					return;
				}
			}
			if (EditarPorObjeto && !OcultarMenuObjeto && rowPosition != -2147483647)
			{
				CreateObjectMenuTools();
				CreateProcessMenuTools();
			}
			// Uses the column under the mouse, else the focused column. With neither, it returns
			// before any menu is built.
			GridColumn gridColumn = ((e.HitInfo.Column != null) ? e.HitInfo.Column : gridView.FocusedColumn);
			if (gridColumn == null)
			{
				return;
			}
			// The column must implement ICampoGrid here, because obj is used directly below.
			ICampoGrid obj = gridColumn as ICampoGrid;
			string tipo = ((pColeccion != null) ? pColeccion.Tipo : ResourceStrings.c());
			// A column with its own Coleccion takes precedence over the grid collection's Tipo.
			string text = (string.IsNullOrEmpty(obj.Coleccion) ? tipo : obj.Coleccion);
			// The view item's Tag is reset on every showing. PerformItemClick reads a blank Tag as
			// "view Seleccionado" and a column name as "view that column's object", so an old
			// value must not carry over.
			pMenu[new Valor(ResourceStrings.wZ())].Tag = new Valor(ResourceStrings.c());
			if (!string.IsNullOrEmpty(text))
			{
				ownerCollection = (string)pObj[new Valor(text)][ResourceStrings.Qd()];
				pMenu[new Valor(ResourceStrings.wZ())].Caption = LorlaRo.CUtil.Sprintf(pCn.Traducir(19702, ResourceStrings.wz()), pObj[new Valor(ownerCollection)][ResourceStrings.cc()]);
				if (!string.IsNullOrEmpty(obj.Coleccion))
				{
					// Only columns with their own collection store their name, which sends the
					// click through the column lookup in PerformItemClick.
					pMenu[new Valor(ResourceStrings.wZ())].Tag = obj.Nombre;
				}
				pMenu[new Valor(ResourceStrings.wZ())].IdIcono = pObj[new Valor(ownerCollection)].Icono1;
				GetValue((string)obj.Nombre).IsBlank();
			}
			// Sets when the view item shows. A column collection needs a non-empty column value.
			// Otherwise Ver needs Coleccion to be non-null. Example: Ver true and Coleccion null
			// hide it.
			condicionAsignada = Ver;
			if (!string.IsNullOrEmpty(obj.Coleccion))
			{
				condicionAsignada = !string.IsNullOrEmpty((string)obj.Column.Value);
			}
			else if (Ver)
			{
				condicionAsignada = Coleccion != null;
			}
			pMenu[new Valor(ResourceStrings.wZ())].Visible = condicionAsignada;
			if (Eliminar || Editar)
			{
				// These three lines set the zoom, commit and delete items, which PerformItemClick
				// handles as Zoom, UpdateCurrentRow and DeleteRow. Zoom also needs obj.Zoom.
				// Commit is enabled only while the focused row has unsaved changes.
				pMenu[new Valor(ResourceStrings.XA())].Visible = rowPosition != -2147483647 && obj.Zoom && !OcultarMenu;
				pMenu[new Valor(ResourceStrings.Xa())].Visible = rowPosition != -2147483647 && Editar && !OcultarMenu;
				pMenu[new Valor(ResourceStrings.Xa())].Enabled = rowPosition != -2147483647 && gridView.FocusedRowModified;
				pMenu[new Valor(ResourceStrings.XB())].Visible = rowPosition != -2147483647 && Eliminar && !OcultarMenu;
			}
			else
			{
				pMenu[new Valor(ResourceStrings.XB())].Visible = false;
				pMenu[new Valor(ResourceStrings.Xa())].Visible = false;
				pMenu[new Valor(ResourceStrings.XA())].Visible = false;
			}
			gridBeforeShowMenuEventArgs = new GridBeforeShowMenuEventArgs();
			// Subscribers see the menu after visibility is set and can cancel it through ACancel.
			BeforeShowMenuEvent?.Invoke(this, gridBeforeShowMenuEventArgs);
			if (gridBeforeShowMenuEventArgs.ACancel)
			{
				e.Allow = false;
				return;
			}
			// An existing menu is cleared and reused. Otherwise a new GridViewMenu is created.
			if (e.Menu != null)
			{
				((DXSubMenuItem)e.Menu).Items.Clear();
			}
			else
			{
				e.Menu = new GridViewMenu(gridView);
			}
			// Only top-level tools are added here, because AddMenuItem adds their children
			// recursively. User tools from pColToolsUser follow after the built-in ones.
			foreach (IAhoraTool iAhoraTool in pMenu.Items.Where((IAhoraTool t) => t.Padre == ResourceStrings.c()))
			{
				AddMenuItem(pMenu, iAhoraTool, ((DXSubMenuItem)e.Menu).Items);
			}
			foreach (IAhoraTool item2 in pColToolsUser.Items.Where((IAhoraTool t) => t.Padre == ResourceStrings.c()))
			{
				AddMenuItem(pColToolsUser, item2, ((DXSubMenuItem)e.Menu).Items);
			}
		}
		else if (e.MenuType == GridMenuType.Column)
		{
			// The built-in header items are found by Tag. Items that are missing are skipped.
			DXMenuItem dXMenuItem = ((DXSubMenuItem)e.Menu).Items.Where((DXMenuItem t) => (string)t.Tag == ToolAlphabeticalOrder).FirstOrDefault();
			if (dXMenuItem != null)
			{
				dXMenuItem.Visible = PermitirGuardarConfiguracionUsuario;
			}
			DXMenuItem dXMenuItem2 = ((DXSubMenuItem)e.Menu).Items.Where((DXMenuItem t) => (string)t.Tag == ToolAlphabeticalAntiOrder).FirstOrDefault();
			if (dXMenuItem2 != null)
			{
				dXMenuItem2.Visible = PermitirGuardarConfiguracionUsuario;
			}
			DXMenuItem dXMenuItem4 = ((DXSubMenuItem)e.Menu).Items.Where((DXMenuItem t) => (string)t.Tag == ToolSortAscending).FirstOrDefault();
			if (dXMenuItem4 != null)
			{
				dXMenuItem4.Visible = PermiteOrdenarColumnas;
			}
			DXMenuItem dXMenuItem5 = ((DXSubMenuItem)e.Menu).Items.Where((DXMenuItem t) => (string)t.Tag == ToolSortDescending).FirstOrDefault();
			if (dXMenuItem5 != null)
			{
				dXMenuItem5.Visible = PermiteOrdenarColumnas;
			}
			DXMenuItem dXMenuItem6 = ((DXSubMenuItem)e.Menu).Items.Where((DXMenuItem t) => (string)t.Tag == ToolGroupBox).FirstOrDefault();
			if (dXMenuItem6 != null)
			{
				dXMenuItem6.Visible = PermiteAgruparColumnas;
			}
			DXMenuItem dXMenuItem7 = ((DXSubMenuItem)e.Menu).Items.Where((DXMenuItem t) => (string)t.Tag == ToolUnGroupBox).FirstOrDefault();
			if (dXMenuItem7 != null)
			{
				dXMenuItem7.Visible = PermiteAgruparColumnas;
			}
		}
		else
		{
			// Builds a user menu only for a group-panel hit that has no menu yet. Every item uses
			// handler E, which tells items apart by Tag.
			if (e.MenuType != GridMenuType.User || e.Menu != null || e.HitInfo.HitTest != GridHitTest.GroupPanel)
			{
				return;
			}
			e.Menu = new GridViewMenu(gridView);
			DXMenuItem dXMenuItem8 = new DXMenuItem(ResourceStrings.Xb(), E)
			{
				Tag = ResourceStrings.XC()
			};
			((DXSubMenuItem)e.Menu).Items.Add(dXMenuItem8);
			dXMenuItem8.Visible = PermiteOrdenarColumnas;
			// Without admin rights and Configurable, dXMenuItem8 still points to the first item,
			// so the else branch hides that first item instead.
			if (pCn.Sesion.EsAdmonUser && Configurable)
			{
				dXMenuItem8 = new DXMenuItem(ResourceStrings.UP(), E)
				{
					Tag = ResourceStrings.Xc()
				};
				((DXSubMenuItem)e.Menu).Items.Add(dXMenuItem8);
			}
			else
			{
				dXMenuItem8.Visible = false;
			}
			dXMenuItem8 = new DXMenuItem(ResourceStrings.pY(), E)
			{
				Tag = ResourceStrings.XD()
			};
			((DXSubMenuItem)e.Menu).Items.Add(dXMenuItem8);
			dXMenuItem8 = new DXMenuItem(ResourceStrings.Xd(), E)
			{
				Tag = ResourceStrings.XE()
			};
			((DXSubMenuItem)e.Menu).Items.Add(dXMenuItem8);
			// The submenu and its two items are added only for admin users.
			if (pCn.Sesion.EsAdmonUser)
			{
				DXSubMenuItem dXSubMenuItem = new DXSubMenuItem(ResourceStrings.Xe());
				((DXSubMenuItem)e.Menu).Items.Add(dXSubMenuItem);
				dXMenuItem8 = new DXMenuItem(ResourceStrings.XF(), E)
				{
					Tag = ResourceStrings.Xf()
				};
				dXSubMenuItem.Items.Add(dXMenuItem8);
				dXMenuItem8 = new DXMenuItem(ResourceStrings.XG(), E)
				{
					Tag = ResourceStrings.Xg()
				};
				dXSubMenuItem.Items.Add(dXMenuItem8);
			}
			if (PermitirGuardarConfiguracionUsuario)
			{
				dXMenuItem8 = new DXMenuItem(pCn.Traducir(0, ResourceStrings.XH()), E)
				{
					Tag = ResourceStrings.Xh()
				};
				((DXSubMenuItem)e.Menu).Items.Add(dXMenuItem8);
			}
		}
	}

	/// <summary>
	/// Creates the root menu tool and four buttons under it: view, commit, delete and zoom. It does
	/// this only once, because it returns when the root already exists.
	/// </summary>
	private void CreateDefaultMenuTools()
	{
		if (pMenu[new Valor(ResourceStrings.XI())] == null)
		{
			pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Menu)
			{
				Name = ResourceStrings.XI(),
				Padre = ResourceStrings.c()
			});
			pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Boton)
			{
				Name = ResourceStrings.wZ(),
				Padre = ResourceStrings.XI(),
				Caption = pCn.Traducir(1511, ResourceStrings.UN())
			});
			pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Boton)
			{
				Name = ResourceStrings.Xa(),
				Padre = ResourceStrings.XI(),
				Caption = pCn.Traducir(476, ResourceStrings.Xi()),
				IdIcono = 1035
			});
			pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Boton)
			{
				Name = ResourceStrings.XB(),
				Padre = ResourceStrings.XI(),
				Caption = pCn.Traducir(626, ResourceStrings.fs()),
				IdIcono = 1036
			});
			pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Boton)
			{
				Name = ResourceStrings.XA(),
				Padre = ResourceStrings.XI(),
				Caption = pCn.Traducir(5749, ResourceStrings.XJ()),
				IdIcono = 99
			});
		}
	}

	/// <summary>
	/// Builds the object submenu once per pMenu, only when Seleccionado is set and the submenu is
	/// absent. Its entries therefore stay those built for the first Seleccionado.Tipo seen.
	/// </summary>
	private void CreateObjectMenuTools()
	{
		if (Seleccionado != null && pMenu[new Valor(ResourceStrings.Xj())] == null)
		{
			IAhoraTool iAhoraTool4 = pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Menu)
			{
				Name = ResourceStrings.Xj(),
				Padre = ResourceStrings.XI(),
				Caption = ResourceStrings.Uc(),
				IniciaGrupo = true
			});
			int num = 0;
			// Rows come from the application cache, filtered by Seleccionado.Tipo. Rows whose
			// object permission includes ePerm_NotShow are skipped.
			foreach (DataRowView item3 in new DataView(pCn.CacheAplicacion(ResourceStrings.XK()), string.Format(ResourceStrings.Xk(), Seleccionado.Tipo), ResourceStrings.XL(), DataViewRowState.CurrentRows))
			{
				if ((pCn.Obj[new Valor(item3[ResourceStrings.Nm()].ToString())].Permision & EPermUsu.ePerm_NotShow) != EPermUsu.ePerm_NotShow)
				{
					pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Boton)
					{
						Name = item3[ResourceStrings.Nm()].ToString(),
						Padre = ResourceStrings.Xj(),
						Caption = item3[ResourceStrings.cc()].ToString(),
						Group = ResourceStrings.Xj(),
						IdIcono = pObj[new Valor(item3[ResourceStrings.Nm()].ToString())].Icono1
					});
					num++;
				}
			}
			// The submenu stays hidden when no entry passed the permission check.
			iAhoraTool4.Visible = num > 0;
		}
	}

	/// <summary>
	/// Unlike the object submenu, the process entries are rebuilt on every call. The container is
	/// created once, its old entries are removed by group, and new entries are added from the
	/// session cache filtered by Seleccionado.Tipo.
	/// </summary>
	private void CreateProcessMenuTools()
	{
		if (Seleccionado == null)
        {
            return;
        }
        if (!pMenu.ContainsKey(ResourceStrings.Xl()))
        {
            pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Menu)
            {
                Name = ResourceStrings.Xl(),
                Padre = ResourceStrings.XI(),
                Caption = ResourceStrings.el(),
                IniciaGrupo = true
            });
        }
        IAhoraTool iAhoraTool5 = pMenu[new Valor(ResourceStrings.Xl())];
        foreach (IAhoraTool iAhoraTool6 in pMenu.Items.Where((IAhoraTool t) => t.Group == ResourceStrings.Xl()).ToList())
        {
            pMenu.Remove(new Valor(iAhoraTool6.Name));
        }
        int num2 = 0;
        foreach (DataRowView item4 in new DataView(pCn.CacheSesion(ResourceStrings.XM()), ResourceStrings.Rb() + Seleccionado.Tipo + ResourceStrings.O(), ResourceStrings.Xm(), DataViewRowState.CurrentRows))
        {
            // The process id becomes part of the tool name and its Tag, which PerformItemClick
            // uses to load the process.
            int num3 = (int)item4[ResourceStrings.XN()];
            int num4 = 0;
            // The required-state column is optional and defaults to 0.
            if (item4.Row.Table.Columns.Contains(ResourceStrings.Xn()))
            {
                num4 = (int)item4[ResourceStrings.Xn()];
            }
            string text = ResourceStrings.XO() + num3;
            // Because old entries were just removed, this check only skips repeated process ids
            // within the same query.
            if (!pMenu.Items.ContainsKey(text))
            {
                pMenu.Add(new AhoraTool(_handle, ETipo_Menu.eTipo_Menu_Boton)
                {
                    Name = text,
                    Padre = ResourceStrings.Xl(),
                    Caption = item4[ResourceStrings.hp()].ToString(),
                    Group = ResourceStrings.Xl(),
                    Tag = num3
                });
            }
            // Example: a required state of 3 is enabled only while Seleccionado.Estado() is 3. A
            // required state of 0 is always enabled.
            pMenu[new Valor(text)].Enabled = num4 == Seleccionado.Estado() || num4 == 0;
            num2++;
        }
        // Disabled entries are counted too, so the submenu shows whenever the query returns any
        // row.
        iAhoraTool5.Visible = num2 > 0;
	}

	/// <summary>
	/// Chooses the DevExpress item type from standarTool.Tipo and copies Enabled, Visible and
	/// BeginGroup. It prefers an SVG icon and falls back to a 16-pixel image. The tool is stored in
	/// Tag so click handlers can recover it.
	/// </summary>
	private void AddMenuItem(IBelraRex toolCollection, IAhoraTool standarTool, DXMenuItemCollection items)
	{
		DXMenuItem menuItem = null;
		switch (standarTool.Tipo)
		{
		case ETipo_Menu.eTipo_Menu_Menu:
			menuItem = new DXSubMenuItem(standarTool.Caption);
			menuItem.Click += OnSubMenuItemClick;
			break;
		case ETipo_Menu.eTipo_Menu_Check:
		{
			menuItem = new DXMenuCheckItem(standarTool.Caption);
			((DXMenuCheckItem)menuItem).Checked = standarTool.Checked;
			menuItem.Click += OnCheckMenuItemClick;
			break;
		}
		default:
			menuItem = new DXMenuItem(standarTool.Caption, OnMenuItemClick);
			break;
		}
		menuItem.Enabled = standarTool.Enabled;
		menuItem.Visible = standarTool.Visible;
		menuItem.BeginGroup = standarTool.IniciaGrupo;
		if (standarTool.IdIcono != 0)
		{
			SvgImage svgImage = pCn.DameIconoSvg(standarTool.IdIcono);
			if (svgImage != null)
			{
				menuItem.ImageOptions.SvgImage = svgImage;
			}
			else
			{
				menuItem.Image = pCn.DameImagen(standarTool.IdIcono, EIcoSize.eIcoSize_16);
			}
		}
		menuItem.Tag = standarTool;
		items.Add(menuItem);
		// Children are tools whose Padre equals this tool's Name. They are added only under
		// submenus, so children of other item types are not shown.
		foreach (IAhoraTool item in ((IEnumerable<IAhoraTool>)toolCollection).Where((IAhoraTool t) => t.Padre == standarTool.Name))
		{
			if (menuItem is DXSubMenuItem)
			{
				AddMenuItem(toolCollection, item, ((DXSubMenuItem)menuItem).Items);
			}
		}
	}

	private void OnCheckMenuItemClick(object sender, EventArgs e)
	{
		IAhoraTool ahoraTool = (sender as DXMenuCheckItem).Tag as IAhoraTool;
		// Toggles Checked before dispatch, so PerformItemClick sees the new state.
		ahoraTool.Checked = !ahoraTool.Checked;
		PerformItemClick(ahoraTool);
	}

	private void OnSubMenuItemClick(object sender, EventArgs e)
	{
		IAhoraTool ahoraTool = ((DXMenuItem)(sender as DXSubMenuItem)).Tag as IAhoraTool;
		PerformItemClick(ahoraTool);
	}

	private void OnMenuItemClick(object sender, EventArgs e)
	{
		IAhoraTool ahoraTool = (sender as DXMenuItem).Tag as IAhoraTool;
		PerformItemClick(ahoraTool);
	}

	protected void PerformItemClick(IAhoraTool tool)
	{
		// When scripts are active, the pre-click script can cancel the click. In that case the
		// post-click script does not run either.
		if (ActivarScripts && EjecutaScriptToolCancel(ResourceStrings.Xo(), tool))
		{
			return;
		}
		string name = tool.Name;
		if (name == ResourceStrings.wZ())
		{
			// With a blank or null Tag, the view item opens Seleccionado when EditarPorObjeto is
			// set. A column name in Tag instead loads that column's Coleccion, using
			// ColeccionWhere with its fields replaced from this grid.
			if (Seleccionado != null && EditarPorObjeto && (tool.Tag is null || tool.Tag.IsBlank()))
			{
				VerObjeto(Seleccionado, true, true);
			}
			else if (!tool.Tag.IsBlank())
			{
				ICntGridUsuarioColumn column = Columna((string)tool.Tag);
				IItem item = (IItem)pCn.Obj.DameObjeto(column.Coleccion, pCn.Obj.ReemplazaCamposSql(column.ColeccionWhere, (ICntGridUsuario)this, (Valor)null), false, false, false);
				if (item != null)
				{
					VerObjeto(item, true, true);
				}
			}
		}
		else if (name == ResourceStrings.Xa())
		{
			// Closes the editor first so that its pending value is posted before the row is
			// committed.
			gridView.CloseEditor();
			gridView.UpdateCurrentRow();
		}
		else if (name == ResourceStrings.XB())
		{
			// Pending edits are cancelled before the focused row is deleted.
			if (gridView.FocusedRowModified)
			{
				gridView.CancelUpdateCurrentRow();
			}
			gridView.DeleteRow(gridView.FocusedRowHandle);
		}
		else if (name == ResourceStrings.XA())
		{
			Zoom();
		}
		else if (tool.Group == ResourceStrings.Xl())
		{
			// Loads the process by the id stored in tool.Tag and runs it against Seleccionado.
			IItem process = (IItem)pCn.Obj.DameObjeto(ResourceStrings.el(), ResourceStrings.XP(), new Valor[1] { LorlaRo.CUtil.VGetNumber(tool.Tag) }, false, false, false);
			pCn.Obj.EjecutaProceso(process, Seleccionado);
		}
		else if (tool.Group == ResourceStrings.Xj())
		{
			// Object entries open the object of Seleccionado named tool.Name on this control's
			// form.
			Seleccionado.Objetos[new Valor(tool.Name)].Show((IForm)FindForm(), true);
		}
		else
		{
			// Every other tool, including user tools, is passed to MenuClickEvent subscribers.
			MenuClickEvent?.Invoke(this, new GridMenuClickEventArgs(tool));
		}
		// The post-click script runs after every branch above, once the click was not cancelled.
		if (ActivarScripts)
		{
			EjecutaScriptTool(ResourceStrings.Xp(), tool);
		}
	}
}
