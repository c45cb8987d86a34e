/*
 * CScreen answers IScreen questions about focus, the mouse cursor, screen size, DPI scaling and
 * installed fonts, reading Windows Forms and GDI+ state again on every call. ActiveControl walks
 * down from the active form's focused control and then up its parents until it finds an IControl.
 * MousePointer maps MousePointerConstants onto the Cursors set in both directions. The twips
 * properties derive a scale factor from the display DPI. FontCount and Fonts each build their own
 * font list, so an index from one matches the other only while the installed fonts stay the same.
 */
using RalvoVex;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace DraviVex.VB
{
    using Form = System.Windows.Forms.Form;
    public class CScreen : IScreen
    {
        #region ActiveControl
        public IControl ActiveControl
        {
            get
            {
                //Encontrar el control actualmente activo en función del foco
                Form form = Form.ActiveForm;
                if (form == null) // Si no se encuentra, devuelve null
                {
                    return null;
                }

                // Starts from the form's focused control, which may itself be a container holding
                // the real focus.
                Control activeControl = form.ActiveControl;
                // Descends through nested containers to the innermost focused control; a container
                // with no active control yields null and ends the loop.
                while (activeControl is IContainerControl)
                {
                    activeControl = ((IContainerControl)activeControl).ActiveControl;
                }

                // Busca el control seleccionado
                while (!(activeControl is IControl) && activeControl != null)
                {
                    // Climbs until a parent implements IControl, so focus on a child inside a
                    // composite IControl reports the composite; reaching the top gives null.
                    activeControl = activeControl.Parent;
                }

                // Selecciona el control con menor TabIndex, si no se encuentra, devuelve null
                if (activeControl == null)
                    activeControl = (Control)form.Controls.OfType<IControl>().OrderBy(c => c.TabIndex).Where(c => !(c is CntMenuFormulario)).FirstOrDefault();

                // The fallback looks only at the form's direct children, skips CntMenuFormulario,
                // and takes the lowest TabIndex, with ties kept in collection order; when none
                // qualify, null flows through both casts and is returned.
                return (IControl)activeControl;
            }
        }
        #endregion

        #region ActiveForm
        /// <summary>
        /// Returns null with no active form; an active form that does not implement IForm makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public IForm ActiveForm => (IForm)Form.ActiveForm;
        #endregion

        #region MousePointer

        public MousePointerConstants MousePointer
        {
            get
            {

                // The checks run in this order and the first Cursors value equal to Cursor.Current
                // wins; a cursor outside the list reports vbDefault.
                if (Cursor.Current == Cursors.Arrow) return MousePointerConstants.vbArrow;
                if (Cursor.Current == Cursors.AppStarting) return MousePointerConstants.vbArrowHourglass;
                if (Cursor.Current == Cursors.Help) return MousePointerConstants.vbArrowQuestion;
                if (Cursor.Current == Cursors.Default) return MousePointerConstants.vbDefault;
                if (Cursor.Current == Cursors.Cross) return MousePointerConstants.vbCrosshair;
                if (Cursor.Current == Cursors.IBeam) return MousePointerConstants.vbIbeam;
                if (Cursor.Current == Cursors.Default) return MousePointerConstants.vbIconPointer;
                if (Cursor.Current == Cursors.SizeNESW) return MousePointerConstants.vbSizeNESW;
                if (Cursor.Current == Cursors.SizeNS) return MousePointerConstants.vbSizeNS;
                if (Cursor.Current == Cursors.SizeNWSE) return MousePointerConstants.vbSizeNWSE;
                if (Cursor.Current == Cursors.SizeWE) return MousePointerConstants.vbSizeWE;
                if (Cursor.Current == Cursors.UpArrow) return MousePointerConstants.vbUpArrow;
                if (Cursor.Current == Cursors.WaitCursor) return MousePointerConstants.vbHourglass;
                if (Cursor.Current == Cursors.No) return MousePointerConstants.vbNoDrop;
                if (Cursor.Current == Cursors.SizeAll) return MousePointerConstants.vbSizeAll;

                return MousePointerConstants.vbDefault;

            }
            set
            {
                // vbIconPointer and any unlisted value both set Cursors.Default.
                switch (value)
                {
                    case MousePointerConstants.vbArrow:
                        (Cursor.Current) = Cursors.Arrow;
                        break;
                    case MousePointerConstants.vbArrowHourglass:
                        (Cursor.Current) = Cursors.AppStarting;
                        break;
                    case MousePointerConstants.vbArrowQuestion:
                        (Cursor.Current) = Cursors.Help;
                        break;
                    case MousePointerConstants.vbDefault:
                        (Cursor.Current) = Cursors.Default;
                        break;
                    case MousePointerConstants.vbCrosshair:
                        (Cursor.Current) = Cursors.Cross;
                        break;
                    case MousePointerConstants.vbIbeam:
                        (Cursor.Current) = Cursors.IBeam;
                        break;
                    case MousePointerConstants.vbIconPointer:
                        (Cursor.Current) = Cursors.Default;
                        break;
                    case MousePointerConstants.vbSizeNESW:
                        (Cursor.Current) = Cursors.SizeNESW;
                        break;
                    case MousePointerConstants.vbSizeNS:
                        (Cursor.Current) = Cursors.SizeNS;
                        break;
                    case MousePointerConstants.vbSizeNWSE:
                        (Cursor.Current) = Cursors.SizeNWSE;
                        break;
                    case MousePointerConstants.vbSizeWE:
                        (Cursor.Current) = Cursors.SizeWE;
                        break;
                    case MousePointerConstants.vbUpArrow:
                        (Cursor.Current) = Cursors.UpArrow;
                        break;
                    case MousePointerConstants.vbHourglass:
                        (Cursor.Current) = Cursors.WaitCursor;
                        break;
                    case MousePointerConstants.vbNoDrop:
                        (Cursor.Current) = Cursors.No;
                        break;
                    case MousePointerConstants.vbSizeAll:
                        (Cursor.Current) = Cursors.SizeAll;
                        break;
                    default:
                        (Cursor.Current) = Cursors.Default;
                        break;
                }
            }
        }
        #endregion


        #region Width

        public int Width
        {
            get
            {
                // The full bounds of the primary screen in pixels, taskbar included; other
                // monitors are ignored.
                return Screen.PrimaryScreen.Bounds.Width;
            }
        }
        #endregion


        #region Height

        public int Height
        {
            get
            {
                return Screen.PrimaryScreen.Bounds.Height;
            }
        }
        #endregion

 
        #region TwipsPerPixelX
        public int TwipsPerPixelX
        {
            get
            {
                // The value is 1440 divided by DPI and then truncated, which is 15 for usual DPI
                // values such as 96; the clamp keeps it at least 1.
                var intResolution = (int)(1440F / Graphics.FromHwnd(IntPtr.Zero).DpiX);       //Calcula el factor de escala segun la resolución de Windows
                if (intResolution < 1) intResolution = 1;

                return intResolution;
            }
        }
        #endregion


        #region TwipsPerPixelY

        public int TwipsPerPixelY
        {
            get
            {
                // Same computation as the horizontal value but with vertical DPI: 120 DPI gives 12
                // and 144 DPI gives 10, while anything above 1440 DPI would truncate to 0 and is
                // raised to 1.
                var intResolution = (int)(1440F / Graphics.FromHwnd(IntPtr.Zero).DpiY);   //Calcula el factor de escala segun la resolución de Windows
                if (intResolution < 1) intResolution = 1;
                return intResolution;
            }
        }
        #endregion


        #region FontCount

        public int FontCount
        {
            get
            {
                // A new collection is built on each call, so fonts installed while the program
                // runs are counted.
                InstalledFontCollection col = new InstalledFontCollection();
                int count = col.Families.Count();
                return count;
            }
        }
        #endregion


        #region Fonts
        public string Fonts(int i)
        {
            InstalledFontCollection col = new InstalledFontCollection();
            // i is a zero-based index into the family array; an index outside 0 to FontCount - 1
            // throws IndexOutOfRangeException.
            return col.Families[i].Name;
        }
        #endregion            
    }
}
