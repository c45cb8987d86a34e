/*
 * A grid control that guards the handling of paint messages.
 */
using DevExpress.XtraGrid;
using System.Windows.Forms;

namespace RalvoVex
{
    public class CntGridControl : GridControl
    {
        protected override bool CheckProcessMsg(ref Message m)
        {
            bool result;
            const int WM_PAINT = (int)0xF;

            // For WM_PAINT, a NullReferenceException from the base handling is caught. The
            // exception flag is cleared, the control is invalidated to request a fresh paint, and
            // the message is reported as handled.
            if(m.Msg == WM_PAINT)
            {
                try
                {
                    result = base.CheckProcessMsg(ref m);
                }
                catch(System.NullReferenceException)
                {
                    this.ExceptionThrown = false;
                    this.Invalidate();

                    result = true;
                }
            }
            else
                return base.CheckProcessMsg(ref m);

            return result;
        }
    }
}
