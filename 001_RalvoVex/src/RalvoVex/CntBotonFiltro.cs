using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using TorvoDex;
using DraviVex;
namespace RalvoVex
{
	//
	// Resumen:
	//     Argumentos del evento de clic sobre un botón del control CntBotonFiltro
	public class BotonFiltroClickEventArgs : EventArgs
	{
		//
		// Resumen:
		//     Acceso a la propiedad Index
		private int _Index;

		//
		// Resumen:
		//     Valor que representa el número del botón en el control CntBotonFiltro.
		public int Index
		{
			get
			{
				return _Index;
			}
			set
			{
				_Index = value;
			}
		}

		//
		// Resumen:
		//     Constructor de la clase
		//
		// Parámetros:
		//   index:
		//     Indica el botón seleccionado
		public BotonFiltroClickEventArgs(EBotonFiltro index)
		{
			// Index holds the enum value as an integer, the same number that is handed to the
			// scripts.
			Index = (int)index;
		}
	}
	//
	// Resumen:
	//     Control para establecer los botones de Filtrar y Limpiar
	public class CntBotonFiltro : DevExpress.XtraEditors.XtraUserControl, ICntBotonFiltro, DraviVex.IControl, IControlScriptable, DraviVex.IControlFont
	{
		// The hidden event name reached as Recursos.evt_click: it reads its own slot of the vault (aou/atu.3.cs), which
		// throws while its byte block is empty.
		private static class Recursos { public static string evt_click => aou.atu.ewp[6022] ?? aou.atu.ewq(6022, 243576, 0); }

		//
		// Resumen:
		//     Conexión con la base de datos
		private readonly IConexion _gestorConexiones;

		//
		// Resumen:
		//     Gestor de trazas
		private readonly ITracer _gestorTracer;

		//
		// Resumen:
		//     Rellena instacias de los objetos
		private readonly IObjetos _gestorObjetos;

		//
		// Resumen:
		//     Alineación de los botones
		protected EAlineacion pAlineacion;

		//
		// Resumen:
		//     Propiedad que activar si se ejecutan o no los scripts
		private bool mActivarScripts;

		//
		// Resumen:
		//     Contenedor de componentes
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TableLayoutPanel tblControls;

		private DevExpress.XtraEditors.SimpleButton btnFiltrar;

		private DevExpress.XtraEditors.SimpleButton btnLimpiar;

		//
		// Resumen:
		//     Botones visibles
		protected EBotonFiltro pBotones = EBotonFiltro.EBotonFiltroFiltrarLimpiar;

		//
		// Resumen:
		//     Click del control
		public event ICntBotonFiltro.BotonFiltroClickHandler Click;

		[global::System.ComponentModel.DefaultValue(EAlineacion.EAlineacionHorizontal)]
		[global::System.ComponentModel.Category("Ahora")]
		[global::System.ComponentModel.Description("Determina la alineación de los botones")]
		//
		// Resumen:
		//     Determina la alineación de los botones
		public EAlineacion Alineacion
		{
			get
			{
				return pAlineacion;
			}
			set
			{
				pAlineacion = value;
				// Every change to the alignment rebuilds the button layout straight away.
				AjustaPosiciones();
			}
		}

		[global::System.ComponentModel.DefaultValue(EBotonFiltro.EBotonFiltroFiltrarLimpiar)]
		[global::System.ComponentModel.Category("Ahora")]
		[global::System.ComponentModel.Description("Determina los botones visibles")]
		//
		// Resumen:
		//     Determina los botones visibles
		public EBotonFiltro Botones
		{
			get
			{
				return pBotones;
			}
			set
			{
				pBotones = value;
				// Every change to the visible buttons rebuilds the button layout straight away.
				AjustaPosiciones();
			}
		}

		[global::System.ComponentModel.DefaultValue(false)]
		[global::System.ComponentModel.Browsable(false)]
		//
		// Resumen:
		//     Determina si se ejecutan los scripts
		public bool ActivarScripts
		{
			get
			{
				return mActivarScripts;
			}
			set
			{
				mActivarScripts = value;
			}
		}

		[global::System.ComponentModel.DefaultValue(null)]
		[global::System.ComponentModel.Description("Información adicional del control")]
		[global::System.ComponentModel.Category("Ahora")]
		//
		// Resumen:
		//     Información adicional del control
		public new string Tag
		{
			get
			{
				// base.Tag is cast to string, so a Tag set to a value of another type through the
				// base class throws here.
				return (string)base.Tag;
			}
			set
			{
				base.Tag = value;
			}
		}

		//
		// Resumen:
		//     Constructor de la clase
		public CntBotonFiltro()
		{
			InitializeComponent();
			GalmeTix aSL = GalmeTix.Current;
			if (aSL != null)
			{
				_gestorConexiones = aSL.GetService<IConexion>();
				_gestorTracer = aSL.GetService<ITracer>();
				_gestorObjetos = aSL.GetService<IObjetos>();
			}
			if (_gestorConexiones != null)
			{
				// Icons are assigned only when the connection service was resolved; without a
				// service locator the buttons show text only.
				btnFiltrar.ImageOptions.SvgImage = _gestorConexiones.DameIconoSvg(470);
				btnLimpiar.ImageOptions.SvgImage = _gestorConexiones.DameIconoSvg(472);
			}
			// Applies the default visible buttons and alignment at once, because the property
			// setters do not run for default values.
			AjustaPosiciones();
		}

		//
		// Resumen:
		//     Ejecuta el script previo al click; devuelve false si el script lo cancela
		private bool Pv_EjecutoCancelScript(int aButton)
		{
			// Scripts are consulted only when ActivarScripts is set; otherwise the click always
			// goes ahead.
			if (ActivarScripts && EjecutaScriptCancel(Recursos.evt_click, aButton))
			{
				return false;
			}
			return true;
		}

		//
		// Resumen:
		//     Ejecuta el script posterior al click de los botones
		private void Pv_EjecutoScript(BotonFiltroClickEventArgs e)
		{
			int aButton2 = e.Index;
			if (ActivarScripts)
			{
				EjecutaScript(Recursos.evt_click, aButton2);
			}
		}

		//
		// Resumen:
		//     Evento de respuesta al click de los botones
		private void Pv_EventoClickBoton(object sender, EventArgs e)
		{
			// Only the two buttons are wired to this handler, so any sender other than btnFiltrar
			// is treated as Limpiar.
			EBotonFiltro boton = sender.Equals(btnFiltrar) ? EBotonFiltro.EBotonFiltroFiltrar : EBotonFiltro.EBotonFiltroLimpiar;
			// The before-click script runs first; if it sets the cancel flag, neither the Click
			// event nor the after-click script runs.
			if (!Pv_EjecutoCancelScript((int)boton))
			{
				return;
			}
			BotonFiltroClickEventArgs args = new BotonFiltroClickEventArgs(boton);
			// The after-click script runs only once the Click handlers have returned, so it sees
			// whatever state they left behind.
			Click?.Invoke(this, args);
			Pv_EjecutoScript(args);
		}

		//
		// Resumen:
		//     Ejecuta el Click en el control
		//
		// Parámetros:
		//   aIndex:
		//     Indica el numero del boton Filtrar o Limpiar
		public void Ejecutar(int aIndex)
		{
			// Unlike a real button click, this raises Click directly and never runs the before- or
			// after-click scripts, so a script cannot cancel it. The integer is cast to
			// EBotonFiltro without a range check.
			BotonFiltroClickEventArgs e = new BotonFiltroClickEventArgs((EBotonFiltro)aIndex);
			Click?.Invoke(this, e);
		}

		//
		// Resumen:
		//     Ajusta las posiciones de los botones dentro del contenedor
		private void AjustaPosiciones()
		{
			// Layout is suspended until every button has been moved and docked, so the control is
			// laid out once and not after each change.
			SuspendLayout();
			bool visibleFiltrar = Botones == EBotonFiltro.EBotonFiltroFiltrar || Botones == EBotonFiltro.EBotonFiltroFiltrarLimpiar;
			bool visibleLimpiar = Botones == EBotonFiltro.EBotonFiltroLimpiar || Botones == EBotonFiltro.EBotonFiltroFiltrarLimpiar;
			btnFiltrar.Visible = visibleFiltrar;
			btnLimpiar.Visible = visibleLimpiar;
			// Docking is reset first so a button keeps no Fill setting from an earlier layout
			// before it is placed again.
			btnFiltrar.Dock=DockStyle.None;
			btnLimpiar.Dock=DockStyle.None;
			// With only one button visible, that button is moved out of the table into the control
			// itself and fills it, and the table is hidden.
			if (!visibleFiltrar)
			{
				tblControls.Visible = false;
				base.Controls.Add(btnLimpiar);
				btnLimpiar.Dock=DockStyle.Fill;
			}
			else if (!visibleLimpiar)
			{
				tblControls.Visible = false;
				base.Controls.Add(btnFiltrar);
				btnFiltrar.Dock=DockStyle.Fill;
			}
			else
			{
				tblControls.Visible = true;
				tblControls.SuspendLayout();
				// The table is cleared and rebuilt on every call, so changing Alineacion or
				// Botones repeatedly does not pile up rows, columns or duplicate buttons.
				tblControls.Controls.Clear();
				tblControls.RowStyles.Clear();
				tblControls.ColumnStyles.Clear();
				if (Alineacion == EAlineacion.EAlineacionHorizontal)
				{
					tblControls.ColumnCount = 2;
					// Horizontal layout: two columns at 50% each in a single row, for example a
					// control 126 px wide gives each button about 63 px.
					tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
					tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
					tblControls.RowCount = 1;
					tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
					tblControls.Controls.Add(btnFiltrar, 0, 0);
					tblControls.Controls.Add(btnLimpiar, 1, 0);
					btnFiltrar.Dock = DockStyle.Fill;
					btnLimpiar.Dock = DockStyle.Fill;
				}
				else
				{
					tblControls.ColumnCount = 1;
					tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
					tblControls.RowCount = 2;
					// Vertical layout: two rows at 50% each in a single column, so Filtrar sits on
					// top and Limpiar below.
					tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
					tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
					tblControls.Controls.Add(btnFiltrar, 0, 0);
					tblControls.Controls.Add(btnLimpiar,0,1);
					btnFiltrar.Dock = DockStyle.Fill;
					btnLimpiar.Dock = DockStyle.Fill;
				}
				tblControls.ResumeLayout(performLayout: true);
			}
			ResumeLayout(performLayout: true);
		}

		//
		// Resumen:
		//     Método que ejecuta el script correspondiente para el control sin retorno de
		//     valores
		//
		// Parámetros:
		//   nombre:
		//     Nombre del evento a ejecutar en el código
		//
		//   indexBoton:
		//     Indica el boton que va a ejecutar el evento
		protected void EjecutaScript(string nombre, int indexBoton)
		{
			object[] aParametros = new object[2]
			{
				this,
				new Valor(indexBoton)
			};
			(FindForm() as IForm).EjecutaScript(nombre, aParametros);
		}

		//
		// Resumen:
		//     Método que ejecuta el script correspondiente para el control con retorno de valores
		//
		// Parámetros:
		//   nombre:
		//     Nombre del evento a ejecutar en el código
		//
		//   indexBoton:
		//     Indica el boton que va a ejecutar el evento
		protected bool EjecutaScriptCancel(string nombre, int indexBoton)
		{
			object[] aParametros = new object[3]
			{
				this,
				new Valor(indexBoton),
				new Valor(false)
			};
			(FindForm() as IForm).EjecutaScript(nombre, aParametros);
			// The script reports cancellation by changing the third parameter, which starts as
			// false; the result is read back from the same array once the script returns.
			return (bool)(Valor)aParametros[2];
		}

		//
		// Resumen:
		//     Tipo de letra de los controles
		public override Font Font
		{
			get
			{
				// The font is read from btnFiltrar only; the setter keeps both buttons on the same
				// font.
				return btnFiltrar.Font;
			}
			set
			{
				btnFiltrar.Font=value;
				btnLimpiar.Font=value;
			}
		}

		[global::System.ComponentModel.DefaultValue(false)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		//
		// Resumen:
		//     Negrita de la fuente
		public bool FontBold
		{
			get
			{
				return btnFiltrar.Font.Bold;
			}
			set
			{
				// Each button's style is changed from its own current font, so the other style
				// flags and the size stay as they are.
				btnFiltrar.Font=btnFiltrar.Font.CambiaEstilo(FontStyle.Bold, value);
				btnLimpiar.Font=btnLimpiar.Font.CambiaEstilo(FontStyle.Bold, value);
			}
		}

		[global::System.ComponentModel.DefaultValue(false)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		//
		// Resumen:
		//     Italica de la fuente
		public bool FontItalic
		{
			get
			{
				return btnFiltrar.Font.Italic;
			}
			set
			{
				btnFiltrar.Font=btnFiltrar.Font.CambiaEstilo(FontStyle.Italic, value);
				btnLimpiar.Font=btnLimpiar.Font.CambiaEstilo(FontStyle.Italic, value);
			}
		}

		[global::System.ComponentModel.DefaultValue(false)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		//
		// Resumen:
		//     Subrayado de la fuente
		public bool FontUnderline
		{
			get
			{
				return btnFiltrar.Font.Underline;
			}
			set
			{
				btnFiltrar.Font=btnFiltrar.Font.CambiaEstilo(FontStyle.Underline, value);
				btnLimpiar.Font=btnLimpiar.Font.CambiaEstilo(FontStyle.Underline, value);
			}
		}

		[global::System.ComponentModel.DefaultValue(false)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		//
		// Resumen:
		//     Tachado de la fuente
		public bool FontStrikethru
		{
			get
			{
				return btnFiltrar.Font.Strikeout;
			}
			set
			{
				btnFiltrar.Font=btnFiltrar.Font.CambiaEstilo(FontStyle.Strikeout, value);
				btnLimpiar.Font=btnLimpiar.Font.CambiaEstilo(FontStyle.Strikeout, value);
			}
		}

		[global::System.ComponentModel.DefaultValue("Tahoma")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		//
		// Resumen:
		//     Nombre de la fuente
		public string FontName
		{
			get
			{
				return btnFiltrar.Font.Name;
			}
			set
			{
				btnFiltrar.Font=btnFiltrar.Font.CambiaFuente(value);
				btnLimpiar.Font=btnLimpiar.Font.CambiaFuente(value);
			}
		}

		[global::System.ComponentModel.DefaultValue(8.25)]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		//
		// Resumen:
		//     Tamaño de la fuente
		public decimal FontSize
		{
			get
			{
				return (decimal)btnFiltrar.Font.Size;
			}
			set
			{
				// Passing null as the name keeps the current typeface and changes only the size;
				// the decimal value is converted to float.
				btnFiltrar.Font=btnFiltrar.Font.CambiaFuente(null, (float)value);
				btnLimpiar.Font=btnLimpiar.Font.CambiaFuente(null, (float)value);
			}
		}

		//
		// Resumen:
		//     Libera los recursos utilizados por los componentes
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the buttons and the table are released
			// as child controls by the base class.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//
		// Resumen:
		//     Inicializa el componente
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CntBotonFiltro));
			tblControls = new System.Windows.Forms.TableLayoutPanel();
			btnFiltrar = new DevExpress.XtraEditors.SimpleButton();
			btnLimpiar = new DevExpress.XtraEditors.SimpleButton();
			tblControls.SuspendLayout();
			base.SuspendLayout();
			tblControls.Location = new System.Drawing.Point(0, 0);
			tblControls.Name = "tblControls";
			tblControls.Size = new System.Drawing.Size(50, 50);
			tblControls.TabIndex = 0;
			tblControls.Dock = DockStyle.Fill;
			btnFiltrar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			btnFiltrar.Location = new System.Drawing.Point(4, 3);
			btnFiltrar.Name = "btnFiltrar";
			btnFiltrar.Size = new System.Drawing.Size(102, 23);
			btnFiltrar.TabIndex = 0;
			btnFiltrar.Text = "Filtrar";
			btnFiltrar.Margin = Padding.Empty;
			btnFiltrar.Click += new System.EventHandler(Pv_EventoClickBoton);
			btnLimpiar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			btnLimpiar.Location = new System.Drawing.Point(4, 33);
			btnLimpiar.Name = "btnLimpiar";
			btnLimpiar.Size = new System.Drawing.Size(102, 23);
			btnLimpiar.TabIndex = 1;
			btnLimpiar.Text = "Limpiar";
			btnLimpiar.Margin = Padding.Empty;
			btnLimpiar.Click += new System.EventHandler(Pv_EventoClickBoton);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(tblControls);
			base.Name = "CntBotonFiltro";
			base.Size = new System.Drawing.Size(126, 63);
			tblControls.ResumeLayout(performLayout: false);
			base.ResumeLayout(performLayout: false);
		}

		#region ICntBotonFiltro implementation
		int DraviVex.IControl.Left
		{
			get
			{
				// Explicit IControl members pass straight through to the base control, so scripts
				// reach the real position, size and events.
				return base.Left;
			}
			set
			{
				base.Left=value;
			}
		}
		string DraviVex.IControl.Name
		{
			get
			{
				return base.Name;
			}
		}
		int DraviVex.IControl.Top
		{
			get
			{
				return base.Top;
			}
			set
			{
				base.Top=value;
			}
		}
		int DraviVex.IControl.Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width=value;
			}
		}
		int DraviVex.IControl.Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height=value;
			}
		}
		void DraviVex.IControl.SetBounds(int left, int top, int width, int height)
		{
			base.SetBounds(left, top, width, height);
		}
		bool DraviVex.IControl.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled=value;
			}
		}
		bool DraviVex.IControl.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible=value;
			}
		}
		int DraviVex.IControl.TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex=value;
			}
		}
		bool DraviVex.IControl.TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop=value;
			}
		}
		Control DraviVex.IControl.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent=value;
			}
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
		/// This is the base control's own Click, not the button Click event declared by this class.
		/// </summary>
		event EventHandler DraviVex.IControl.Click
		{
			add
			{
				base.Click+=value;
			}
			remove
			{
				base.Click-=value;
			}
		}
		event EventHandler DraviVex.IControl.DoubleClick
		{
			add
			{
				base.DoubleClick+=value;
			}
			remove
			{
				base.DoubleClick-=value;
			}
		}
		event EventHandler DraviVex.IControl.Enter
		{
			add
			{
				base.Enter+=value;
			}
			remove
			{
				base.Enter-=value;
			}
		}
		event EventHandler DraviVex.IControl.Leave
		{
			add
			{
				base.Leave+=value;
			}
			remove
			{
				base.Leave-=value;
			}
		}
		event EventHandler DraviVex.IControl.LostFocus
		{
			add
			{
				base.LostFocus+=value;
			}
			remove
			{
				base.LostFocus-=value;
			}
		}
		event KeyEventHandler DraviVex.IControl.KeyDown
		{
			add
			{
				base.KeyDown+=value;
			}
			remove
			{
				base.KeyDown-=value;
			}
		}
		event KeyPressEventHandler DraviVex.IControl.KeyPress
		{
			add
			{
				base.KeyPress+=value;
			}
			remove
			{
				base.KeyPress-=value;
			}
		}
		event KeyEventHandler DraviVex.IControl.KeyUp
		{
			add
			{
				base.KeyUp+=value;
			}
			remove
			{
				base.KeyUp-=value;
			}
		}
		event MouseEventHandler DraviVex.IControl.MouseDown
		{
			add
			{
				base.MouseDown+=value;
			}
			remove
			{
				base.MouseDown-=value;
			}
		}
		event MouseEventHandler DraviVex.IControl.MouseMove
		{
			add
			{
				base.MouseMove+=value;
			}
			remove
			{
				base.MouseMove-=value;
			}
		}
		event MouseEventHandler DraviVex.IControl.MouseUp
		{
			add
			{
				base.MouseUp+=value;
			}
			remove
			{
				base.MouseUp-=value;
			}
		}
		event EventHandler DraviVex.IControl.Resize
		{
			add
			{
				base.Resize+=value;
			}
			remove
			{
				base.Resize-=value;
			}
		}
		void DraviVex.IControl.Select()
		{
			base.Select();
		}
		#endregion
	}
}
