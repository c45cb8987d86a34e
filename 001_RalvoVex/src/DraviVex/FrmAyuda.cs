/*
 * Shows help for a parent screen in a side window that hosts a WebView2 page served from a local
 * port, either the screen's help or an AI agent. Load hides the window, sets up the button bar and
 * starts the help navigation. Shown restores the size and position saved for the parent's first
 * help node and pulls it back onto the screen, or places it beside the parent when nothing is
 * saved. Closing saves that layout in unscaled units, and the back button records counters per
 * help node in a table before closing.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Web.WebView2.Core;
using TorvoDex;
using RalvoVex;
using LorlaRo;
using Form = RalvoVex.Form;

namespace DraviVex;

#nullable disable
public class FrmAyuda : Form, IFrmAyuda
{
	private IForm oFormularioPadre;

	private IContainer components;

	public CntBotonera Botonera;

	private Microsoft.Web.WebView2.WinForms.WebView2 _WChatBot;

	// The connection every screen holds (RalvoVex.Form), under the name this file reaches it by.
	private IConexion UtilInformes => connection;

	/// <summary>
	/// The window appears without taking focus; OnShowAyuda also gives focus back to the parent.
	/// </summary>
	protected override bool ShowWithoutActivation => true;

	public IForm FormularioPadre
	{
		get
		{
			return oFormularioPadre;
		}
		set
		{
			oFormularioPadre = value;
		}
	}

	public FrmAyuda()
	{
		InitializeComponent();
		// The form stays hidden until it is placed; Load also sets opacity to 0, and placement
		// sets it back to 1.
		base.Visible = false;
	}

	/// <summary>
	/// Determina donde se presenta la ayuda. Si la ventana padre tiene hueco por la derecha donde se presente lo hace a la derecha. 
	/// Si la ventana padre no tiene hueco a la derecha y lo tiene a la izquierda se presentará a la izquierda.
	/// Si la ventana padre no tiene hueco ni a izquierda ni derecha se presentará como una ventana flotante dentro de la aplicación.
	/// </summary>
	/// <returns>Donde poner la ventana de ayuda</returns>
	public EAperturaFormularioAyuda DameTipoApertura()
	{
		try
		{
			// If the parent is not a Form, oControl is null and reading Bounds throws, so the
			// catch returns EFlotante.
			Control oControl = (Control)(object)(FormularioPadre as Form);
			Rectangle rectangle = oControl.Bounds;
			Size size = Size;
			Rectangle bounds = Screen.FromControl(oControl).Bounds;
			// Example: parent Right 1200 and help width 300 give 1500, which fits a 1920-wide
			// screen, so the result is EDerecha.
			int useDIna = rectangle.Right + size.Width;
			int useDIna2 = rectangle.Left - size.Width;
			bool flag = useDIna <= bounds.Width;
			bool flag2 = useDIna2 >= 0;
			// The right side is checked first, so it wins when both sides have room.
			if (flag)
			{
				return EAperturaFormularioAyuda.EDerecha;
			}
			if (flag2)
			{
				return EAperturaFormularioAyuda.EIzquierda;
			}
			return EAperturaFormularioAyuda.EFlotante;
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "DameTipoApertura", 0, ex.Message, false);
			return EAperturaFormularioAyuda.EFlotante;
		}
	}

	private void OnLoadForm(object sender, EventArgs e)
	{
		try
		{
			base.Visible = false;
			base.Opacity = 0.0;
			Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_Cerrar;
			Botonera.SeguridadObjeto = EMenu.eMenuNinguno;
			Botonera.BotAsociados = false;
			// Adds an "Atrás" button but keeps it hidden; Botonera_ToolClicked handles it by name.
			Botonera.BotonAdd("Atrás", "Atrás", "", ETipo_Menu.eTipo_Menu_Boton, false, 104, "", 0, "", "").Visible = false;
			Botonera.HabilitaBotones(false);
			CargaAyuda();
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "OnLoadForm", 0, ex.Message, false);
		}
	}

	public void CargaAyuda()
	{
		base.Icon = UtilInformes.DameIcono(7000, WelveRia.EIcoSize.eIcoSize_32);
		base.CaptionControl = "Ayuda del formulario actual";
		Botonera.Visible = true;
		// The returned task is not awaited, so CargaAyuda returns before WebView2 is ready and
		// does not see errors raised inside _enrutador.
		Func<Task> function = this._enrutador;
		function();
	}

	/// <summary>
	/// Works like CargaAyuda, but it opens the agent page through _verAgente_ and hides the button
	/// bar.
	/// </summary>
	public void CagaAgente()
	{
		base.Icon = UtilInformes.DameIcono(8027, WelveRia.EIcoSize.eIcoSize_32);
		base.CaptionControl = "Ayuda del agente IA";
		Botonera.Visible = false;
		Func<Task> function = this._verAgente_;
		function();
	}

	private async void OnShowAyuda(object sender, EventArgs e)
	{
		try
		{
			((Control)(object)this).Visible = false;
			// Layout settings are keyed by the parent's first help node, the same key that
			// OnFormClosing writes.
			if (FormularioPadre != null && FormularioPadre.NodosAyuda.Count > 0)
			{
				string key = FormularioPadre.NodosAyuda[0];
				// Stored values are unscaled (OnFormClosing saves them through GetOriginal*), and
				// they default to 0 when missing.
				int scaledWidth = (int)UtilInformes.Sesion.GetSetting("FrmAyudaAhora", key, "width", 0);
				int scaledHeight = (int)UtilInformes.Sesion.GetSetting("FrmAyudaAhora", key, "height", 0);
				int scaledTop = (int)UtilInformes.Sesion.GetSetting("FrmAyudaAhora", key, "top", 0);
				int scaledLeft = (int)UtilInformes.Sesion.GetSetting("FrmAyudaAhora", key, "left", 0);
				// A zero width or height means no layout was saved, so the else branch uses
				// ColocaAyuda.
				if (scaledWidth > 0 && scaledHeight > 0 && FormularioPadre != null)
				{
					((Control)(object)this).Top = CUtil.GetScaledHeight((Form)(object)FormularioPadre, scaledTop);
					((Control)(object)this).Left = CUtil.GetScaledWidth((Form)(object)FormularioPadre, scaledLeft);
					Height = CUtil.GetScaledHeight((Form)(object)FormularioPadre, scaledHeight);
					((Control)(object)this).Width = CUtil.GetScaledWidth((Form)(object)FormularioPadre, scaledWidth);
					((Control)(object)this).Visible = true;
					base.Opacity = 1.0;
					// The clamps use the working area of the screen that contains the restored
					// rectangle.
					Rectangle bounds = Screen.FromRectangle(new Rectangle(((Control)(object)this).Left, ((Control)(object)this).Top, ((Control)(object)this).Width, Height)).WorkingArea;
					// Left and top edges are clamped first, then the size is shrunk, then the
					// window is pushed back from the right and bottom. Example: working area
					// 0..1920, Left 1800, Width 300 gives Right 2100, so Left becomes 1620.
					if (((Control)(object)this).Left < bounds.Left)
					{
						((Control)(object)this).Left = bounds.Left;
					}
					if (((Control)(object)this).Top < bounds.Top)
					{
						((Control)(object)this).Top = bounds.Top;
					}
					if (((Control)(object)this).Width > bounds.Width)
					{
						((Control)(object)this).Width = bounds.Width;
					}
					if (Height > bounds.Height)
					{
						Height = bounds.Height;
					}
					if (((Control)(object)this).Right > bounds.Right)
					{
						((Control)(object)this).Left = bounds.Right - ((Control)(object)this).Width;
					}
					if (((Control)(object)this).Bottom > bounds.Bottom)
					{
						((Control)(object)this).Top = bounds.Bottom - Height;
					}
				}
				else
				{
					await ColocaAyuda();
				}
			}
			Control control = FormularioPadre as Control;
			if (FormularioPadre != null)
			{
				// Setting Owner ties the help window to the parent (it stays above it and closes
				// with it), and focus then goes back to the parent.
				base.Owner = (Form)(object)FormularioPadre;
				control.Focus();
			}
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "FrmAyuda_Shown", 0, ex.Message, false);
		}
	}

	private async Task ColocaAyuda()
	{
		try
		{
			// Waits 200 ms before reading the parent's bounds and choosing a side.
			await Task.Delay(200);
			switch (DameTipoApertura())
			{
			case EAperturaFormularioAyuda.EDerecha:
				PosicionateDerecha();
				break;
			case EAperturaFormularioAyuda.EIzquierda:
				PosicionateIzquierda();
				break;
			case EAperturaFormularioAyuda.EFlotante:
			{
				Form form = FormularioPadre as Form;
				Rectangle bounds = ((Control)form).Bounds;
				// In floating mode the height is a scaled 550 and the current width is rescaled
				// for the parent.
				Height = CUtil.GetScaledHeight(form, 550);
				Width = CUtil.GetScaledWidth(form, Width);
				// If the help is as tall as the parent or taller, it is cut to the parent's client
				// height, found as total height minus title bar and borders.
				if (Height >= bounds.Height)
				{
					int num = FormularioPadre.Height - form.ClientSize.Height;
					Size size = new Size(Width, bounds.Height - num);
					base.Size = size;
				}
				// Floats inside the parent's right edge, with a scaled 7 px margin, and a scaled
				// 50 px below the parent's top.
				base.Location = new Point(bounds.Right - CUtil.GetScaledWidth(form, Width) - CUtil.GetScaledWidth(form, 7), ((Control)form).Top + CUtil.GetScaledHeight(form, 50));
				BringToFront();
				break;
			}
			}
			// The window becomes visible and opaque only after it has been placed.
			base.Visible = true;
			base.Opacity = 1.0;
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "ColocaAyuda", 0, ex.Message, false);
		}
	}

	private void PotentialRefresh()
	{
		try
		{
			// Clears the parent's link to this help form, so the parent no longer refers to it
			// once it is closed.
			if (FormularioPadre != null)
			{
				((Form)FormularioPadre).FormularioAyudaAsociado = null;
			}
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "PotentialRefresh", 0, ex.Message, false);
		}
	}

	private void OnClosedAyuda(object sender, FormClosedEventArgs e)
	{
		PotentialRefresh();
	}

	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		try
		{
			// The form is hidden before its bounds are saved; an empty NodosAyuda throws here and
			// the catch only logs it.
			base.Opacity = 0.0;
			base.Visible = false;
			if (FormularioPadre != null)
			{
				string text = FormularioPadre.NodosAyuda[0];
				// Sizes are saved in the parent's unscaled units, so OnShowAyuda can scale them
				// again for the current DPI.
				UtilInformes.Sesion.SaveSetting("FrmAyudaAhora", text, "width", CUtil.GetOriginalWidth((Form)(object)FormularioPadre, base.Width));
				UtilInformes.Sesion.SaveSetting("FrmAyudaAhora", text, "height", CUtil.GetOriginalHeight((Form)(object)FormularioPadre, Height));
				UtilInformes.Sesion.SaveSetting("FrmAyudaAhora", text, "left", CUtil.GetOriginalWidth((Form)(object)FormularioPadre, base.Left));
				UtilInformes.Sesion.SaveSetting("FrmAyudaAhora", text, "top", CUtil.GetOriginalHeight((Form)(object)FormularioPadre, base.Top));
			}
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "FrmAyuda_FormClosing", 0, ex.Message, false);
		}
	}

	/// <summary>
	/// Places the help at the parent's right edge with the same top and height, clamps it to the
	/// screen bounds, and only then rescales the width.
	/// </summary>
	private void PosicionateDerecha()
	{
		try
		{
			if (FormularioPadre != null)
			{
				Form form = FormularioPadre as Form;
				Rectangle bounds = ((Control)form).Bounds;
				Rectangle bounds2 = Screen.FromControl((Control)(object)form).Bounds;
				base.Location = new Point(bounds.Right, bounds.Top);
				Height = bounds.Height;
				if (Right > bounds2.Right)
				{
					base.Left = bounds2.Right - Width;
				}
				if (base.Left < bounds2.Left)
				{
					base.Left = bounds2.Left;
				}
				Width = CUtil.GetScaledWidth(form, Width);
			}
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "PosicionateDerecha", 0, ex.Message, false);
		}
	}

	private void PosicionateIzquierda()
	{
		try
		{
			if (FormularioPadre != null)
			{
				Form form = FormularioPadre as Form;
				Rectangle bounds = ((Control)form).Bounds;
				Rectangle bounds2 = Screen.FromControl((Control)(object)form).Bounds;
				// Mirrors the right-side placement: the help's right edge touches the parent's
				// left edge.
				base.Location = new Point(bounds.Left - Width, bounds.Top);
				Height = bounds.Height;
				if (Right > bounds2.Right)
				{
					base.Left = bounds2.Right - Width;
				}
				if (base.Left < bounds2.Left)
				{
					base.Left = bounds2.Left;
				}
				Width = CUtil.GetScaledWidth(form, Width);
			}
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "PosicionateIzquierda", 0, ex.Message, false);
		}
	}

	private void Botonera_ToolClicked(object sender, ToolClickedEventArgs e)
	{
		try
		{
			// For "Atrás", each help node is marked with counters 1 and 1 before closing; with no
			// parent, nothing happens.
			switch (e.ATool.Name)
			{
			case "Atrás":
			{
				if (FormularioPadre == null)
				{
					break;
				}
				foreach (string nodo in FormularioPadre.NodosAyuda)
				{
					this.setContadores(nodo, 1, 1);
				}
				PotentialRefresh();
				base.Close();
				break;
			}
			case "Salir":
				PotentialRefresh();
				base.Close();
				break;
			}
		}
		catch (Exception)
		{
			throw;
		}
	}

	/// <summary>
	/// Updates or inserts the row for this node and the current user, with a new NEWID key when
	/// inserting, then refreshes the session cache for that table. Errors are logged, not rethrown.
	/// </summary>
	internal void setContadores(string nodo, int iVeces, int iActualizar)
	{
		try
		{
			// Concatenating with "" turns null into an empty string before the call; single quotes
			// are doubled for the SQL literal.
			string sNodo = ("" + nodo).Replace("'", "''");
			string sUsuario = ("" + UtilInformes.UsuarioActual).Replace("'", "''");
			string text = " WHERE TR027_Nodo_Ayuda = '" + sNodo + "' AND TR027_Cod_Soc = '" + sUsuario + "' ";
			if (UtilInformes.CuentaRegistros("SELECT TR027_Cod_Soc FROM SAPSOCIEDAD_SOL_FTIC " + text, null, true) > 0)
			{
				UtilInformes.ExecuteSql("UPDATE SAPSOCIEDAD_SOL_FTIC SET TR027_Vezes_Mostrar = " + iActualizar + ", TR027_Nodo_Count = " + iVeces + text);
			}
			else
			{
				UtilInformes.ExecuteSql("INSERT INTO SAPSOCIEDAD_SOL_FTIC (Primary_Key,TR027_Nodo_Ayuda,TR027_Cod_Soc,TR027_Nodo_Count,TR027_Vezes_Mostrar) VALUES (NEWID()," + "'" + sNodo + "'" + ",'" + sUsuario + "'" + "," + iVeces + "," + iActualizar + ")");
			}
			UtilInformes.RefrescaCacheSesion("SAPSOCIEDAD_SOL_FTIC");
		}
		catch (Exception ex)
		{
			UtilInformes.Tr.Trace(TracerOrigen.TError, "FrmAyuda", "setContadores", 0, ex.Message, false);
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
		this.Botonera = new RalvoVex.CntBotonera();
		this._WChatBot = new Microsoft.Web.WebView2.WinForms.WebView2();
		((System.ComponentModel.ISupportInitialize)this._WChatBot).BeginInit();
		((System.Windows.Forms.Control)(object)this).SuspendLayout();
		((System.Windows.Forms.Control)(object)this.Botonera).AccessibleName = "Botonera";
		this.Botonera.BotAsociados = true;
		((System.Windows.Forms.Control)(object)this.Botonera).Dock = System.Windows.Forms.DockStyle.Bottom;
		((System.Windows.Forms.Control)(object)this.Botonera).Location = new System.Drawing.Point(0, 225);
		((System.Windows.Forms.Control)(object)this.Botonera).Name = "Botonera";
		this.Botonera.ResizeV = 1000;
		this.Botonera.ResizeEnabled = true;
		((System.Windows.Forms.Control)(object)this.Botonera).Size = new System.Drawing.Size(266, 25);
		((System.Windows.Forms.Control)(object)this.Botonera).TabIndex = 2;
		this.Botonera.ToolClicked += new RalvoVex.ICntBotonera.ToolClickedHandler(Botonera_ToolClicked);
		this._WChatBot.CreationProperties = null;
		this._WChatBot.DefaultBackgroundColor = System.Drawing.Color.White;
		((System.Windows.Forms.Control)(object)this._WChatBot).Dock = System.Windows.Forms.DockStyle.Fill;
		((System.Windows.Forms.Control)(object)this._WChatBot).Location = new System.Drawing.Point(0, 0);
		((System.Windows.Forms.Control)(object)this._WChatBot).Name = "_WChatBot";
		((System.Windows.Forms.Control)(object)this._WChatBot).Size = new System.Drawing.Size(266, 250);
		((System.Windows.Forms.Control)(object)this._WChatBot).TabIndex = 1;
		this._WChatBot.ZoomFactor = 1.0;
		((System.Windows.Forms.Form)(object)this).AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		((System.Windows.Forms.Form)(object)this).ClientSize = new System.Drawing.Size(266, 250);
		((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)this.Botonera);
		((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)this._WChatBot);
		((System.Windows.Forms.Form)(object)this).MaximizeBox = false;
		((System.Windows.Forms.Form)(object)this).MinimizeBox = false;
		((System.Windows.Forms.Control)(object)this).Name = "FrmAyuda";
		((System.Windows.Forms.Control)(object)this).Text = "Ayuda del formulario actual";
		((System.Windows.Forms.Form)(object)this).FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
		((System.Windows.Forms.Form)(object)this).FormClosed += new System.Windows.Forms.FormClosedEventHandler(OnClosedAyuda);
		((System.Windows.Forms.Form)(object)this).Load += new System.EventHandler(OnLoadForm);
		((System.Windows.Forms.Form)(object)this).Shown += new System.EventHandler(OnShowAyuda);
		((System.ComponentModel.ISupportInitialize)this._WChatBot).EndInit();
		((System.Windows.Forms.Control)(object)this).ResumeLayout(false);
	}

	private async Task _enrutador()
	{
		// Creates a WebView2 environment that allows file access from file URLs, then turns off
		// the developer tools.
		CoreWebView2EnvironmentOptions val = new CoreWebView2EnvironmentOptions("--allow-file-access-from-files", null, null, false);
		CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, null, val);
		await _WChatBot.EnsureCoreWebView2Async(environment);
		_WChatBot.CoreWebView2.Settings.AreDevToolsEnabled = false;
		// The help page gets the parent's assembly name as the agent and the parent's Name as the
		// form, so FormularioPadre must be set before loading.
		_WChatBot.Source = new Uri("http://localhost:" + UtilInformes.Sesion.NodeJSPort + "/MyDocsIA/?nomAgente=" + FormularioPadre.GetType().Assembly.GetName().Name + "&nomFormulario=" + FormularioPadre.Name);
	}

	private async Task _verAgente_()
	{
		CoreWebView2EnvironmentOptions val = new CoreWebView2EnvironmentOptions("--allow-file-access-from-files", null, null, false);
		CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, null, val);
		await _WChatBot.EnsureCoreWebView2Async(environment);
		_WChatBot.CoreWebView2.Settings.AreDevToolsEnabled = false;
		// Both query parameters take the parent's first AI agent name.
		_WChatBot.Source = new Uri("http://localhost:" + UtilInformes.Sesion.NodeJSPort + "/MyDocsIA_Form/?nomAgente=" + FormularioPadre.AgentesIA[0] + "&nomFormulario=" + FormularioPadre.AgentesIA[0]);
	}
}
