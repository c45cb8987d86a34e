namespace RalvoVex
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DraviVex;
	using TorvoDex;
	using DevExpress.XtraEditors;

	public class CntBotonMant : XtraUserControl, ICntBotonMant, IControl, IControlFont
	{
		private readonly IConexion conexion;

		private readonly ITracer tracer;

		private readonly IObjetos objetos;

		protected EAlineacion pAlineacion;

		private bool pResized;

		private IContainer components;

		private TableLayoutPanel tlpBotones;

		private DevExpress.XtraEditors.SimpleButton cmdAceptar;

		private DevExpress.XtraEditors.SimpleButton cmdCancelar;

		private DevExpress.XtraEditors.SimpleButton cmdCerrar;

		protected EBotonMant pBotones = EBotonMant.EBotonMantAceptarCancelarCerrar;

		public event ICntBotonMant.BotonMantClickHandler Click;

		public CntBotonMant()
			: base()
		{
			pBotones = EBotonMant.EBotonMantAceptarCancelarCerrar;
			InitializeComponent();
			GalmeTix current = GalmeTix.Current;
			if (current != null)
			{
				conexion = current.GetService<IConexion>();
				tracer = current.GetService<ITracer>();
				objetos = current.GetService<IObjetos>();
			}
			if (conexion != null)
			{
				cmdAceptar.ImageOptions.SvgImage = conexion.DameIconoSvg(1032);
				cmdCancelar.ImageOptions.SvgImage = conexion.DameIconoSvg(1033);
				cmdCerrar.ImageOptions.SvgImage = conexion.DameIconoSvg(1031);
			}
			Botones = EBotonMant.EBotonMantAceptarCancelarCerrar;
			Redimensiona();
		}

		private void cmdBoton_Click(object sender, EventArgs e)
		{
			EBotonesMant botId;
			if (sender.Equals(cmdAceptar))
			{
				botId = EBotonesMant.eBotMant_Aceptar;
			}
			else if (sender.Equals(cmdCancelar))
			{
				botId = EBotonesMant.eBotMant_Cancelar;
			}
			else
			{
				botId = EBotonesMant.eBotMant_Cerrar;
			}
			BotonMantClickEventArgs botonMantClickEventArgs = new BotonMantClickEventArgs((int)botId);
			Click?.Invoke(this, botonMantClickEventArgs);
		}

		[DefaultValue(EAlineacion.EAlineacionHorizontal)]
		[Category("Ahora")]
		[Description("Determina la alineación de los botones")]
		public EAlineacion Alineacion
		{
			get
			{
				return pAlineacion;
			}
			set
			{
				pAlineacion = value;
				Redimensiona();
			}
		}

		[DefaultValue(EBotonMant.EBotonMantAceptarCancelarCerrar)]
		[Category("Ahora")]
		[Description("Determina los botones visibles")]
		public EBotonMant Botones
		{
			get
			{
				return pBotones;
			}
			set
			{
				pBotones = value;
				Redimensiona();
			}
		}

		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Información adicional del control")]
		string IControl.Tag
		{
			get
			{
				return (string)Tag;
			}
			set
			{
				Tag = value;
			}
		}

		[Browsable(false)]
		public bool Resized
		{
			get
			{
				return pResized;
			}
			set
			{
				pResized = value;
			}
		}

		private void Redimensiona()
		{
			SuspendLayout();
			bool bAceptar = Botones == EBotonMant.EBotonMantAceptar || Botones == EBotonMant.EBotonMantAceptarCancelarCerrar || Botones == EBotonMant.EBotonMantAceptarCancelar || Botones == EBotonMant.EBotonMantAceptarCerrar;
			bool bCancelar = Botones == EBotonMant.EBotonMantCancelar || Botones == EBotonMant.EBotonMantAceptarCancelarCerrar || Botones == EBotonMant.EBotonMantAceptarCancelar || Botones == EBotonMant.EBotonMantCancelarCerrar;
			bool bCerrar = Botones == EBotonMant.EBotonMantCerrar || Botones == EBotonMant.EBotonMantAceptarCancelarCerrar || Botones == EBotonMant.EBotonMantAceptarCerrar || Botones == EBotonMant.EBotonMantCancelarCerrar;
			cmdAceptar.Visible = bAceptar;
			cmdCancelar.Visible = bCancelar;
			cmdCerrar.Visible = bCerrar;
			cmdAceptar.Dock = DockStyle.None;
			cmdCancelar.Dock = DockStyle.None;
			cmdCerrar.Dock = DockStyle.None;
			Control control = null;
			Control control2 = null;
			Control control3 = null;
			if (bAceptar)
			{
				control = cmdAceptar;
			}
			if (bCancelar)
			{
				if (control == null)
				{
					control = cmdCancelar;
				}
				else
				{
					control2 = cmdCancelar;
				}
			}
			if (bCerrar)
			{
				if (control == null)
				{
					control = cmdCerrar;
				}
				else if (control2 == null)
				{
					control2 = cmdCerrar;
				}
				else
				{
					control3 = cmdCerrar;
				}
			}
			if (control != null && control2 == null && control3 == null)
			{
				tlpBotones.Visible = false;
				Controls.Add(control);
				control.Dock = DockStyle.Fill;
			}
			else
			{
				tlpBotones.Visible = true;
				tlpBotones.SuspendLayout();
				tlpBotones.Controls.Clear();
				tlpBotones.RowStyles.Clear();
				tlpBotones.ColumnStyles.Clear();
				if (control != null && control2 != null && control3 == null)
				{
					if (Alineacion == EAlineacion.EAlineacionHorizontal)
					{
						tlpBotones.ColumnCount = 2;
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
                        tlpBotones.RowCount = 1;
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
						tlpBotones.Controls.Add(control, 0, 0);
						tlpBotones.Controls.Add(control2, 1, 0);
					}
					else
					{
						tlpBotones.ColumnCount = 1;
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                        tlpBotones.RowCount = 2;
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
						tlpBotones.Controls.Add(control, 0, 0);
						tlpBotones.Controls.Add(control2, 0, 1);
					}
					control.Dock = DockStyle.Fill;
					control2.Dock = DockStyle.Fill;
				}
				else
				{
					if (Alineacion == EAlineacion.EAlineacionHorizontal)
					{
						tlpBotones.ColumnCount = 3;
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
                        tlpBotones.RowCount = 1;
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
						tlpBotones.Controls.Add(control, 0, 0);
						tlpBotones.Controls.Add(control2, 1, 0);
						tlpBotones.Controls.Add(control3, 2, 0);
					}
					else
					{
						tlpBotones.ColumnCount = 1;
						tlpBotones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                        tlpBotones.RowCount = 3;
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 33f));
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 33f));
						tlpBotones.RowStyles.Add(new RowStyle(SizeType.Percent, 33f));
						tlpBotones.Controls.Add(control, 0, 0);
						tlpBotones.Controls.Add(control2, 0, 1);
						tlpBotones.Controls.Add(control3, 0, 2);
					}
					control.Dock = DockStyle.Fill;
					control2.Dock = DockStyle.Fill;
					control3.Dock = DockStyle.Fill;
				}
				tlpBotones.ResumeLayout();
			}
			ResumeLayout();
			if (cmdAceptar.Parent != null && !cmdAceptar.Parent.Visible)
			{
				cmdAceptar.Parent.Visible = true;
			}
		}

		public override Font Font
		{
			get
			{
				return cmdAceptar.Font;
			}
			set
			{
				cmdAceptar.Font = value;
				cmdCancelar.Font = value;
				cmdCerrar.Font = value;
			}
		}

		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontBold
		{
			get
			{
				return cmdAceptar.Font.Bold;
			}
			set
			{
				cmdAceptar.Font = cmdAceptar.Font.CambiaEstilo(FontStyle.Bold, value);
				cmdCancelar.Font = cmdCancelar.Font.CambiaEstilo(FontStyle.Bold, value);
				cmdCerrar.Font = cmdCerrar.Font.CambiaEstilo(FontStyle.Bold, value);
			}
		}

		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontItalic
		{
			get
			{
				return cmdAceptar.Font.Italic;
			}
			set
			{
				cmdAceptar.Font = cmdAceptar.Font.CambiaEstilo(FontStyle.Italic, value);
				cmdCancelar.Font = cmdCancelar.Font.CambiaEstilo(FontStyle.Italic, value);
				cmdCerrar.Font = cmdCerrar.Font.CambiaEstilo(FontStyle.Italic, value);
			}
		}

		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontUnderline
		{
			get
			{
				return cmdAceptar.Font.Underline;
			}
			set
			{
				cmdAceptar.Font = cmdAceptar.Font.CambiaEstilo(FontStyle.Underline, value);
				cmdCancelar.Font = cmdCancelar.Font.CambiaEstilo(FontStyle.Underline, value);
				cmdCerrar.Font = cmdCerrar.Font.CambiaEstilo(FontStyle.Underline, value);
			}
		}

		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontStrikethru
		{
			get
			{
				return cmdAceptar.Font.Strikeout;
			}
			set
			{
				cmdAceptar.Font = cmdAceptar.Font.CambiaEstilo(FontStyle.Strikeout, value);
				cmdCancelar.Font = cmdCancelar.Font.CambiaEstilo(FontStyle.Strikeout, value);
				cmdCerrar.Font = cmdCerrar.Font.CambiaEstilo(FontStyle.Strikeout, value);
			}
		}

		[DefaultValue("Tahoma")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FontName
		{
			get
			{
				return cmdAceptar.Font.Name;
			}
			set
			{
				cmdAceptar.Font = cmdAceptar.Font.CambiaFuente(value);
				cmdCancelar.Font = cmdCancelar.Font.CambiaFuente(value);
				cmdCerrar.Font = cmdCerrar.Font.CambiaFuente(value);
			}
		}

		[DefaultValue(8.25)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public decimal FontSize
		{
			get
			{
				return (decimal)cmdAceptar.Font.Size;
			}
			set
			{
				cmdAceptar.Font = cmdAceptar.Font.CambiaFuente(null, (float)value);
				cmdCancelar.Font = cmdCancelar.Font.CambiaFuente(null, (float)value);
				cmdCerrar.Font = cmdCerrar.Font.CambiaFuente(null, (float)value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CntBotonMant));
			tlpBotones = new TableLayoutPanel();
			cmdAceptar = new DevExpress.XtraEditors.SimpleButton();
			cmdCancelar = new DevExpress.XtraEditors.SimpleButton();
			cmdCerrar = new DevExpress.XtraEditors.SimpleButton();
			tlpBotones.SuspendLayout();
			SuspendLayout();
			tlpBotones.Location = new Point(0, 0);
			tlpBotones.Name = "Layout";
			tlpBotones.Size = new Size(50, 50);
			tlpBotones.TabIndex = 0;
			tlpBotones.Dock = DockStyle.Fill;
			cmdAceptar.AccessibleName = "cmdAceptar";
			cmdAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmdAceptar.Location = new Point(4, 3);
			cmdAceptar.Name = "cmdAceptar";
			cmdAceptar.Size = new Size(102, 23);
			cmdAceptar.TabIndex = 0;
			cmdAceptar.Text = "Aceptar";
			cmdAceptar.Margin = new Padding(0);
			cmdAceptar.Click += cmdBoton_Click;
			cmdCancelar.AccessibleName = "cmdCancelar";
			cmdCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			cmdCancelar.Location = new Point(4, 33);
			cmdCancelar.Name = "cmdCancelar";
			cmdCancelar.Size = new Size(102, 23);
			cmdCancelar.TabIndex = 1;
			cmdCancelar.Text = "Cancelar";
			cmdCancelar.Margin = new Padding(0);
			cmdCancelar.Click += cmdBoton_Click;
			cmdCerrar.AccessibleName = "cmdCerrar";
			cmdCerrar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			cmdCerrar.Location = new Point(4, 33);
			cmdCerrar.Name = "cmdCerrar";
			cmdCerrar.Size = new Size(102, 23);
			cmdCerrar.TabIndex = 2;
			cmdCerrar.Text = "Cerrar";
			cmdCerrar.Margin = new Padding(0);
			cmdCerrar.Click += cmdBoton_Click;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(tlpBotones);
			base.Margin = new Padding(4, 3, 4, 3);
			base.Name = "CRComunes_CntBotonMantenimiento";
			base.Size = new Size(126, 63);
			tlpBotones.ResumeLayout(false);
			ResumeLayout(false);
		}

		int IControl.Left
		{
			get
			{
				return base.Left;
			}
			set
			{
				base.Left = value;
			}
		}

		string IControl.Name => base.Name;

		int IControl.Top
		{
			get
			{
				return base.Top;
			}
			set
			{
				base.Top = value;
			}
		}

		int IControl.Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		int IControl.Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

		void IControl.SetBounds(int X, int Y, int Width, int Height)
		{
			SetBounds(X, Y, Width, Height);
		}

		bool IControl.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		bool IControl.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		int IControl.TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
			}
		}

		bool IControl.TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		System.Windows.Forms.Control IControl.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		System.Windows.Forms.Form IControl.FindForm()
		{
			return FindForm();
		}

		void IControl.BringToFront()
		{
			BringToFront();
		}

		void IControl.SendToBack()
		{
			SendToBack();
		}

		event EventHandler IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
		}

		event EventHandler IControl.DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}
			remove
			{
				base.DoubleClick -= value;
			}
		}

		event EventHandler IControl.Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}

		event EventHandler IControl.Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}

		event EventHandler IControl.LostFocus
		{
			add
			{
				base.LostFocus += value;
			}
			remove
			{
				base.LostFocus -= value;
			}
		}

		event KeyEventHandler IControl.KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}

		event KeyPressEventHandler IControl.KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		event KeyEventHandler IControl.KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		event MouseEventHandler IControl.MouseDown
		{
			add
			{
				base.MouseDown += value;
			}
			remove
			{
				base.MouseDown -= value;
			}
		}

		event MouseEventHandler IControl.MouseMove
		{
			add
			{
				base.MouseMove += value;
			}
			remove
			{
				base.MouseMove -= value;
			}
		}

		event MouseEventHandler IControl.MouseUp
		{
			add
			{
				base.MouseUp += value;
			}
			remove
			{
				base.MouseUp -= value;
			}
		}

		event EventHandler IControl.Resize
		{
			add
			{
				base.Resize += value;
			}
			remove
			{
				base.Resize -= value;
			}
		}

		void IControl.Select()
		{
			Select();
		}
	}

	public class BotonMantClickEventArgs : EventArgs
	{
		private int pIndex;

		public int Index
		{
			get
			{
				return pIndex;
			}
			set
			{
				pIndex = value;
			}
		}

		public BotonMantClickEventArgs(int index)
		{
			Index = index;
		}
	}
}
