/*
 * Wraps a DevExpress user control so that code holding it as an IControl or ICtlDDA can place,
 * size, show, focus and reorder it, and can subscribe to its input events. Each IControl member is
 * implemented explicitly and forwards straight to the member the control inherits, so both ways of
 * reaching it read and change the same state. The constructor runs InitializeComponent, which
 * creates the container that Dispose later releases when it is not null.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DraviVex;
using DevExpress.DataAccess.Sql;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace RalvoVex
{
    public partial class CtlDDA : XtraUserControl, ICtlDDA, IControl
    {

        public CtlDDA()
        {
            // InitializeComponent sets AutoScaleMode to Inherit, so the control scales with its
            // parent's mode rather than with a mode of its own.
            InitializeComponent();
        }

        #region Implementación Interfaz ICtlDDA

        #region Métodos interfaz IControl

        /// <summary>
        /// Explicit implementations are reachable only through an IControl or ICtlDDA reference;
        /// through a CtlDDA reference the inherited Control members are used directly, with the
        /// same effect.
        /// </summary>
        int IControl.Left
        {
            get => this.Left;
            set => this.Left = value;
        }

        /// <summary>
        /// Through the interface, Name can only be read; it has to be changed on the control
        /// itself.
        /// </summary>
        string IControl.Name => this.Name;
        int IControl.Top
        {
            get => this.Top;
            set => this.Top = value;
        }
        int IControl.Width
        {
            get => this.Width;
            set => this.Width = value;
        }
        int IControl.Height
        {
            get => this.Height;
            set => this.Height = value;
        }

        /// <summary>
        /// The four values go in order to Control.SetBounds, which takes x, y, width and height, so
        /// j and k place the control and l and w size it, all set together instead of through four
        /// separate property writes.
        /// </summary>
        void IControl.SetBounds(int j, int k, int l, int w) => this.SetBounds(j, k, l, w);

        bool IControl.Enabled
        {
            get => this.Enabled;
            set => this.Enabled = value;
        }

        bool IControl.Visible
        {
            get => this.Visible;
            set => this.Visible = value;
        }
        int IControl.TabIndex
        {
            get => this.TabIndex;
            set => this.TabIndex = value;
        }
        bool IControl.TabStop
        {
            get => this.TabStop;
            set => this.TabStop = value;
        }
        /// <summary>
        /// Setting Parent here adds the control to that container's Controls collection, and
        /// setting null removes it from its current container.
        /// </summary>
        Control IControl.Parent
        {
            get => this.Parent;
            set => this.Parent = value;
        }
        /// <summary>
        /// Each event accessor adds to or removes from the control's own event, so a handler added
        /// through the interface can be removed through either path.
        /// </summary>
        event EventHandler IControl.Click
        {
            add => this.Click += value;
            remove => this.Click -= value;
        }
        event EventHandler IControl.DoubleClick
        {
            add => this.DoubleClick += value;
            remove => this.DoubleClick -= value;
        }
        event EventHandler IControl.Enter
        {
            add => this.Enter += value;
            remove => this.Enter -= value;
        }
        event EventHandler IControl.Leave
        {
            add => this.Leave += value;
            remove => this.Leave -= value;
        }
        event EventHandler IControl.LostFocus
        {
            add => this.LostFocus += value;
            remove => this.LostFocus -= value;
        }
        event KeyEventHandler IControl.KeyDown
        {
            add => this.KeyDown += value;
            remove => this.KeyDown -= value;
        }
        event KeyPressEventHandler IControl.KeyPress
        {
            add => this.KeyPress += value;
            remove => this.KeyPress -= value;
        }
        event KeyEventHandler IControl.KeyUp
        {
            add => this.KeyUp += value;
            remove => this.KeyUp -= value;
        }
        event MouseEventHandler IControl.MouseDown
        {
            add => this.MouseDown += value;
            remove => this.MouseDown -= value;
        }
        event MouseEventHandler IControl.MouseMove
        {
            add => this.MouseMove += value;
            remove => this.MouseMove -= value;
        }
        event MouseEventHandler IControl.MouseUp
        {
            add => this.MouseUp += value;
            remove => this.MouseUp -= value;
        }

        /// <summary>
        /// Returns the form the control sits on, or null when it is not yet placed on one.
        /// </summary>
        System.Windows.Forms.Form IControl.FindForm()
        {
            return this.FindForm();
        }
        /// <summary>
        /// BringToFront and SendToBack change the z-order only among controls that share the same
        /// parent.
        /// </summary>
        void IControl.BringToFront() => this.BringToFront();
        void IControl.SendToBack() => this.SendToBack();
        event EventHandler IControl.Resize
        {
            add => this.Resize += value;
            remove => this.Resize -= value;
        }
        void IControl.Select() => this.Select();
        #endregion
        #endregion
    }
}
