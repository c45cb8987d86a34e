/*
 * Lets the user pick a folder of Crystal Reports (.rpt) files and switch the data source of each
 * one. On load, the folder box is filled from a session parameter. The folder can then be replaced
 * through a browse dialog, or opened in Explorer by clicking its caption. When Accept is pressed,
 * GenerarPacks collects the reports, asks for confirmation and opens each one through the report
 * engine to call CambiarOrigenBD. Errors are caught in each handler and written to the tracer
 * rather than rethrown.
 */
namespace RalvoVex;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Net.Sockets;

using RalvoVex.Extensions;
using System.IO;
using Renravia.CrystalReports;
using TorvoDex;
using Microsoft.Extensions.DependencyInjection;

public class FrmCambiaCrystalDB : Form, IFrmCambiaCrystalDB
{
    private System.ComponentModel.IContainer components = null;
    public EnlaceObjetos Titulo;
    public CntBoton SeleccionarDirectorio;
    public CheckBoxUser Recursivo;
    public TextoUsuario Directorio;
    public CntBotonera Botonera;

    /// <summary>
    /// Origin name passed to the tracer with every error logged from this form.
    /// </summary>
    private string nombreFormulario = "FrmCambiaCrystalDB";

    // The connection every screen holds (RalvoVex.Form), under the name this file reaches it by.
    private IConexion ebw => connection;

    public FrmCambiaCrystalDB()
    {
        InitializeComponent();
    }

    private void Form_Load(object sender, EventArgs e)
    {
        Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_AceptarCerrar;
        Botonera.SeguridadObjeto = EMenu.eMenuNinguno;

        // Builds the Accept and Close buttons; the argument is the new-record flag and disables
        // nothing.
        Botonera.HabilitaBotones(false);

        // Starts from the session's stored report path, so browsing is only needed for a different
        // folder.
        Directorio.Text = ebw.Sesion.ParametroValor(EDirParam.eCRertPath);
    }

    private void Directorio_CaptionClick(object sender, CaptionClickEventArgs e)
    {
        try
        {
            // Explorer is launched only for an existing folder; otherwise the thrown message ends
            // up in the trace below.
            if (Directory.Exists((string)Directorio.Text))
                Process.Start("explorer.exe", (string)Directorio.Text);
            else
                throw new Exception(ebw.Traducir(0, "Directorio no encontrado"));
        }
        catch (Exception ex)
        {
            ebw.Tr.Trace(TracerOrigen.TError, nombreFormulario, "Directorio_CaptionClick", 0, ex.Message);
        }
    }

    private void CntBoton1_Click(object sender, EventArgs e)
    {
        try
        {
            // The browser opens at the current text; a null or empty result, as on cancel, leaves
            // the field unchanged.
            var r = LorlaRo.CUtil.OpenBrowseForFolder(this, ebw.Traducir(0, "Selección de directorio"), (string)Directorio.Text);
            if (string.IsNullOrEmpty(r)) return;
            Directorio.Text = r;
        }
        catch (Exception ex)
        {
            ebw.Tr.Trace(TracerOrigen.TError, nombreFormulario, "CntBoton1_Click", 0, ex.Message);
        }
    }

    private void Botonera_ToolClicked(object sender, ToolClickedEventArgs e)
    {
        try
        {
            string nom = e.ATool.Name;

            // Button names are compared case-insensitively with the toolbar constants; any other
            // button does nothing.
            if (nom != null)
                if (nom.Equals(ECntBotonera.eBotCerrar, StringComparison.OrdinalIgnoreCase))
                    DraviVex.VB.Global.VbUnload(this);
                else
                if (nom.Equals(ECntBotonera.eBotAceptar, StringComparison.OrdinalIgnoreCase))
                    GenerarPacks();
        }
        catch (Exception ex)
        {
            ebw.Tr.Trace(TracerOrigen.TError, nombreFormulario, "Botonera_BotonClicked", 0, ex.Message);
        }
    }

    private void GenerarPacks()
    {
        try
        {
            var dir = (string)Directorio.Text;
            // When checked, AllDirectories is used so reports in subfolders are included too.
            var rec = (bool)Recursivo.Value;

            if (Directory.Exists(dir))
            {
                var ficheros = Directory.GetFiles(dir, "*.rpt", rec ? System.IO.SearchOption.AllDirectories
                                                                    : System.IO.SearchOption.TopDirectoryOnly);

                // No matching files is raised as an exception, so it reaches the same trace as a
                // missing folder.
                if (ficheros.Length == 0)
                    throw new Exception(ebw.Traducir(0, "El directorio seleccionado no contiene informes"));

                var cad = "";
                if (ficheros.Length == 1)
                    cad = ebw.Traducir(0, "Se van a actualizar el origen de datos externo de este informe");
                else
                    cad = ebw.Traducir(0, "Se van a actualizar el origen de datos externo de este/stos" + ficheros.Length.ToString() + " informs.");

                // Any answer but Yes returns before a report is opened.
                if (DraviVex.VBA.Interaction.MsgBox(cad, DraviVex.VbMsgBoxStyle.vbYesNo | DraviVex.VbMsgBoxStyle.vbQuestion) != DraviVex.VbMsgBoxResult.vbYes)
                    return;

                WaitDialogForm w = new WaitDialogForm(ebw.Traducir(0, "Procesando..."), ebw.Traducir(0, "Ahora Sistemas Informáticos"));
                w.CloseBox = false;

                // The report engine is resolved from the application's service provider.
                ICRApplication cr = DraviVex.GalmeTix.Current.GetService<ICRApplication>();

                try
                {
                    foreach (var f in ficheros)
                    {
                        // If one report throws, the loop stops and later files are left as they
                        // were; the finally runs before the outer catch traces it.
                        cr.OpenReport(f, ECRenvironment.eCRNoEnviroment).CambiarOrigenBD();
                    }
                }
                finally
                {
                    // Hidden and released whether or not an exception is thrown.
                    w.Hide();
                    // The wait dialog is released even when the loop throws.
                    w.Dispose();
                }

                if (ficheros.Length == 1)
                    cad = ebw.Traducir(0, "Se va a actualizar el origen de datos de este informe");
                else
                    cad = ebw.Traducir(0, "Se va a actualizar el origen de datos de estos" + ficheros.Length.ToString() + " informs.");
                DraviVex.VBA.Interaction.MsgBox(cad, DraviVex.VbMsgBoxStyle.vbInformation, ebw.Traducir(0, "Traspaso de origen de datos"));
            }
            else
                throw new Exception(ebw.Traducir(0, "Directorio no encontrado"));
        }
        catch (Exception ex)
        {
            // Nothing is rethrown, so the form stays open after a failure.
            ebw.Tr.Trace(TracerOrigen.TError, nombreFormulario, "GenerarPacks", 0, ex.Message);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        // The designer container is disposed only when disposing and only if it exists; base
        // resources are always released.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout; its event subscriptions are what connect the browse button, caption link,
    /// toolbar and Load to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCambiaCrystalDB));
        Titulo = new EnlaceObjetos();
        SeleccionarDirectorio = new CntBoton();
        Recursivo = new CheckBoxUser();
        Directorio = new TextoUsuario();
        Botonera = new CntBotonera();
        SuspendLayout();
        //
        // Titulo
        //
        Titulo.AccessibleName = "Titulo";
        Titulo.AllowDrop = true;
        Titulo.Dock = DockStyle.Top;
        Titulo.Location = new Point(0, 0);
        Titulo.Margin = new Padding(3, 2, 3, 2);
        Titulo.MuestraIcono = false;
        Titulo.Name = "Titulo";
        Titulo.ResizeEnabled = true;
        Titulo.ResizeV = 1;
        Titulo.Size = new Size(573, 30);
        Titulo.TabIndex = 1;
        Titulo.TabStop = false;
        Titulo.Text = "";
        //
        // SeleccionarDirectorio
        //
        SeleccionarDirectorio.AccessibleName = "SeleccionarDirectorio";
        SeleccionarDirectorio.Caption = "";
        SeleccionarDirectorio.ImageOptions.Image = (Image)resources.GetObject("SeleccionarDirectorio.ImageOptions.Image");
        SeleccionarDirectorio.Location = new Point(536, 35);
        SeleccionarDirectorio.Margin = new Padding(3, 2, 3, 2);
        SeleccionarDirectorio.Name = "SeleccionarDirectorio";
        SeleccionarDirectorio.Size = new Size(27, 24);
        SeleccionarDirectorio.TabIndex = 7;
        SeleccionarDirectorio.Click += new EventHandler(CntBoton1_Click);
        //
        // Recursivo
        //
        Recursivo.AccessibleName = "Recursivo";
        Recursivo.CaptionControl = "";
        Recursivo.CaptionPosition = ECaptionPosition.eCaptionPositionRight;
        Recursivo.CaptionVisible = true;
        Recursivo.CaptionWidth = 67;
        Recursivo.Location = new Point(10, 66);
        Recursivo.Margin = new Padding(3, 2, 3, 2);
        Recursivo.Name = "Recursivo";
        Recursivo.Size = new Size(153, 17);
        Recursivo.TabIndex = 8;
        //
        // Directorio
        //
        Directorio.AccessibleName = "Directorio";
        Directorio.CaptionControl = "";
        Directorio.CaptionLink = true;
        Directorio.CaptionVisible = true;
        Directorio.CaptionWidth = 80;
        Directorio.Location = new Point(10, 39);
        Directorio.Margin = new Padding(3, 2, 3, 2);
        Directorio.Name = "Directorio";
        Directorio.Size = new Size(520, 17);
        Directorio.TabIndex = 9;
        Directorio.TipoDato = ETipoDato.NoEstablecido;
        Directorio.CaptionClick += new IControlEnlazable.CaptionClickEventHandler(Directorio_CaptionClick);
        //
        // Botonera
        //
        Botonera.AccessibleName = "Botonera";
        Botonera.BotAsociados = true;
        Botonera.Dock = DockStyle.Bottom;
        Botonera.Location = new Point(0, 94);
        Botonera.Margin = new Padding(3, 2, 3, 2);
        Botonera.Name = "Botonera";
        Botonera.Size = new Size(573, 27);
        Botonera.TabIndex = 10;
        Botonera.ToolClicked += new ICntBotonera.ToolClickedHandler(Botonera_ToolClicked);
        //
        // FrmCambiaCrystalDB
        //
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(573, 121);
        Controls.Add(Recursivo);
        Controls.Add(Directorio);
        Controls.Add(SeleccionarDirectorio);
        Controls.Add(Botonera);
        Controls.Add(Titulo);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        IconOptions.ShowIcon = false;
        Margin = new Padding(3, 2, 3, 2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FrmCambiaCrystalDB";
        Text = "";
        Load += new EventHandler(Form_Load);
        ResumeLayout(false);
    }
}
