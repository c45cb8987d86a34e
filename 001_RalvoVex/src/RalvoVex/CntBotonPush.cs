/*
 * A DevExpress CheckButton that toggles between pressed and released, and exposes that state, its
 * caption, its picture and its font under the ICntBotonPush names. Value maps to Checked, Caption
 * to Text, ToolTipText to ToolTip, and Picture to the SVG or raster image in ImageOptions. Unlike
 * CntBotonOpcion, pressing it clears no sibling. The explicit IControl members forward to the
 * button's own Control members.
 */
namespace RalvoVex
{
    using System;
    using System.ComponentModel;

    using DraviVex;
using WelveRia;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Registrator;

    [Designer(typeof(CntBotonPushDesigner))]
    public class CntBotonPush : DevExpress.XtraEditors.CheckButton, ICntBotonPush
    {        
        /// <summary>
        /// Computed on each read; nothing is stored in this class.
        /// </summary>
        public int Index
        {
            get { return this.GetIndex(); }
        }
        public int LBound
        {
            get { return this.GetLBound(); }
        }

        public int UBound
        {
            get { return this.GetUBound(); }
        }

        public int Count
        {
            get { return this.GetCount(); }
        }
        
        /// <summary>
        /// The designer-visible name for Text. Text is hidden and not serialized below, so the
        /// string is persisted once, under Caption.
        /// </summary>
        public string Caption { get => this.Text; set => this.Text = value; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text { get => base.Text; set => base.Text = value; }

        /// <summary>
        /// Goes through Control.Tag with a cast, so Tag is expected to hold a string or null.
        /// Unlike CntBotonOpcion, a value set here is also visible through Control.Tag.
        /// </summary>
        string DraviVex.IControl.Tag { get => (string)this.Tag; set => this.Tag = value; }

        /// <summary>
        /// The getter prefers ImageOptions.SvgImage and falls back to Image only when no SVG is
        /// set. The setter reads value.IsSvg first, so value must not be null. It writes only one
        /// of the two slots, so assigning a bitmap while an SvgImage is present leaves the getter
        /// returning the SVG.
        /// </summary>
        public IBelbeRia Picture
        {
            get
            {
                if (ImageOptions.SvgImage != null)
                    return ImageHelper.FromSvgImage(ImageOptions.SvgImage);
                return ImageHelper.FromImage(Image);
            }
            set
            {
                if (value.IsSvg)
                    ImageOptions.SvgImage = value.ToSvg();
                else
                    ImageOptions.Image = value.ToBitmap();
            }
        }

        /// <summary>
        /// Only stored and exposed through CaptionIdRecurso; this class never turns it into text.
        /// </summary>
        int captionIdRecurso = 0;

        [DefaultValue(0)]
        public int CaptionIdRecurso { get => captionIdRecurso; set => captionIdRecurso = value; }

        /// <summary>
        /// Reads and writes the button's ToolTip property directly.
        /// </summary>
        [DefaultValue("")]
        public string ToolTipText { get => this.ToolTip; set => this.ToolTip = value; }

        /// <summary>
        /// Writing it changes Checked, so the pressed look and CheckedChanged follow; no other
        /// button is touched.
        /// </summary>
        public bool Value
        {
            get => Checked;
            set => Checked = value;
        }

        #region Font
        /// <summary>
        /// Each Font property rebuilds the button's own Font one attribute at a time through
        /// CambiaEstilo or CambiaFuente. They are hidden from the designer, so they are not stored
        /// alongside Font.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontBold
        {
            get { return Font.Bold; }
            set { Font = Font.CambiaEstilo(System.Drawing.FontStyle.Bold, value); }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontItalic
        {
            get { return Font.Italic; }
            set { Font = Font.CambiaEstilo(System.Drawing.FontStyle.Italic, value); }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontUnderline
        {
            get { return Font.Underline; }
            set { Font = Font.CambiaEstilo(System.Drawing.FontStyle.Underline, value); }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontStrikethru
        {
            get { return Font.Strikeout; }
            set { Font = Font.CambiaEstilo(System.Drawing.FontStyle.Strikeout, value); }
        }

        [DefaultValue("Tahoma")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FontName
        {
            get { return Font.Name; }
            set { Font = Font.CambiaFuente(value); }
        }

        /// <summary>
        /// Font.Size is a float and is exposed here as a decimal; a size such as 8.25 converts both
        /// ways unchanged.
        /// </summary>
        [DefaultValue(8.25)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal FontSize
        {
            get { return (decimal)Font.Size; }
            set { Font = Font.CambiaFuente(nuevoTamanyo: (float)value); }
        }

        /// <summary>
        /// The same string as Caption and Text, hidden from the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CaptionControl
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        #endregion
        #region Implementación Renravia
        /// <summary>
        /// These forward to the CheckButton's own Control members, so interface callers share its
        /// position, state and events.
        /// </summary>
        int DraviVex.IControl.Left { get => base.Left; set => base.Left = value; }
        string DraviVex.IControl.Name { get => base.Name; }
        int DraviVex.IControl.Top { get => base.Top; set => base.Top = value; }
        int DraviVex.IControl.Width { get => base.Width; set => base.Width = value; }
        int DraviVex.IControl.Height { get => base.Height; set => base.Height = value; }
        /// <summary>
        /// Control.SetBounds applies all four values, so calling it with only x and y sets the
        /// width and height to 0.
        /// </summary>
        void DraviVex.IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            base.SetBounds(x, y, width, height);
        }
        bool DraviVex.IControl.Enabled { get => base.Enabled; set => base.Enabled = value; }
        bool DraviVex.IControl.Visible { get => base.Visible; set => base.Visible = value; }
        int DraviVex.IControl.TabIndex { get => base.TabIndex; set => base.TabIndex = value; }
        bool DraviVex.IControl.TabStop { get => base.TabStop; set => base.TabStop = value; }
        /// <summary>
        /// Setting Parent moves the button into another container.
        /// </summary>
        System.Windows.Forms.Control DraviVex.IControl.Parent { get => base.Parent; set => base.Parent = value; }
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
        /// Handlers added through IControl join the same list as those added to Click directly, so
        /// either route can remove them.
        /// </summary>
        event EventHandler DraviVex.IControl.Click
        {
            add { base.Click += value; }
            remove { base.Click -= value; }
        }
        event EventHandler DraviVex.IControl.DoubleClick
        {
            add { base.DoubleClick += value; }
            remove { base.DoubleClick -= value; }
        }
        event EventHandler DraviVex.IControl.Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }
        event EventHandler DraviVex.IControl.Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }
        event EventHandler DraviVex.IControl.LostFocus
        {
            add { base.LostFocus += value; }
            remove { base.LostFocus -= value; }
        }
        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }
        event System.Windows.Forms.KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }
        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseDown
        {
            add { base.MouseDown += value; }
            remove { base.MouseDown -= value; }
        }
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseMove
        {
            add { base.MouseMove += value; }
            remove { base.MouseMove -= value; }
        }
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseUp
        {
            add { base.MouseUp += value; }
            remove { base.MouseUp -= value; }
        }
        event EventHandler DraviVex.IControl.Resize
        {
            add { base.Resize += value; }
            remove { base.Resize -= value; }
        }
        /// <summary>
        /// Gives the button focus through Control.Select.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            base.Select();
        }

        #endregion
    }
}
