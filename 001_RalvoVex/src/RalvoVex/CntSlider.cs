/*
 * DevExpress track bar exposed through ICntSlider and DraviVex.IControl, with public Min, Max and
 * Tag properties grouped under the Ahora category in the property grid. The constructor builds the
 * components container and hides the track bar's labels, and Dispose releases that container
 * before the base control. Unlike the scroll bars, Tag here is a public string over the inherited
 * Control.Tag rather than a separate field. IControl's Tag and TabStop have no explicit members in
 * this class, so the public Tag and the inherited TabStop satisfy them. The remaining interface
 * members forward explicitly to base members.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;



namespace RalvoVex
{
    [System.ComponentModel.Designer(typeof(Designers.CntControlDesigner))]
    public class CntSlider : DevExpress.XtraEditors.TrackBarControl, ICntSlider, DraviVex.IControl
    {

        /// <summary>
        /// Holds components owned by the slider; it is created in InitializeComponent and released
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public CntSlider()
            : base()
        {
            // Runs before the label setting, so the container exists for the whole lifetime of any
            // constructed instance.
            this.InitializeComponent();
            // Turns off the labels that DevExpress can draw along the track. Because this runs in
            // every constructor call, designer-generated code can switch them back on afterwards.
            base.Properties.ShowLabels = false;
        }

        /// <summary>
        /// The Category and Description attributes only shape how Min appears in the property grid;
        /// the value itself is Properties.Minimum.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Ahora")]
        [DescriptionAttribute("Valor mínimo de la barra")]
        public int Min
        {
            get
            { return base.Properties.Minimum; }
            set
            { base.Properties.Minimum = value; }
        }

        /// <summary>
        /// Maps straight to Properties.Maximum, with no check against Min made in this class.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Ahora")]
        [DescriptionAttribute("Valor máximo de la barra")]
        public int Max
        {
            get
            { return base.Properties.Maximum; }
            set
            { base.Properties.Maximum = value; }
        }

        /// <summary>
        /// Hides the inherited object-typed Tag with a string one over the same storage. The getter
        /// casts, so it returns null when nothing is set and throws InvalidCastException if a
        /// non-string object was stored through Control.Tag.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Ahora")]
        [DescriptionAttribute("Información adicional del control")]
        public string Tag
        {
            get
            { return (string)base.Tag; }
            set
            { base.Tag = value; }
        }


        /// <summary>
        /// Follows the dispose pattern: components is released only on explicit disposal (disposing
        /// true) and only when it exists, and base.Dispose always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the container that Dispose later releases; it adds nothing to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// Explicit, so ICntSlider.Value reaches the track bar's own Value; any range handling
        /// against Min and Max is the base control's.
        /// </summary>
        int ICntSlider.Value
        {
            get
            { return base.Value; }
            set
            { base.Value = value; }
        }


        int DraviVex.IControl.Left
        {
            get
            { return base.Left; }
            set
            { base.Left = value; }
        }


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
        /// Forwards all four values to Control.SetBounds. For example, (5, 5, 0, 0) leaves a
        /// zero-size slider at 5,5.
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


        /// <summary>
        /// Setting Parent places the slider in that container, and null removes it.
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
        /// Events from here down attach to and detach from the matching Control events, so the same
        /// delegate must be used to remove a handler.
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
        /// Selection and focus are left to Control.Select.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            base.Select();
        }
    }
}
