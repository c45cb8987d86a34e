/*
 * Scrollable DevExpress container exposed through ICntScrollPanel and DraviVex.IControl. Two
 * public properties show or hide each scroll bar through the DevExpress scroll properties. The
 * IControl members are explicit implementations that forward to the inherited Control members. The
 * IControl.Tag string lives in its own field, separate from Control.Tag. Its designer, declared at
 * the end of the file, derives from ParentControlDesigner, so other controls can be dropped into
 * the panel at design time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;



namespace RalvoVex
{
    [System.ComponentModel.Designer(typeof(Designers.CntParentControlDesigner))]
    public class CntScrollPanel : DevExpress.XtraEditors.XtraScrollableControl, ICntScrollPanel, DraviVex.IControl
    {
        /// <summary>
        /// Backs IControl.Tag only; null until something is assigned through that interface.
        /// </summary>
        private string mTag;

        public CntScrollPanel()
            : base()
        {
        }

        /// <summary>
        /// This is public rather than interface-only, so code holding the concrete type can use it
        /// directly. Both get and set work through the DevExpress XtraScrollProperties view of
        /// HorizontalScroll.
        /// </summary>
        public bool VisibleHorizontalScroll
        {
            get
            { return ((DevExpress.XtraEditors.XtraScrollProperties)base.HorizontalScroll).Visible; }
            set
            { ((DevExpress.XtraEditors.XtraScrollProperties)base.HorizontalScroll).Visible = value; }
        }

        /// <summary>
        /// Same mechanism as VisibleHorizontalScroll, applied to the vertical bar; the two settings
        /// are independent of each other.
        /// </summary>
        public bool VisibleVerticalScroll
        {
            get
            { return ((DevExpress.XtraEditors.XtraScrollProperties)base.VerticalScroll).Visible; }
            set
            { ((DevExpress.XtraEditors.XtraScrollProperties)base.VerticalScroll).Visible = value; }
        }


        /// <summary>
        /// Reading and writing here never touches Control.Tag, so code that uses both Tag members
        /// sees two different values.
        /// </summary>
        string DraviVex.IControl.Tag
        {
            get
            { return mTag; }
            set
            { mTag = value; }
        }


        int DraviVex.IControl.Left
        {
            get
            { return base.Left; }
            set
            { base.Left = value; }
        }


        /// <summary>
        /// There is no setter through IControl; renaming has to go through the public Control.Name.
        /// </summary>
        string DraviVex.IControl.Name
        {
            get
            { return base.Name; }
        }


        int DraviVex.IControl.Top
        {
            get
            { return base.Top; }
            set
            { base.Top = value; }
        }


        int DraviVex.IControl.Width
        {
            get
            { return base.Width; }
            set
            { base.Width = value; }
        }


        int DraviVex.IControl.Height
        {
            get
            { return base.Height; }
            set
            { base.Height = value; }
        }


        /// <summary>
        /// Forwards all four values to Control.SetBounds. A zero width or height yields a zero-size
        /// panel, which hides its children.
        /// </summary>
        void DraviVex.IControl.SetBounds(int left, int top, int width = 0, int height = 0)
        {
            base.SetBounds(left, top, width, height);
        }


        bool DraviVex.IControl.Enabled
        {
            get
            { return base.Enabled; }
            set
            { base.Enabled = value; }
        }


        bool DraviVex.IControl.Visible
        {
            get
            { return base.Visible; }
            set
            { base.Visible = value; }
        }


        int DraviVex.IControl.TabIndex
        {
            get
            { return base.TabIndex; }
            set
            { base.TabIndex = value; }
        }


        bool DraviVex.IControl.TabStop
        {
            get
            { return base.TabStop; }
            set
            { base.TabStop = value; }
        }


        /// <summary>
        /// Reparenting the panel moves its child controls along with it, because they stay in the
        /// panel's own Controls collection.
        /// </summary>
        Control DraviVex.IControl.Parent
        {
            get
            { return base.Parent; }
            set
            { base.Parent = value; }
        }


        System.Windows.Forms.Form DraviVex.IControl.FindForm()
        {
            return base.FindForm();
        }

        void DraviVex.IControl.BringToFront()
        {
            base.BringToFront();
        }

        void DraviVex.IControl.SendToBack()
        {
            base.SendToBack();
        }


        /// <summary>
        /// The events from here down are passed through to the matching Control events, so
        /// subscribing through IControl or directly is equivalent, and removal needs the same
        /// delegate.
        /// </summary>
        event EventHandler DraviVex.IControl.Click
        {
            add
            { base.Click += value; }
            remove
            { base.Click -= value; }
        }


        event EventHandler DraviVex.IControl.DoubleClick
        {
            add
            { base.DoubleClick += value; }
            remove
            { base.DoubleClick -= value; }
        }


        event EventHandler DraviVex.IControl.Enter
        {
            add
            { base.Enter += value; }
            remove
            { base.Enter -= value; }
        }


        event EventHandler DraviVex.IControl.Leave
        {
            add
            { base.Leave += value; }
            remove
            { base.Leave -= value; }
        }


        event EventHandler DraviVex.IControl.LostFocus
        {
            add
            { base.LostFocus += value; }
            remove
            { base.LostFocus -= value; }
        }


        event KeyEventHandler DraviVex.IControl.KeyDown
        {
            add
            { base.KeyDown += value; }
            remove
            { base.KeyDown -= value; }
        }


        event KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add
            { base.KeyPress += value; }
            remove
            { base.KeyPress -= value; }
        }


        event KeyEventHandler DraviVex.IControl.KeyUp
        {
            add
            { base.KeyUp += value; }
            remove
            { base.KeyUp -= value; }
        }


        event MouseEventHandler DraviVex.IControl.MouseDown
        {
            add
            { base.MouseDown += value; }
            remove
            { base.MouseDown -= value; }
        }


        event MouseEventHandler DraviVex.IControl.MouseMove
        {
            add
            { base.MouseMove += value; }
            remove
            { base.MouseMove -= value; }
        }


        event MouseEventHandler DraviVex.IControl.MouseUp
        {
            add
            { base.MouseUp += value; }
            remove
            { base.MouseUp -= value; }
        }


        event EventHandler DraviVex.IControl.Resize
        {
            add
            { base.Resize += value; }
            remove
            { base.Resize -= value; }
        }


        /// <summary>
        /// Focus handling is left entirely to Control.Select.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            base.Select();
        }
    }
}


namespace RalvoVex.Designers
{
    using System.Windows.Forms.Design;

    /// <summary>
    /// Named by the Designer attribute on CntScrollPanel. Being a ParentControlDesigner, it lets
    /// the panel accept child controls in the designer, unlike the ControlDesigner used by the
    /// scroll bars and slider.
    /// </summary>
    internal class CntParentControlDesigner : ParentControlDesigner
    {

        public CntParentControlDesigner()
            : base()
        {
        }
    }
}
