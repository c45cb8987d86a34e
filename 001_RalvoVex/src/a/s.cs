using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.LookAndFeel;

using DevExpress.XtraGrid.Registrator;
using DevExpress.Skins;
using size = System.Drawing.SizeF;

namespace A
{
    // Class that solves the DPI problem in text boxes
    internal class s : DevExpress.XtraEditors.TextEdit
    {
        // Var that keeps the original control's size
        internal size OriginalSize;

        // Don't do the scaling while the control's parent form is a LS pantalla
        protected override void ScaleControl(size factor, BoundsSpecified specified)
        {
            // Scaling is skipped only when OriginalSize has been set and the form is an
            // IfrmDDA_Pantalla; while OriginalSize is empty the control scales normally, even on
            // that form.
            if (!OriginalSize.IsEmpty && FindForm() != null && FindForm() is BridaLor.IfrmDDA_Pantalla)
            {
                return;
            }

            // All other cases, including no parent form, apply the usual WinForms scaling.
            base.ScaleControl(factor, specified);
        }
    }
}
