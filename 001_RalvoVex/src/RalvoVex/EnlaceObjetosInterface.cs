/*
 * Implements DraviVex.IControl explicitly by forwarding each member to the inherited Control
 * member of the same name, so framework code holding the interface reads and changes the same
 * state as direct callers. Explicit implementation keeps these members off the class's public
 * surface; they are reached only through an IControl reference.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.Utils.Text;
using System.Drawing.Drawing2D;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using WelveRia;
using DraviVex;
using TorvoDex;
using DrariNo;
using BridaLor;
using DraviVex.VB;

namespace RalvoVex
{
    public partial class EnlaceObjetos : DraviVex.IControl
    {
        #region DraviVex.IControl
        #region Propiedades
        #region Posición, tamaño y nombre
        int DraviVex.IControl.Left
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value;
            }
        }

        /// <summary>
        /// Read-only through the interface; GetControlesEnlazables, AccionarEnlazados and Clear
        /// match bound and child controls by this name, so it is set only through the control
        /// itself.
        /// </summary>
        String DraviVex.IControl.Name
        {
            get
            {
                return this.Name;
            }
        }

        int DraviVex.IControl.Top
        {
            get
            {
                return this.Top;
            }
            set
            {
                this.Top = value;
            }
        }

        int DraviVex.IControl.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        int DraviVex.IControl.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        /// <summary>
        /// The defaults of 0 are passed on unchanged, so calling with only x and y gives
        /// Control.SetBounds a width and height of zero.
        /// </summary>
        void DraviVex.IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            this.SetBounds(x, y, width, height);
        }

        #endregion

        #region Estado
        bool DraviVex.IControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Setting it raises VisibleChanged, whose handler configures the form's controls the first
        /// time the control becomes visible.
        /// </summary>
        bool DraviVex.IControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        int DraviVex.IControl.TabIndex
        {
            get
            {
                return this.TabIndex;
            }
            set
            {
                this.TabIndex = value;
            }
        }

        bool DraviVex.IControl.TabStop
        {
            get
            {
                return this.TabStop;
            }
            set
            {
                this.TabStop = value;
            }
        }

        #endregion

        #region Padre
        /// <summary>
        /// Assigning a parent raises ParentChanged, which moves the form customisation subscription
        /// to the new form.
        /// </summary>
        System.Windows.Forms.Control DraviVex.IControl.Parent
        {
            get
            {
                return this.Parent;
            }

            set
            {
                this.Parent = value;
            }
        }
        #endregion
        #endregion

        #region Métodos
        /// <summary>
        /// Returns the containing form; most methods of the class cast this result to IForm and
        /// depend on it.
        /// </summary>
        System.Windows.Forms.Form DraviVex.IControl.FindForm()
        {
            return this.FindForm();
        }

        void DraviVex.IControl.BringToFront()
        {
            this.BringToFront();
        }

        void DraviVex.IControl.SendToBack()
        {
            this.SendToBack();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Handlers attach to the user control itself; the caption label docked over it receives
        /// its own clicks, which do not raise this event.
        /// </summary>
        event EventHandler DraviVex.IControl.Click
        {
            add
            {
                this.Click += value;
            }
            remove
            {
                this.Click -= value;
            }
        }

        
        event EventHandler DraviVex.IControl.DoubleClick
        {
            add
            {
                this.DoubleClick += value;
            }
            remove
            {
                this.DoubleClick -= value;
            }
        }

        event EventHandler DraviVex.IControl.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }

        event EventHandler DraviVex.IControl.Leave
        {
            add
            {
                this.Leave += value;
            }
            remove
            {
                this.Leave -= value;
            }
        }

        event EventHandler DraviVex.IControl.LostFocus
        {
            add
            {
                this.LostFocus += value;
            }
            remove
            {
                this.LostFocus -= value;
            }
        }

        event KeyEventHandler DraviVex.IControl.KeyDown
        {
            add
            {
                this.KeyDown += value;
            }
            remove
            {
                this.KeyDown -= value;
            }
        }

        event KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add
            {
                this.KeyPress += value;
            }
            remove
            {
                this.KeyPress -= value;
            }
        }

        event KeyEventHandler DraviVex.IControl.KeyUp
        {
            add
            {
                this.KeyUp += value;
            }
            remove
            {
                this.KeyUp -= value;
            }
        }

        event MouseEventHandler DraviVex.IControl.MouseDown
        {
            add
            {
                this.MouseDown += value;
            }
            remove
            {
                this.MouseDown -= value;
            }
        }

        event MouseEventHandler DraviVex.IControl.MouseMove
        {
            add
            {
                this.MouseMove += value;
            }
            remove
            {
                this.MouseMove -= value;
            }
        }

        event MouseEventHandler DraviVex.IControl.MouseUp
        {
            add
            {
                this.MouseUp += value;
            }
            remove
            {
                this.MouseUp -= value;
            }
        }

        event EventHandler DraviVex.IControl.Resize
        {
            add
            {
                this.Resize += value;
            }
            remove
            {
                this.Resize -= value;
            }
        }
        #endregion        

        /// <summary>
        /// Forwards to Control.Select, which activates the control within its container.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            this.Select();
        }
        #endregion
    }
}
