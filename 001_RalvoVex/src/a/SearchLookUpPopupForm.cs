/*
 * Popup form that changes Tab handling in the search popup; every other key goes to the base
 * handler. On Tab it closes the popup when the focused row, or failing that row 0, is a
 * DataRowView, RowGridComboString or RowGridComboInt; otherwise it may push the typed search text
 * into the active editor.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace A
{
	internal class SearchLookUpPopupForm : PopupSearchLookUpEditForm
	{
		public SearchLookUpPopupForm(SearchLookUpEdit ownerEdit) : base(ownerEdit)
		{
			// KeyPreview lets the form receive key events before the focused child control does.
			base.KeyPreview = true;
		}
		public override void ProcessKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab)
			{
				DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)base.Properties.PopupView;
				// The owner's Tag must hold a RepositoryItemComboGrid; otherwise Tab is dropped
				// without reaching the base handler.
				RalvoVex.RepositoryItemComboGrid gridCombo = ((base.OwnerEdit as K).Tag as RalvoVex.RepositoryItemComboGrid);
				if (gridCombo == null)
				{
					return;
				}
				DevExpress.XtraEditors.TextEdit textEdit = gridCombo.TextoBusqueda;
				DataRowView dataRowView = gridView.GetRow(gridView.FocusedRowHandle) as DataRowView;
				TorvoDex.RowGridComboString rowGridComboString = gridView.GetRow(gridView.FocusedRowHandle) as TorvoDex.RowGridComboString;
				TorvoDex.RowGridComboInt focusedRowGridComboInt = gridView.GetRow(gridView.FocusedRowHandle) as TorvoDex.RowGridComboInt;
				if (dataRowView != null || rowGridComboString != null || focusedRowGridComboInt != null)
				{
					base.ClosePopup(PopupCloseMode.Normal);
				}
				else
				{
					DataRowView dataRowView2 = gridView.GetRow(0) as DataRowView;
					TorvoDex.RowGridComboString rowGridComboString3 = gridView.GetRow(0) as TorvoDex.RowGridComboString;
					TorvoDex.RowGridComboInt rowGridComboInt = gridView.GetRow(0) as TorvoDex.RowGridComboInt;
					if (dataRowView2 != null || rowGridComboString3 != null || rowGridComboInt != null)
					{
						// Example: no focused data row but a matching row 0, so focus moves to row
						// 0 before the popup closes normally.
						gridView.FocusedRowHandle = 0;
						base.ClosePopup(PopupCloseMode.Normal);
					}
					else
					{
						// Typed text is copied only when non-empty and DatoEnCombo is false;
						// either way the key is marked handled.
						if (textEdit.Text.Length > 0 && !gridCombo.Columna.DatoEnCombo)
						{
							gridCombo.TextoEscrito = textEdit.Text;
							e.Handled = true;
							gridCombo.Vista.ActiveEditor.EditValue = textEdit.Text;
						}
						e.Handled = true;
					}
				}
				// The row-match branches do not set e.Handled, so the editor is closed here on the
				// no-match path.
				if (e.Handled)
				{
					gridCombo.Vista.CloseEditor();
				}
			}
			else
			{
				base.ProcessKeyUp(e);
			}
		}
	}
}
