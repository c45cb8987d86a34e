/*
 * Wraps the DevExpress vertical scroll bar so it can be used through the ICntVScrollBar and
 * DraviVex.IControl interfaces. It mirrors the horizontal wrapper member for member. Each
 * interface member is explicit and simply forwards to the inherited control, so none of them is
 * visible on the concrete type. The one private field holds the IControl.Tag string apart from
 * Control.Tag. Range handling for Minimum, Maximum and Value is left to the base scroll bar.
 */
using DraviVex;
using System;
using System.ComponentModel;
using System.Windows.Forms;



namespace RalvoVex
{
    [System.ComponentModel.Designer(typeof(Designers.CntControlDesigner))]
    public class CntVScrollBar : DevExpress.XtraEditors.VScrollBar, ICntVScrollBar, IControl
    {

        /// <summary>
        /// Stores only the IControl view of Tag; Control.Tag keeps its own separate value.
        /// </summary>
        private string mTag;
        string IControl.Tag
        {
            get
            { return mTag; }
            set
            { mTag = value; }
        }






        public CntVScrollBar()
            : base()
        {
        }






        /// <summary>
        /// Forwards directly to the base Minimum; together with Maximum and Value below, nothing is
        /// validated at this level.
        /// </summary>
        int ICntVScrollBar.Minimum
        {
            get => base.Minimum; set => base.Minimum = value;
        }


        int ICntVScrollBar.Maximum
        {
            get => base.Maximum; set => base.Maximum = value;
        }


        int ICntVScrollBar.Value
        {
            get => base.Value; set => base.Value = value;
        }


        /// <summary>
        /// Subscribes the given handler straight to the base ValueChanged event, so it fires
        /// whenever the DevExpress bar reports a change, however the value was set.
        /// </summary>
        event EventHandler ICntVScrollBar.ValueChanged
        {
            add
            { base.ValueChanged += value; }
            remove
            { base.ValueChanged -= value; }
        }


        int IControl.Left
        {
            get
            { return base.Left; }
            set
            { base.Left = value; }
        }


        /// <summary>
        /// IControl exposes the name as read-only; changing it requires the public Control.Name.
        /// </summary>
        string IControl.Name
        {
            get
            { return base.Name; }
        }


        int IControl.Top
        {
            get
            { return base.Top; }
            set
            { base.Top = value; }
        }


        int IControl.Width
        {
            get
            { return base.Width; }
            set
            { base.Width = value; }
        }


        int IControl.Height
        {
            get
            { return base.Height; }
            set
            { base.Height = value; }
        }


        /// <summary>
        /// Forwards all four bounds to Control.SetBounds. With width and height 0, as in (0, 40, 0,
        /// 0), the bar becomes zero-size at 0,40. Any defaults come from IControl's declaration,
        /// since this member is reachable only through the interface.
        /// </summary>
        void IControl.SetBounds(int left, int top, int width = 0, int height = 0)
        {
            base.SetBounds(left, top, width, height);
        }


        bool IControl.Enabled
        {
            get
            { return base.Enabled; }
            set
            { base.Enabled = value; }
        }


        bool IControl.Visible
        {
            get
            { return base.Visible; }
            set
            { base.Visible = value; }
        }


        int IControl.TabIndex
        {
            get
            { return base.TabIndex; }
            set
            { base.TabIndex = value; }
        }


        bool IControl.TabStop
        {
            get
            { return base.TabStop; }
            set
            { base.TabStop = value; }
        }


        /// <summary>
        /// Setting Parent adds the bar to that container's Controls, and null detaches it.
        /// </summary>
        Control IControl.Parent
        {
            get
            { return base.Parent; }
            set
            { base.Parent = value; }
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
        /// The events from here down forward add and remove to the matching Control events, so
        /// IControl subscribers and direct subscribers receive the same raises.
        /// </summary>
        event EventHandler IControl.Click
        {
            add
            { base.Click += value; }
            remove
            { base.Click -= value; }
        }


        event EventHandler IControl.DoubleClick
        {
            add
            { base.DoubleClick += value; }
            remove
            { base.DoubleClick -= value; }
        }


        event EventHandler IControl.Enter
        {
            add
            { base.Enter += value; }
            remove
            { base.Enter -= value; }
        }


        event EventHandler IControl.Leave
        {
            add
            { base.Leave += value; }
            remove
            { base.Leave -= value; }
        }


        event EventHandler IControl.LostFocus
        {
            add
            { base.LostFocus += value; }
            remove
            { base.LostFocus -= value; }
        }


        event KeyEventHandler IControl.KeyDown
        {
            add
            { base.KeyDown += value; }
            remove
            { base.KeyDown -= value; }
        }


        event KeyPressEventHandler IControl.KeyPress
        {
            add
            { base.KeyPress += value; }
            remove
            { base.KeyPress -= value; }
        }


        event KeyEventHandler IControl.KeyUp
        {
            add
            { base.KeyUp += value; }
            remove
            { base.KeyUp -= value; }
        }


        event MouseEventHandler IControl.MouseDown
        {
            add
            { base.MouseDown += value; }
            remove
            { base.MouseDown -= value; }
        }


        event MouseEventHandler IControl.MouseMove
        {
            add
            { base.MouseMove += value; }
            remove
            { base.MouseMove -= value; }
        }


        event MouseEventHandler IControl.MouseUp
        {
            add
            { base.MouseUp += value; }
            remove
            { base.MouseUp -= value; }
        }


        event EventHandler IControl.Resize
        {
            add
            { base.Resize += value; }
            remove
            { base.Resize -= value; }
        }


        /// <summary>
        /// Select simply hands over to Control.Select.
        /// </summary>
        void IControl.Select()
        {
            base.Select();
        }
    }
}
