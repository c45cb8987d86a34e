/*
 * Makes the panel usable through the IControl interface by implementing each of its members
 * explicitly and forwarding it to the same inherited member of the underlying accordion control.
 * Each property reads or writes the base value, each method calls the base method, and each event
 * accessor subscribes or unsubscribes directly on the base event. No state of its own is kept, so
 * code holding an IControl reference and code holding the panel see the same bounds, visibility,
 * focus and parent.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;

using DraviVex;

namespace RalvoVex
{
    public partial class CntTaskPanel : IControl
    {
        /// <summary>
        /// Explicit implementation keeps these members off the panel's public surface, so they are
        /// reachable only through an IControl reference.
        /// </summary>
        int IControl.Left
        {
            get { return base.Left; }
            set { base.Left = value; }
        }
        /// <summary>
        /// Read-only through the interface: callers can read the control name but cannot rename the
        /// panel this way.
        /// </summary>
        string IControl.Name {
            get { return base.Name; }
        }

        int IControl.Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }
        int IControl.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }
        int IControl.Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }
        /// <summary>
        /// Omitted width and height reach base.SetBounds as 0, which sets all four bounds, rather
        /// than keeping the current size.
        /// </summary>
        void IControl.SetBounds(int left, int top, int width = 0, int height = 0)
        {
            base.SetBounds(left, top, width, height);
        }

        bool IControl.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        bool IControl.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        int IControl.TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }
        bool IControl.TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        /// <summary>
        /// Setting Parent through the interface moves the panel to another container, as the base
        /// setter does.
        /// </summary>
        Control IControl.Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }
        System.Windows.Forms.Form IControl.FindForm()
        {
            return base.FindForm();
        }
        void IControl.BringToFront()
        {
            base.BringToFront();
        }
        void IControl.SendToBack()
        {
            base.SendToBack();
        }
        /// <summary>
        /// Handlers attach straight to the base event, so the sender they receive is the panel
        /// itself and removing them needs the same delegate.
        /// </summary>
        event EventHandler IControl.Click
        {
            add { base.Click += value; }
            remove { base.Click -= value; }
        }
        event EventHandler IControl.DoubleClick
        {
            add { base.DoubleClick += value; }
            remove { base.DoubleClick -= value; }
        }
        event EventHandler IControl.Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }
        event EventHandler IControl.Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }
        event EventHandler IControl.LostFocus
        {
            add { base.LostFocus += value; }
            remove { base.LostFocus -= value; }
        }
        event KeyEventHandler IControl.KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }
        event KeyPressEventHandler IControl.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }
        event KeyEventHandler IControl.KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }
        event MouseEventHandler IControl.MouseDown
        {
            add { base.MouseDown += value; }
            remove { base.MouseDown -= value; }
        }
        event MouseEventHandler IControl.MouseMove
        {
            add { base.MouseMove += value; }
            remove { base.MouseMove -= value; }
        }
        event MouseEventHandler IControl.MouseUp
        {
            add { base.MouseUp += value; }
            remove { base.MouseUp -= value; }
        }
        event EventHandler IControl.Resize
        {
            add { base.Resize += value; }
            remove { base.Resize -= value; }
        }
        /// <summary>
        /// Moves input focus to the panel, as the base Select does.
        /// </summary>
        void IControl.Select() {
            base.Select();
        }
    }
}
