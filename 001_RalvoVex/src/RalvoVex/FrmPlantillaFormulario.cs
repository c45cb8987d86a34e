/*
 * Provides a base form that exposes standard Form members through the IForm and IControl
 * interfaces. Each interface member is implemented explicitly and simply forwards to the matching
 * property, method or event of the Form itself. Code that only holds the interfaces can therefore
 * position, show, close and subscribe to this window as if it held the Form.
 */
namespace RalvoVex
{
    using DraviVex;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Plantilla base de formulario
    /// </summary>
    public class FrmPlantillaFormulario : Form, IFrmPlantillaFormulario, IForm, IControl, IControlTraducible
    {
        /// <summary>
        /// Created in InitializeComponent and disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Inicialización de la ventana
        /// </summary>
        public FrmPlantillaFormulario()
        {
            // Sets DPI scaling, an 800 by 450 client area and the caption text.
            InitializeComponent();
        }

        ///<inheritdoc/>
        protected override void Dispose(Boolean disposing)
        {
            // The container is disposed only on an explicit dispose, not during finalization. The
            // base dispose still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicialización de la ventana
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = atu.aio;
        }

        /// <summary>
        /// These explicit implementations are reachable only through an IForm reference. Each one
        /// reads or writes the same-named Form member, so both views stay in sync.
        /// </summary>
        FormBorderStyle IForm.FormBorderStyle { get => this.FormBorderStyle; set => this.FormBorderStyle = value; }
        void IForm.Close() => this.Close();
        Boolean IForm.KeyPreview { get => this.KeyPreview; set => this.KeyPreview = value; }
        FormWindowState IForm.WindowState { get => this.WindowState; set => this.WindowState = value; }
        event FormClosedEventHandler IForm.FormClosed { add => this.FormClosed += value; remove => this.FormClosed -= value; }
        event EventHandler IForm.Load { add => this.Load += value; remove => this.Load -= value; }
        event EventHandler IForm.Deactivate { add => this.Deactivate += value; remove => this.Deactivate -= value; }

        /// <summary>
        /// Position and size members forward directly, so setting Left through IControl moves the
        /// form itself.
        /// </summary>
        Int32 IControl.Left { get => this.Left; set => this.Left = value; }
        String IControl.Name => this.Name;
        Int32 IControl.Top { get => this.Top; set => this.Top = value; }
        Int32 IControl.Width { get => this.Width; set => this.Width = value; }
        /// <summary>
        /// When a caller leaves out width and height, 0 is passed for both to SetBounds.
        /// </summary>
        void IControl.SetBounds(Int32 x, Int32 y, Int32 width = 0, Int32 height = 0) => this.SetBounds(x, y, width, height);

        Boolean IControl.Visible { get => this.Visible; set => this.Visible = value; }
        Int32 IControl.TabIndex { get => this.TabIndex; set => this.TabIndex = value; }
        Boolean IControl.TabStop { get => this.TabStop; set => this.TabStop = value; }
        Control IControl.Parent { get => this.Parent; set => this.Parent = value; }
        System.Windows.Forms.Form IControl.FindForm() => this.FindForm();
        void IControl.BringToFront() => this.BringToFront();
        void IControl.SendToBack() => this.SendToBack();

        /// <summary>
        /// Event add and remove forward to the Form's own events. A handler attached through
        /// IControl can be detached through either the interface or the form.
        /// </summary>
        event EventHandler IControl.Click { add => this.Click += value; remove => this.Click -= value; }
        event EventHandler IControl.DoubleClick { add => this.DoubleClick += value; remove => this.DoubleClick -= value; }
        event EventHandler IControl.Enter { add => this.Enter += value; remove => this.Enter -= value; }
        event EventHandler IControl.Leave { add => this.Leave += value; remove => this.Leave -= value; }
        event EventHandler IControl.LostFocus { add => this.LostFocus += value; remove => this.LostFocus -= value; }
        event KeyEventHandler IControl.KeyDown { add => this.KeyDown += value; remove => this.KeyDown -= value; }
        event KeyPressEventHandler IControl.KeyPress { add => this.KeyPress += value; remove => this.KeyPress -= value; }
        event KeyEventHandler IControl.KeyUp { add => this.KeyUp += value; remove => this.KeyUp -= value; }
        event MouseEventHandler IControl.MouseDown { add => this.MouseDown += value; remove => this.MouseDown -= value; }
        event MouseEventHandler IControl.MouseMove { add => this.MouseMove += value; remove => this.MouseMove -= value; }
        event MouseEventHandler IControl.MouseUp { add => this.MouseUp += value; remove => this.MouseUp -= value; }
        event EventHandler IControl.Resize { add => this.Resize += value; remove => this.Resize -= value; }
        void IControl.Select() => this.Select();
    }
}
