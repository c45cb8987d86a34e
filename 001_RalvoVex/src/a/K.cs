/*
 * A DevExpress SearchLookUpEdit that installs its own popup form and reacts to double-click inside
 * a grid. On double-click it reads the hosting GridControl, the focused column and the parent
 * control, asks the IConexion service for a TorvoDex.IColecciones using the column's Coleccion and
 * a rewritten ColeccionWhere, and shows it only when its count is above zero.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace A
{
	[System.ComponentModel.ToolboxItem(false)]
	internal class K : DevExpress.XtraEditors.SearchLookUpEdit
	{
		private bool isHandlingDoubleClick;
		protected override DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
		{
			// Tab handling in the popup lives in SearchLookUpPopupForm, which gets this editor as
			// its owner.
			return new SearchLookUpPopupForm(this);
		}
		protected override void OnDoubleClick(System.EventArgs e)
		{
			if (this.isHandlingDoubleClick)
			{
				return;
			}
			// Set before the base call so a second double-click raised during that work returns at
			// once instead of nesting.
			this.isHandlingDoubleClick = true;
			base.OnDoubleClick(e);
			// The direct cast requires EditorContainer to be a GridControl; any other container
			// throws here.
			DevExpress.XtraGrid.GridControl gridControl = (DevExpress.XtraGrid.GridControl)this.EditorContainer;
			DevExpress.XtraGrid.Views.Grid.GridView gridView = gridControl.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView;
			RalvoVex.ICntGridUsuarioColumn iCntGridUsuarioColumn = gridView.Columns[gridView.FocusedColumn.AbsoluteIndex] as RalvoVex.ICntGridUsuarioColumn;
			RalvoVex.ICntGridUsuario iCntGridUsuario = gridControl.Parent as RalvoVex.ICntGridUsuario;
			// Both the collection name and its filter must be set, and the grid's pNoAbrirColeccion flag must be
			// false.
			if (!string.IsNullOrEmpty(iCntGridUsuarioColumn.Coleccion) && !string.IsNullOrEmpty(iCntGridUsuarioColumn.ColeccionWhere) && !(iCntGridUsuario as RalvoVex.CntGridUsuario).pNoAbrirColeccion)
			{
				TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
				TorvoDex.IColecciones colecciones = service.Obj.DameColeccion(iCntGridUsuarioColumn.Coleccion, service.Obj.ReemplazaCamposSql(iCntGridUsuarioColumn.ColeccionWhere, iCntGridUsuario, gridView.FocusedRowHandle), false, false, false, false);
				if (colecciones.Count(true) > 0)
				{
					colecciones.Show((DraviVex.IForm)iCntGridUsuario.FindForm(), false, false);
				}
			}
			this.isHandlingDoubleClick = false;
		}
	}
}
