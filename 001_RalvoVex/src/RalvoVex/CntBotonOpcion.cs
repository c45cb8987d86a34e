/*
 * Wraps one DevExpress CheckEdit, drawn in radio style, inside a user control, and makes all such
 * controls that share a parent container behave as one option group. Selecting one, by a click or
 * through Value, runs EnsureOthersAreNot to clear its siblings and then raises this control's
 * Click. Entering a group that has no selection selects the entered option. The constructor takes
 * services from GalmeTix.Current and tints the check with the skin's CheckEditOn colour. Caption,
 * Value and the Font properties forward to the inner CheckEdit, while the explicit IControl
 * members forward to the user control itself.
 */
namespace RalvoVex
{
    using DraviVex;
    using WelveRia;
    using TorvoDex;
    using DevExpress.Skins;
    using DevExpress.Utils.Filtering;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Windows.Forms;

    public class CntBotonOpcion : DevExpress.XtraEditors.XtraUserControl, ICntBotonOpcion
    {
        /// <summary>
        /// These three stay null whenever GalmeTix.Current is null, so any code that uses them must
        /// allow for that.
        /// </summary>
        private readonly TorvoDex.IConexion conexion;
        private readonly ITracer tracer;
        private readonly IObjetos objetos;

        // Acceso directo a los colores de la skin actual
        private System.Drawing.Color colorSeleccion;
        /// <summary>
        /// Backs IControl.Tag only and is separate from Control.Tag, so a value set one way is not
        /// seen the other way.
        /// </summary>
        private string tag;
        private int captionIdRecurso;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The only child, docked to fill the control; the checked state, caption text and font all
        /// live here.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cntGrpBox1;

        public CntBotonOpcion()
        {
            // Must run first because it creates cntGrpBox1, which the palette code below writes
            // to.
            InitializeComponent();
            GalmeTix galmeTix = GalmeTix.Current;
            if (galmeTix != null) // Puede devolver null en tiempo de diseño.
            {
                this.conexion = galmeTix.GetService<TorvoDex.IConexion>();
                this.tracer = galmeTix.GetService<TorvoDex.ITracer>();
                this.objetos = galmeTix.GetService<TorvoDex.IObjetos>();
            }
            DevExpress.Utils.Svg.SvgPalette palette = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[DevExpress.Skins.CommonSkins.SkinName];
            if (palette != null)
            {
                DevExpress.Utils.Svg.SvgColor svgColor = palette.GetSvgColor("CheckEditOn");
                // If the palette has no CheckEditOn entry, colorSeleccion keeps default(Color),
                // and that is what ForeColor receives.
                if (svgColor != null)
                    this.colorSeleccion = svgColor.Value;
                cntGrpBox1.ForeColor = colorSeleccion;
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking. Siblings are cleared before Click is raised, so
        /// Click handlers already see a single selected option. Unchecking raises nothing.
        /// </summary>
        private void cntGrpBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            EnsureOthersAreNot();
            if (cntGrpBox1.Checked)
                OnClick(e);
        }

        /// <summary>
        /// Every CntBotonOpcion that is a direct child of the same Parent forms one group. Nothing
        /// changes while this option is unchecked or has no parent. Clearing a sibling fires that
        /// sibling's CheckedChanged and its own EnsureOthersAreNot, but there Value is false, so
        /// its loop changes nothing and it raises no Click.
        /// </summary>
        void EnsureOthersAreNot()
        {
            var cont = Parent;
            if (cont == null)
                return;
            foreach (CntBotonOpcion opc in cont.Controls.OfType<CntBotonOpcion>())
            {
                if (Value && opc != this)
                    opc.Value = false;
            }
        }

        /// <summary>
        /// base.OnEnter runs first, so Enter subscribers fire before any auto-selection. Example:
        /// three unchecked options in one panel; tabbing into the second sets its Value to true and
        /// raises Click. If any option, including this one, is already selected, the selection
        /// stays as it is.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            bool onlyThis = true;
            var cont = Parent;
            if (cont == null)
                return;
            foreach (CntBotonOpcion opc in cont.Controls.OfType<CntBotonOpcion>())
            {
                if (opc.Value)
                    onlyThis = false;
            }
            if (onlyThis)
                Value = true;
        }

        /// <summary>
        /// Writing a changed value fires the inner CheckedChanged, so setting true from code clears
        /// the siblings and raises Click, just as a user click does.
        /// </summary>
        [DefaultValue(false)]
        [Category("Renravia")]
        [Description("Determina si la opción está seleccionada")]
        public bool Value
        {
            get { return cntGrpBox1.Checked; }
            set
            {
                cntGrpBox1.Checked = value;
            }
        }

        /// <summary>
        /// Stands for the inner CheckEdit's font; the base control's own Font is left untouched.
        /// </summary>
        public override System.Drawing.Font Font { get => cntGrpBox1.Font; set => cntGrpBox1.Font = value; }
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

        string DraviVex.IControl.Tag { get => this.tag; set => this.tag = value; }

        [DefaultValue(0)]
        [Category("Renravia")]
        [Description("Identificador del recurso para el texto de la etiqueta")]
        public int CaptionIdRecurso { get => captionIdRecurso; set => captionIdRecurso = value; }

        /// <summary>
        /// Text of the inner CheckEdit, which is drawn beside the radio mark; CaptionControl sets
        /// the user control's own Text instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Renravia")]
        [Description("Texto del control")]
        public string Caption
        {
            get { return cntGrpBox1.Text; }
            set { cntGrpBox1.Text = value; }
        }

        /// <summary>
        /// Each Font property replaces the inner font with the result of CambiaEstilo or
        /// CambiaFuente for a single attribute. They are hidden from the designer, so they are not
        /// persisted separately from Font.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontBold
        {
            get { return cntGrpBox1.Font.Bold; }
            set { cntGrpBox1.Font = cntGrpBox1.Font.CambiaEstilo(System.Drawing.FontStyle.Bold, value); }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontItalic
        {
            get { return cntGrpBox1.Font.Italic; }
            set { cntGrpBox1.Font = cntGrpBox1.Font.CambiaEstilo(System.Drawing.FontStyle.Italic, value); }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontUnderline
        {
            get { return cntGrpBox1.Font.Underline; }
            set { cntGrpBox1.Font = cntGrpBox1.Font.CambiaEstilo(System.Drawing.FontStyle.Underline, value); }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FontStrikethru
        {
            get { return cntGrpBox1.Font.Strikeout; }
            set { cntGrpBox1.Font = cntGrpBox1.Font.CambiaEstilo(System.Drawing.FontStyle.Strikeout, value); }
        }

        [DefaultValue("Tahoma")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FontName
        {
            get { return cntGrpBox1.Font.Name; }
            set { cntGrpBox1.Font = cntGrpBox1.Font.CambiaFuente(value); }
        }

        /// <summary>
        /// Converted between decimal and float; 8.25 converts both ways unchanged because it is an
        /// exact binary fraction.
        /// </summary>
        [DefaultValue(8.25)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal FontSize
        {
            get { return (decimal)cntGrpBox1.Font.Size; }
            set { cntGrpBox1.Font = cntGrpBox1.Font.CambiaFuente(nuevoTamanyo: (float)value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CaptionControl
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each inner CheckEdit sits alone in its own user control, so exclusion between options is
        /// handled by EnsureOthersAreNot rather than by the editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cntGrpBox1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cntGrpBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cntGrpBox1
            // 
            this.cntGrpBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cntGrpBox1.Location = new System.Drawing.Point(0, 0);
            this.cntGrpBox1.Name = "cntGrpBox1";
            this.cntGrpBox1.Properties.Caption = "";
            this.cntGrpBox1.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            this.cntGrpBox1.Properties.RadioGroupIndex = 0;
            this.cntGrpBox1.Size = new System.Drawing.Size(100, 20);
            this.cntGrpBox1.TabIndex = 0;
            this.cntGrpBox1.CheckedChanged += new System.EventHandler(this.cntGrpBox1_CheckedChanged);
            // 
            // CntBotonOpcion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cntGrpBox1);
            this.Name = "CntBotonOpcion";
            this.Size = new System.Drawing.Size(100, 20);
            ((System.ComponentModel.ISupportInitialize)(this.cntGrpBox1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #region Implementación interfaz Renravia
        /// <summary>
        /// These forward to the user control's own Control members, so interface callers and
        /// ordinary WinForms code see the same position, state and events.
        /// </summary>
        int DraviVex.IControl.Left { get => base.Left; set => base.Left = value; }
        string DraviVex.IControl.Name { get => base.Name; }
        int DraviVex.IControl.Top { get => base.Top; set => base.Top = value; }
        int DraviVex.IControl.Width { get => base.Width; set => base.Width = value; }
        int DraviVex.IControl.Height { get => base.Height; set => base.Height = value; }
        /// <summary>
        /// All four values are applied, so IControl.SetBounds(10, 20) with the default arguments
        /// places the control at (10, 20) with a size of 0 by 0.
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
        /// Assigning a different Parent moves the control into that container's option group.
        /// </summary>
        Control DraviVex.IControl.Parent { get => base.Parent; set => base.Parent = value; }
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
        /// Attaches to the user control's Click, which OnClick raises when the option becomes
        /// checked.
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
        event KeyEventHandler DraviVex.IControl.KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }
        event KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }
        event KeyEventHandler DraviVex.IControl.KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }
        /// <summary>
        /// These subscribe on the user control; because cntGrpBox1 fills it, pointer input over the
        /// option normally reaches that child instead.
        /// </summary>
        event MouseEventHandler DraviVex.IControl.MouseDown
        {
            add { base.MouseDown += value; }
            remove { base.MouseDown -= value; }
        }
        event MouseEventHandler DraviVex.IControl.MouseMove
        {
            add { base.MouseMove += value; }
            remove { base.MouseMove -= value; }
        }
        event MouseEventHandler DraviVex.IControl.MouseUp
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
        /// Focusing the control this way raises Enter, so the auto-selection in OnEnter can run.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            base.Select();
        }
        #endregion
    }
}
