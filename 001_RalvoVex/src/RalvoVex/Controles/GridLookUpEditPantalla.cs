/*
 * Grid lookup editor that skips WinForms scaling once EscalaInicial is set and its form is an
 * IfrmDDA_Pantalla; otherwise it scales like the base editor.
 */
using BridaLor;
using TorvoDex;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Windows.Forms;
namespace RalvoVex.Controles
{
    internal class GridLookUpEditPantalla : GridLookUpEdit
    {
        /// <summary>
        /// While this is empty, every scaling request passes to the base editor.
        /// </summary>
        internal SizeF EscalaInicial;

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (!EscalaInicial.IsEmpty && FindForm() != null && FindForm() is IfrmDDA_Pantalla)
            {
                return;
            }
            base.ScaleControl(factor, specified);
        }
    }
}
