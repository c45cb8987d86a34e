/*
 * A dialog that asks for a notice number and hands it to a service resolved from
 * DraviVex.GalmeTix.Current. The constructor builds the controls, then adds an accept button to
 * the button bar and fills the upper text box from the same service. Clicking accept runs Validar,
 * which rejects a blank number and otherwise returns the service's verdict. Only when that verdict
 * is true does Aceptar show a message and unload the form.
 */
using TelmeTro;
using System;
using LorlaRo;

namespace E
{
	internal class FrmConfirmarPlantillas : RalvoVex.Form
	{
		private System.ComponentModel.IContainer components;
		public RalvoVex.CntBotonera btWBotonera1;
		public RalvoVex.TextoMultilinea TXTDescUlitmoTurno;
		public RalvoVex.TextoMultilinea TXTNumeroAviso;
		public RalvoVex.EnlaceObjetos btENDecimal1;

		// The connection every screen holds (RalvoVex.Form), under the name this file reaches it by.
		private TorvoDex.IConexion ebw => connection;

		//Form overrides dispose to clean up the component list.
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
			//Solo se requiere para el Diseñador de Windows Forms
			TXTDescUlitmoTurno = new RalvoVex.TextoMultilinea();
			btWBotonera1 = new RalvoVex.CntBotonera();
			btENDecimal1 = new RalvoVex.EnlaceObjetos();
			TXTNumeroAviso = new RalvoVex.TextoMultilinea();
			SuspendLayout();
			//
			//TXTDescUlitmoTurno
			//
			TXTDescUlitmoTurno.AccessibleName = "TXTDescUlitmoTurno";
			TXTDescUlitmoTurno.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			TXTDescUlitmoTurno.CaptionControl = "TXTDescUlitmoTurno";
			TXTDescUlitmoTurno.CaptionPosition = RalvoVex.ECaptionPosition.eCaptionPositionTop;
			TXTDescUlitmoTurno.CaptionVisible = true;
			TXTDescUlitmoTurno.CaptionWidth = 934;
			TXTDescUlitmoTurno.Location = new System.Drawing.Point(12, 43);
			TXTDescUlitmoTurno.Name = "TXTDescUlitmoTurno";
			TXTDescUlitmoTurno.Size = new System.Drawing.Size(934, 143);
			TXTDescUlitmoTurno.TabIndex = 2;
			//
			//btWBotonera1
			//
			btWBotonera1.AccessibleName = "btWBotonera1";
			btWBotonera1.BotonesMantenimiento = RalvoVex.EBotonesMant.eBotMant_Cerrar;
			btWBotonera1.Dock = System.Windows.Forms.DockStyle.Bottom;
			btWBotonera1.Location = new System.Drawing.Point(0, 495);
			btWBotonera1.Name = "btWBotonera1";
			btWBotonera1.ResizeV = 1000;
			btWBotonera1.Size = new System.Drawing.Size(951, 27);
			btWBotonera1.TabIndex = 3;
			btWBotonera1.ToolClicked += new RalvoVex.ICntBotonera.ToolClickedHandler(this.Botonera_ToolClicked);
			//
			//btENDecimal1
			//
			btENDecimal1.AccessibleName = "btENDecimal1";
			btENDecimal1.AllowDrop = true;
			btENDecimal1.Text = "Confirmar o Añadir plantillas. Solo número de aviso";
			btENDecimal1.Dock = System.Windows.Forms.DockStyle.Top;
			btENDecimal1.Location = new System.Drawing.Point(0, 0);
			btENDecimal1.MuestraIcono = false;
			btENDecimal1.Name = "btENDecimal1";
			btENDecimal1.ResizeV = 1;
			btENDecimal1.Size = new System.Drawing.Size(951, 37);
			btENDecimal1.TabIndex = 0;
			btENDecimal1.TabStop = false;
			//
			//TXTNumeroAviso
			//
			TXTNumeroAviso.AccessibleName = "TXTNumeroAviso";
			TXTNumeroAviso.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			TXTNumeroAviso.CaptionControl = "Número Aviso";
			TXTNumeroAviso.CaptionPosition = RalvoVex.ECaptionPosition.eCaptionPositionTop;
			TXTNumeroAviso.CaptionVisible = true;
			TXTNumeroAviso.CaptionWidth = 936;
			TXTNumeroAviso.Location = new System.Drawing.Point(12, 192);
			TXTNumeroAviso.Name = "TXTNumeroAviso";
			TXTNumeroAviso.Size = new System.Drawing.Size(936, 297);
			TXTNumeroAviso.TabIndex = 8;
			//
			//Mantenimiento
			//
			AccessibleName = "Mantenimiento";
			ClientSize = new System.Drawing.Size(951, 522);
			Controls.Add(TXTNumeroAviso);
			Controls.Add(TXTDescUlitmoTurno);
			Controls.Add(btWBotonera1);
			Controls.Add(btENDecimal1);
			Name = "Mantenimiento";
			Text = "Confirmar o Añadir plantillas. Solo número de aviso";
			ResumeLayout(false);
		}

		public FrmConfirmarPlantillas()
		{
			try
			{
				InitializeComponent();
				// Must follow InitializeComponent, since it configures btWBotonera1 and
				// TXTDescUlitmoTurno, which are null until InitializeComponent creates them.
				InicializarFormulario();
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		private void Botonera_ToolClicked(object sender, RalvoVex.ToolClickedEventArgs e)
		{
			try
			{
				string nombreBoton = e.ATool.Name;
				// Matches the name given to the button added in InicializarFormulario.
				if (nombreBoton == "ToolAceptar")
				{
					Aceptar();
				}
				else if (nombreBoton == aou.atu.EZ())
				{
					DraviVex.VB.Global.VbUnload(this);
				}
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		private void InicializarFormulario()
		{
			try
			{
				btWBotonera1.SeguridadObjeto = TorvoDex.EMenu.eMenuNinguno;
				btWBotonera1.BotonesMantenimiento = RalvoVex.EBotonesMant.eBotMant_Cerrar;
				btWBotonera1.BotonAdd(aou.atu.aFL(), "ToolAceptar", aou.atu.c(), RalvoVex.ETipo_Menu.eTipo_Menu_Boton, false, null, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
				btWBotonera1.HabilitaBotones(false);

				Icon = ebw.DameIcono(123, WelveRia.EIcoSize.eIcoSize_16);
				CargarDescripcionUltimoTurno();
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		private void Aceptar()
		{
			try
			{
				if (Validar())
				{
					DraviVex.VBA.Interaction.MsgBox(aou.atu.aFl(), DraviVex.VbMsgBoxStyle.vbInformation, null, null);
					DraviVex.VB.Global.VbUnload(this);
				}
			}
			catch (System.Exception ex)
			{
				// Failures are traced rather than rethrown, so the form stays open.
				ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, "Mantenimiento", aou.atu.aFM(), 0, ex.Message, false);
			}
		}

		private void CargarDescripcionUltimoTurno()
		{
			TXTDescUlitmoTurno.Text = aou.atu.c();
			global::A.h servicio = DraviVex.GalmeTix.Current.GetService<global::A.h>();
			string error;
			// A null result hides the description box; otherwise its text comes from the
			// five-argument service call.
			if ((string)servicio.A(aou.atu.PP(), out error) != null)
			{
				global::B.C.aqt tipo = global::B.C.aqt.a;
				global::B.C.aqw formato = global::B.C.aqw.a;
				_ = (global::B.C.aqu)servicio.A(aou.atu.kw(), out error);
				int nivel = 2;
				bool incluirTodo = false;
				string descripcion = servicio.A(tipo, formato, nivel, incluirTodo, (System.Collections.Generic.Dictionary<string, object>)null);
				TXTDescUlitmoTurno.Text = descripcion;
				return;
			}
			TXTDescUlitmoTurno.Visible = false;
		}

		private bool Validar()
		{
			try
			{
				// A blank number is traced and the field focused without calling the service, so
				// Aceptar keeps the form open.
				if (CUtil.IsBlank(TXTNumeroAviso.Text))
				{
					ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, "Mantenimiento", aou.atu.aFm(), 0, aou.atu.aFN(), false);
					TXTNumeroAviso.Select();
					return false;
				}
				string numeroAviso = (string)TXTNumeroAviso.Text;
				return DraviVex.GalmeTix.Current.GetService<global::A.h>().A(numeroAviso);
			}
			catch (System.Exception ex)
			{
				// Any exception from the service counts as an invalid number.
				ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, "Mantenimiento", aou.atu.aFm(), 0, ex.Message, false);
				return false;
			}
		}
	}
}
