/*
 * Windows Forms screen that compares the installed application version with what an update API
 * reports, and shows the outcome as a headline, a history text and a coloured icon. Button clicks,
 * the 10-second timer, the version combo and the Shown event call the Botonera_* methods, which
 * hide buttons and start workerDescarga with an EOperacion. workerDescarga_DoWork logs in with an
 * HttpClient and runs that operation: a version query, an install with progress polling, a file
 * download, two webhook requests or a download-URL lookup. Unless it returns early, it then
 * classifies the result into gEsta, gMensaje, gHistoria and gImagen.
 * workerDescarga_RunWorkerCompleted copies these fields onto the controls on the UI thread and
 * sets button visibility from gEsta. The g* fields and cVersionFinal are the only channel between
 * the two threads, and a run may start only while the worker is idle.
 */
using DraviVex;
using DraviVex.Enumerations;
using DraviVex.Interfaces;
using DraviVex.VB;
using DraviVex.VBA;
using WelveRia;
using RalvoVex;
using LorlaRo;
using DevExpress.XtraWaitForm;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

using Constantes = LorlaRo.Constantes;

namespace TorvoDex
{
    /// <summary>
    /// Screen built on RalvoVex.Form, whose connection property supplies the database, session,
    /// translation and tracing services that every method here reaches through ebw.
    /// </summary>
    public class FrmActualizaciones : RalvoVex.Form
    {
        #region Propiedades y enumerados

        /// <summary>
        /// Last notice text saved when RunWorkerCompleted detects a version change; a later run
        /// that finds installed and server versions equal appends it to the history text.
        /// </summary>
        private string cUltimoAviso;
        /// <summary>
        /// Package code chosen in cboVersion, where empty means no explicit choice. It is sent as
        /// strCodigoPaquete in the version request, and it selects VERSIONES_BUSCA_FINAL (when
        /// empty) or VERSIONES_BUSCA_SVN_PAQUETE (when set) in the database lookups of the other
        /// operations.
        /// </summary>
        private string cVersionFinal = string.Empty;

        public CntMenuFormulario mnuMain;
        /// <summary>
        /// Hidden by default; Muestra_ControlVersiones shows it only when the server lists more
        /// than one version.
        /// </summary>
        public ComboUsuario cboVersion;
        /// <summary>
        /// Interval 10000 ms; each tick calls Botonera_Inicializa, so the version check repeats
        /// every 10 seconds while the timer stays enabled.
        /// </summary>
        private CntTimer Timer1;
        private System.ComponentModel.IContainer components;
        public CntBotonera Botonera;
        private CntTab tbACStandAlone;
        private RalvoVex.AhoraTab tbaData;
        private RalvoVex.AhoraTab tbaInfo;
        /// <summary>
        /// Shares location and size (128x128 at 15,116) with prgDescarga, so the spinner covers the
        /// status icon while a check is running.
        /// </summary>
        private CntVisorImg imgIcono;
        private CntPanel cntPanel3;
        private TextoUsuario txtMensaje;
        private TextoMultilinea txtNoticeBoard;
        private ProgressPanel prgDescarga;
        /// <summary>
        /// Single background worker shared by every operation; its argument is an EOperacion, and
        /// results come back through the g* fields, not through e.Result.
        /// </summary>
        private BackgroundWorker workerDescarga;
        public CntGridUsuario grdActualizaciones;
        public EnlaceObjetos Titulo;

        /// <summary>
        /// State of the last completed check. RunWorkerCompleted uses it to set button visibility,
        /// DoWork uses it to decide whether the timer keeps running, and
        /// Botonera_EjecutarActualizar uses it to pick a webhook operation.
        /// </summary>
        private Estados gEsta;

        /// <summary>
        /// Headline copied into txtMensaje when the worker completes.
        /// </summary>
        private string gMensaje;
        /// <summary>
        /// Longer text copied into txtNoticeBoard; on a failure it holds the full exception text.
        /// </summary>
        private string gHistoria;
        /// <summary>
        /// Access token kept for the whole life of the form and reused across runs and new
        /// HttpClient instances; EndPoint_Authorization logs in only while it is null or when
        /// forced.
        /// </summary>
        private string gToken;
        private IBelbeRia gImagen;
        /// <summary>
        /// Folder picked in the grid menu. It is concatenated directly with the file-name
        /// constants, with no separator added here.
        /// </summary>
        private string gRutaDescarga = string.Empty;
        /// <summary>
        /// Set only by the download operation. A non-empty value makes RunWorkerCompleted offer to
        /// launch the file, and it is cleared afterwards so the prompt appears once per download.
        /// </summary>
        private string gRutaEjecutable;
        /// <summary>
        /// Text shown on the progress form by workerDescarga_ProgressChanged. It is filled first
        /// with the install request's response body, then with monitoring messages or error texts.
        /// </summary>
        private string gMensajeActualizar;
        /// <summary>
        /// Notice returned by each monitoring poll. It turns the Estable icon orange instead of
        /// green and is shown after an install that changed the version.
        /// </summary>
        private string gAviso;
        /// <summary>
        /// Version read once in the constructor; RunWorkerCompleted compares a fresh read against
        /// it to detect that an install changed the running version.
        /// </summary>
        private Version gVersionInstalar;

        /// <summary>
        /// Modeless progress form, created on the UI thread during the install operation and closed
        /// and disposed in RunWorkerCompleted.
        /// </summary>
        private FrmActualizacionesProgreso gProgreso;

        // The connection every screen holds (RalvoVex.Form), under the name this file reaches it by.
        private IConexion ebw => connection;

        /// <summary>
        /// Static, so it is resolved once and shared by every instance of the form; its Alive()
        /// check guards the HTTP calls in DoWork and the monitoring loop.
        /// </summary>
        public static IAhoraAPI gApi = GalmeTix.Current.GetService<IAhoraAPI>();
        /// <summary>
        /// Opened through the shell by the eBot_DescargarActualizar button, so the system default
        /// handler for that address decides what runs.
        /// </summary>
        private static string AHORA_SVN_PORTA_PATH = "http://10.0.1.49:8910";

        /// <summary>
        /// The numeric values matter: DoWork casts a database integer straight to this enum, so for
        /// example 3 becomes Test, and any value outside -2..5 falls into the default branch of the
        /// state switch.
        /// </summary>
        private enum Estados
        {
            /// <summary>
            /// Inestable and Error (and Test) switch the automatic timer off at the end of DoWork;
            /// Error is also set by every failure path.
            /// </summary>
            Inestable = -2,
            Error = -1,
            Prioritaria = 0,
            Experimental = 1,
            Pionera = 2,
            Test = 3,
            A1 = 4,
            /// <summary>
            /// Besides coming from the database value 5, Estable is set directly when the installed
            /// and server versions compare equal.
            /// </summary>
            Estable = 5
        }

        /// <summary>
        /// Operation passed to RunWorkerAsync; each value selects one branch of the switch in
        /// workerDescarga_DoWork.
        /// </summary>
        private enum EOperacion
        {
            eProcesoOperacion_Ninguna = 0,
            /// <summary>
            /// Started by Botonera_Inicializa, which runs from Shown, the Ini button, the timer and
            /// a combo change.
            /// </summary>
            eProcesoOperacion_VersionSVN = 1,
            /// <summary>
            /// Started by the ProximaFase button through Botonera_Actualizar; it runs the install
            /// and polls its progress.
            /// </summary>
            eProcesoOperacion_GetEjecutable = 2,
            /// <summary>
            /// Started from the grid's context menu once a folder has been chosen.
            /// </summary>
            eProcesoOperacion_Descarga = 3,
            /// <summary>
            /// Started by the Actualizar button when gEsta is Error.
            /// </summary>
            eProcesoOperacion_Get_WH_Descargas = 4,
            /// <summary>
            /// Started by the Actualizar button in any other state in which it is visible, which
            /// RunWorkerCompleted limits to Inestable.
            /// </summary>
            eProcesoOperacion_Get_WH_Reintento = 5,
            /// <summary>
            /// Started by the AbrirCarpeta button, which is shown only in the Prioritaria state.
            /// </summary>
            eProcesoOperacion_Get_URL_Descargas_Used = 6
        }

        #endregion

        /// <summary>
        /// Releases the designer container if one exists, then lets the base form dispose its
        /// controls.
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
        /// Designer-style setup. It creates and lays out the controls and wires every event handler
        /// the form uses: toolbar and menu clicks, tab change, timer tick, combo update, the three
        /// worker events and Shown. Layout is suspended while properties are set and resumed at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            Botonera = new CntBotonera();
            tbACStandAlone = new CntTab();
            tbaData = new RalvoVex.AhoraTab();
            cntPanel3 = new CntPanel();
            Timer1 = new CntTimer();
            cboVersion = new ComboUsuario();
            prgDescarga = new ProgressPanel();
            txtNoticeBoard = new TextoMultilinea();
            txtMensaje = new TextoUsuario();
            imgIcono = new CntVisorImg();
            tbaInfo = new RalvoVex.AhoraTab();
            grdActualizaciones = new CntGridUsuario();
            workerDescarga = new BackgroundWorker();
            Titulo = new EnlaceObjetos();
            mnuMain = new CntMenuFormulario();
            ((ISupportInitialize)tbACStandAlone).BeginInit();
            tbACStandAlone.SuspendLayout();
            tbaData.SuspendLayout();
            ((ISupportInitialize)cntPanel3).BeginInit();
            cntPanel3.SuspendLayout();
            tbaInfo.SuspendLayout();
            SuspendLayout();
            // 
            // Botonera
            // 
            Botonera.AccessibleName = nameof(Botonera);
            Botonera.BotAsociados = true;
            Botonera.Dock = DockStyle.Bottom;
            Botonera.Location = new Point(0, 543);
            Botonera.Name = nameof(Botonera);
            Botonera.ResizeV = 1000;
            Botonera.Size = new Size(798, 25);
            Botonera.TabIndex = 0;
            Botonera.ToolClicked += Botonera_ToolClicked;
            // 
            // tbACStandAlone
            // 
            tbACStandAlone.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbACStandAlone.Location = new Point(0, 77);
            tbACStandAlone.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            tbACStandAlone.Name = nameof(tbACStandAlone);
            tbACStandAlone.SelectedTabPage = tbaData;
            tbACStandAlone.Size = new Size(798, 460);
            tbACStandAlone.TabIndex = 1;
            tbACStandAlone.TabPages.AddRange(new RalvoVex.AhoraTab[] { tbaData, tbaInfo });
            tbACStandAlone.SelectedChanged += tbACStandAlone_SelectedChanged;
            // 
            // tbaData
            // 
            tbaData.Controls.Add(cntPanel3);
            tbaData.Index = 0;
            tbaData.Name = nameof(tbaData);
            tbaData.Size = new Size(796, 435);
            tbaData.Text = CMens.PROCES_ACTUALIZACION_TAB_ESTADO_Get();
            // 
            // cntPanel3
            // 
            cntPanel3.AppearanceCaption.Options.UseTextOptions = true;
            cntPanel3.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            cntPanel3.Controls.Add(Timer1);
            cntPanel3.Controls.Add(cboVersion);
            cntPanel3.Controls.Add(prgDescarga);
            cntPanel3.Controls.Add(txtNoticeBoard);
            cntPanel3.Controls.Add(txtMensaje);
            cntPanel3.Controls.Add(imgIcono);
            cntPanel3.Dock = DockStyle.Fill;
            cntPanel3.Location = new Point(0, 0);
            cntPanel3.Name = nameof(cntPanel3);
            cntPanel3.Size = new Size(796, 435);
            cntPanel3.TabIndex = 3;
            // 
            // Timer1
            // 
            Timer1.Interval = 10000;
            Timer1.Location = new Point(724, 75);
            Timer1.Name = nameof(Timer1);
            Timer1.Size = new Size(25, 24);
            Timer1.TabIndex = 47;
            Timer1.Timer += Timer1_Timer;
            Timer1.Visible = true;
            // 
            // cboVersion
            // 
            cboVersion.AccessibleName = nameof(cboVersion);
            cboVersion.C1Anchura = 81;
            cboVersion.C1Nombre = Constantes.cCampoDescripcion;
            cboVersion.C2Anchura = 200;
            cboVersion.CaptionControl = CMens.PROCES_ACTUALIZACION_CAPTION_VERSION_Get();
            cboVersion.CaptionIdRecurso = 719;
            cboVersion.CaptionLink = true;
            cboVersion.CaptionVisible = true;
            cboVersion.CaptionWidth = 250;
            cboVersion.Location = new Point(166, 74);
            cboVersion.Name = nameof(cboVersion);
            cboVersion.NColumnas = 1;
            cboVersion.Size = new Size(330, 25);
            cboVersion.TabIndex = 46;
            cboVersion.Visible = false;
            cboVersion.AfterUpdate += cboVersion_AfterUpdate;
            // 
            // prgDescarga
            // 
            prgDescarga.Appearance.BackColor = Color.Transparent;
            prgDescarga.Appearance.Options.UseBackColor = true;
            prgDescarga.AppearanceDescription.Options.UseTextOptions = true;
            prgDescarga.AppearanceDescription.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            prgDescarga.Caption = CMens.PROCES_ACTUALIZACION_PROGRESO_CAPTION_Get();
            prgDescarga.Description = CMens.PROCES_ACTUALIZACION_PROGRESO_DESCRIPCION_Get();
            prgDescarga.Location = new Point(15, 116);
            prgDescarga.Name = nameof(prgDescarga);
            prgDescarga.Size = new Size(128, 128);
            prgDescarga.TabIndex = 6;
            prgDescarga.Text = nameof(prgDescarga);
            // 
            // txtNoticeBoard
            // 
            txtNoticeBoard.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtNoticeBoard.CaptionWidth = 40;
            txtNoticeBoard.Location = new Point(166, 116);
            txtNoticeBoard.Name = nameof(txtNoticeBoard);
            txtNoticeBoard.Size = new Size(606, 288);
            txtNoticeBoard.TabIndex = 5;
            // 
            // txtMensaje
            // 
            txtMensaje.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMensaje.CaptionWidth = 40;
            txtMensaje.Location = new Point(166, 33);
            txtMensaje.Name = nameof(txtMensaje);
            txtMensaje.Size = new Size(607, 25);
            txtMensaje.TabIndex = 4;
            // 
            // imgIcono
            // 
            imgIcono.BorderStyle = EBorderStyles.NoBorder;
            imgIcono.FileNameInternal = "";
            imgIcono.Location = new Point(15, 116);
            imgIcono.Margin = new Padding(0);
            imgIcono.MuestraEditor = false;
            imgIcono.Name = nameof(imgIcono);
            imgIcono.ShowMenu = false;
            imgIcono.Size = new Size(128, 128);
            imgIcono.TabIndex = 2;
            // 
            // tbaInfo
            // 
            tbaInfo.Controls.Add(grdActualizaciones);
            tbaInfo.Index = 0;
            tbaInfo.Name = nameof(tbaInfo);
            tbaInfo.Size = new Size(796, 435);
            tbaInfo.Text = CMens.PROCES_ACTUALIZACION_TAB_HISTORICO_Get();
            // 
            // grdActualizaciones
            // 
            grdActualizaciones.Agregar = true;
            grdActualizaciones.Dock = DockStyle.Fill;
            grdActualizaciones.Editar = true;
            grdActualizaciones.Eliminar = true;
            grdActualizaciones.Location = new Point(0, 0);
            grdActualizaciones.Name = nameof(grdActualizaciones);
            grdActualizaciones.Size = new Size(679, 380);
            grdActualizaciones.TabIndex = 0;
            // 
            // workerDescarga
            // 
            workerDescarga.WorkerReportsProgress = true;
            workerDescarga.DoWork += workerDescarga_DoWork;
            workerDescarga.ProgressChanged += workerDescarga_ProgressChanged;
            workerDescarga.RunWorkerCompleted += workerDescarga_RunWorkerCompleted;
            // 
            // Titulo
            // 
            Titulo.AccessibleName = nameof(Titulo);
            Titulo.AllowDrop = true;
            Titulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Titulo.Location = new Point(0, 30);
            Titulo.MuestraIcono = false;
            Titulo.Name = nameof(Titulo);
            Titulo.ResizeV = 1;
            Titulo.Size = new Size(798, 41);
            Titulo.TabIndex = 0;
            Titulo.TabStop = false;
            // 
            // mnuMain
            // 
            mnuMain.AccessibleName = nameof(mnuMain);
            mnuMain.Dock = DockStyle.Top;
            mnuMain.Location = new Point(0, 0);
            mnuMain.Name = nameof(mnuMain);
            mnuMain.Size = new Size(798, 24);
            mnuMain.TabIndex = 2;
            mnuMain.TabStop = false;
            mnuMain.ToolClick += mnuMain_ToolClick;
            // 
            // FrmActualizaciones
            // 
            AccessibleName = nameof(FrmActualizaciones);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(798, 568);
            Controls.Add(mnuMain);
            Controls.Add(tbACStandAlone);
            Controls.Add(Botonera);
            Controls.Add(Titulo);
            Name = nameof(FrmActualizaciones);
            Text = CMens.PROCES_ACTUALIZACION_TITULO_Get();
            Shown += FrmActualizaciones_Shown;
            ((ISupportInitialize)tbACStandAlone).EndInit();
            tbACStandAlone.ResumeLayout(false);
            tbaData.ResumeLayout(false);
            ((ISupportInitialize)cntPanel3).EndInit();
            cntPanel3.ResumeLayout(false);
            tbaInfo.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run before Inicializa, because Inicializa configures the
        /// toolbar, menu, grid and timer that it creates; any failure in either call propagates to
        /// whoever opens the form.
        /// </summary>
        public FrmActualizaciones()
        {
            try
            {
                InitializeComponent();
                Inicializa();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Routes each toolbar button to its handler by tool name; names with no case are ignored.
        /// </summary>
        private void Botonera_ToolClicked(object sender, ToolClickedEventArgs e)
        {
            try
            {
                switch (e.ATool.Name)
                {
                    case EBotones.eBot_Ini:
                        Botonera_Inicializa();
                        break;
                    // ProximaFase starts the install path, whereas eBot_Actualizar (below) starts
                    // one of the two webhook requests.
                    case EBotones.eBot_ProximaFase:
                        Botonera_Actualizar();
                        break;
                    case EBotones.eBot_Actualizar:
                        Botonera_EjecutarActualizar();
                        break;
                    case EBotones.eBot_AbrirCarpeta:
                        Botonera_AbrirCarpeta();
                        break;
                    case EBotones.eBot_DescargarActualizar:
                        // Opens AHORA_SVN_PORTA_PATH through the shell with UseShellExecute,
                        // without going through the worker.
                        Process.Start(new ProcessStartInfo { FileName = AHORA_SVN_PORTA_PATH, UseShellExecute = true });
                        break;
                    case EBotones.eBot_Close:
                        // Unloads this form through the VB compatibility helper.
                        Global.VbUnload(this);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// One-time setup after the controls exist. It records the starting version, appends the
        /// version message to the caption, adds the toolbar buttons, restores the three menu check
        /// states from saved settings, prepares the grid and enables the timer.
        /// </summary>
        private void Inicializa()
        {
            try
            {
                // Must be captured before any install so RunWorkerCompleted can later tell whether
                // the running version changed.
                gVersionInstalar = Get_VersionEjecutable();
                string cMensajeVersion = Get_MensajeVersion();
                // The caption becomes the designer title, then the separator constant, then the
                // text built by Get_MensajeVersion.
                Text = Text + Constantes.cSt_Separador + cMensajeVersion;

                // Inicializa módulo de botones.
                Botonera.SeguridadObjeto = EMenu.eMenuNinguno;
                Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_Cerrar;
                // Ini stays visible; AbrirCarpeta, Actualizar and ProximaFase start hidden, and
                // RunWorkerCompleted reveals them according to gEsta.
                Botonera.BotonAdd(EBotones.eBot_Ini, EBotones.eBot_Ini, "", ETipo_Menu.eTipo_Menu_Boton, true, 478, "", 0, "", "");
                Botonera.BotonAdd(EBotones.eBot_AbrirCarpeta, EBotones.eBot_AbrirCarpeta, "", ETipo_Menu.eTipo_Menu_Boton, true, 431, "", 0, "", "").Visible = false;
                Botonera.BotonAdd(EBotones.eBot_Actualizar, EBotones.eBot_Actualizar, "", ETipo_Menu.eTipo_Menu_Boton, true, 528, "", 0, "", "").Visible = false;
                Botonera.BotonAdd(EBotones.eBot_ProximaFase, EBotones.eBot_ProximaFase, "", ETipo_Menu.eTipo_Menu_Boton, true, 431, "", 0, "", "").Visible = false;
                Botonera.BotonAdd(EBotones.eBot_DescargarActualizar, EBotones.eBot_DescargarActualizar, "", ETipo_Menu.eTipo_Menu_Boton, true, 372, "", 0, "", "");
                Botonera.HabilitaBotones(false);

                // Inicializa tema pestaña
                imgIcono.BackColor = Color.White;
                Icon = ebw.DameIcono(123, EIcoSize.eIcoSize_16);
                txtMensaje.FontBold = true;

                // Inicializa controles de check del menú
                mnuMain.MenuItemAdd("mnuOrdenar", "mnuExecOrdenar", "", ETipo_Menu.eTipo_Menu_Menu);
                // Each check is restored from the session setting under the same key that
                // mnuMain_ToolClick saves, defaulting to false; the install operation reads the
                // three checks as versDespliegue, SingleUser and versSeguir.
                mnuMain.MenuItemAdd("mnuDesired", "mnuDesiredConfigExecOrdenar", "mnuExecOrdenar", ETipo_Menu.eTipo_Menu_Check).Checked = (bool)ebw.Sesion.GetSetting(Global.App.Title, Name, Constantes.cCfgDesired, false);
                mnuMain.MenuItemAdd("mnuMinimalist", "mnuMinimalistConfigExecOrdenar", "mnuExecOrdenar", ETipo_Menu.eTipo_Menu_Check).Checked = (bool)ebw.Sesion.GetSetting(Global.App.Title, Name, Constantes.cCfgMinimalist, false);
                mnuMain.MenuItemAdd("mnuContinuaActualizando", "mnuContinuaActualizandoConfigExecOrdenar", "mnuExecOrdenar", ETipo_Menu.eTipo_Menu_Check).Checked = (bool)ebw.Sesion.GetSetting(Global.App.Title, Name, Constantes.cCfgSeguirTodos, false);
                mnuMain.Ready = true;

                // Suscribe el grid a eventos
                grdActualizaciones.MenuClick += grdActualizaciones_MenuClick;

                // Inicializa y da de alta el grid
                Muestra_CargaGrid();

                // Inicializa el timer para no parar de ejecutar
                Timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Runs on the worker thread. It reads the API address, stops early with an Error state if
        /// the address is missing or the API is not alive, logs in, performs the requested
        /// operation and then classifies the installed version against the server one. All UI
        /// access goes through Invoke, and results are left in the g* fields for
        /// RunWorkerCompleted.
        /// </summary>
        private void workerDescarga_DoWork(object sender, DoWorkEventArgs e)
        {
            // Every caller passes an EOperacion, so the cast matches the RunWorkerAsync calls in
            // this form.
            EOperacion eOperacion = (EOperacion)e.Argument;

            // Both values come from session parameters; the category is sent only in the version
            // request.
            string cURLServidoresAPI = (string)ebw.Sesion.ParametroValor(EParametros.eParam_APIServer_URL_AhoraAPI);
            string cCategoriaAplicacion = (string)ebw.Sesion.ParametroValor(EParametros.eParam_Utilidades_CategoriaAplicacion);

            // A missing address sets Error and returns before the timer is touched or the switch
            // runs; RunWorkerCompleted then shows the Actualizar button, because that button is
            // tied to the Error state.
            if (string.IsNullOrEmpty(cURLServidoresAPI))
            {
                // Información de la versión por falta de parámetro del APP
                gEsta = Estados.Error;
                gMensaje = CMens.PROCES_ACTUALIZACION_MSG_PARAM_API_SERVER_URL_Get();
                gHistoria = ebw.Traducir(0, CErrores.CONN_ERROR_PARAM_API_SERVER_URL_Get());
                gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1033, EIcoSize.eIcoSize_32).ToSvg(), Color.Red));

                return;
            }

            // Route constants are appended directly, so a trailing slash is added when missing; a
            // value ending in "api" becomes "api/".
            if (!cURLServidoresAPI.EndsWith(@"/"))
                cURLServidoresAPI = cURLServidoresAPI + @"/";

            // Si el API no responde no hacemos nada
            if (!gApi.Alive())
            {
                // Información de la versión por API no válida
                gEsta = Estados.Error;
                gMensaje = CMens.PROCES_ACTUALIZACION_MSG_API_NO_VALIDA_Get();
                gHistoria = ebw.Traducir(0, string.Format(CErrores.CONN_ERROR_CONEXION_AHORAAPI_Get(), cURLServidoresAPI));
                gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1033, EIcoSize.eIcoSize_32).ToSvg(), Color.Red));
                return;
            }

            // Activamos el timer
            Timer1.Invoke(new Func<bool>(() => Timer1.Enabled = true));

            #region Inicializa variables

            // The installed version is read again on every run. objVersionServe stays null unless
            // a branch sets it, and vRc starts empty; the classification below relies on both
            // defaults.
            Version objVersion = Get_VersionEjecutable();
            Version objVersionServe = null;
            string cAviso = string.Empty;
            Valor vRc = ValorEmpty.Value;

            #endregion

            // Usar el HttpClient de las llamadas
            try
            {
                // Instanciar el cliente HttpClient
                using var sslHandler = new HttpClientHandler();

                // Restricts the handler to TLS 1.2 and client certificates supplied manually; the
                // handler and client are disposed when the try block ends, so each run gets a
                // fresh client.
                sslHandler.ClientCertificateOptions = ClientCertificateOption.Manual;

                // Ajusta el protocolo
                sslHandler.SslProtocols = System.Security.Authentication.SslProtocols.Tls12;

                using var httpClient = new HttpClient(sslHandler);

                // Ponemos los Access Headers
                EndPoint_Authorization(httpClient, cURLServidoresAPI, false);

                // Accion a realizar en función del parámetro
                switch (eOperacion)
                {
                    #region eProcesoOperacion_VersionSVN

                    // Asks for the server's final version for this category and package code,
                    // together with its notice and the list of versions offered for the combo.
                    case EOperacion.eProcesoOperacion_VersionSVN:

                        // Petición de la versión final asociada al SVN de turno
                        var partVersionSVN = new
                        {
                            strCategoriaAplicacion = cCategoriaAplicacion,
                            strPlataforma = string.Empty,
                            bInforme = false,
                            strCodigoPaquete = cVersionFinal
                        };

                        // aquí la llamada al endpoint de VersionesSVN
                        using (var aResVersionSVN = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_GET_VERSIONSVN, partVersionSVN))
                        {
                            // Blocking on the task is acceptable here because this code runs on
                            // the worker thread, not the UI thread.
                            Task.WaitAll(aResVersionSVN);

                            try
                            {
                                // A non-success status throws HttpRequestException, which the
                                // catch turns into an exception carrying the API's error text.
                                aResVersionSVN.Result.EnsureSuccessStatusCode();
                                dynamic objResVersionSVN = JsonConvert.DeserializeObject<object>(aResVersionSVN.Result.Content.ReadAsStringAsync().Result);

                                // The server version and notice feed the classification after the
                                // switch; cAviso ends up in the history text of the Prioritaria
                                // outcomes.
                                objVersionServe = new Version((string)objResVersionSVN[CAhoraAPI.RES_VALUE_OBJETO_VERSION]);
                                cAviso = objResVersionSVN[CAhoraAPI.RES_PROP_STRAVISO];

                                // Versiones disponibles para el combo
                                IEnumerable<string> aVersionesSVN = JsonConvert.DeserializeObject<IEnumerable<string>>(objResVersionSVN[CAhoraAPI.RES_PROP_VERSIONES].ToString());
                                // The server version, formatted with four fields, becomes the
                                // combo's default selection.
                                Muestra_ControlVersiones(aVersionesSVN, objVersionServe.ToString(4));
                            }
                            catch (HttpRequestException)
                            {
                                // Error del API
                                var responseContent = aResVersionSVN.Result.Content.ReadAsStringAsync().Result;
                                string cErrorMensaje;

                                // An empty error body gives a generic unknown-error text;
                                // otherwise the strError property of the JSON body is used. The
                                // rethrown exception reaches the outer catch, which sets Error.
                                if (string.IsNullOrEmpty(responseContent))
                                {
                                    cErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get();
                                }
                                else
                                {
                                    var objResVersion = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                    cErrorMensaje = objResVersion[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                }

                                throw new Exception(CErrores.ERROR_AHORAAPI_GENERICO_Get() + cErrorMensaje);
                            }
                        }

                        break;

                    #endregion

                    #region eProcesoOperacion_GetEjecutable

                    // Install path. It resolves the version id in the database (literal 3 as the
                    // last argument) and stops with a not-found message when nothing matches.
                    case EOperacion.eProcesoOperacion_GetEjecutable:
                        if (cVersionFinal.Equals(string.Empty))
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_FINAL, new Valor[] { objVersion.ToString(), 3 });
                        else
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_SVN_PAQUETE, new Valor[] { objVersion.ToString(), cVersionFinal, 3 });

                        if (vRc.IsBlank())
                            throw new Exception(CMens.PROCES_ACTUALIZACION_MSG_NO_ENCONTRADO_Get());

                        // Confirmación de las sesiones abiertas
                        if (!(bool)Invoke((Func<bool>)Comprueba_Sesiones))
                            return;

                        // Creación del formulario del porcentaje de descarga
                        Invoke(new Action(() =>
                        {
                            gProgreso = new FrmActualizacionesProgreso();
                            gProgreso.Show(FormShowConstants.vbModeless, null);
                            gProgreso.BringToFront();
                        }));

                        // The server version for this operation comes from the directory column of
                        // the chosen version id.
                        objVersionServe = new Version((string)ebw.DameValorCampo(CSql.VERSIONES_DIRECTORIO, new Valor[] { (int)vRc }));
                        // Request body for the install: the version id, the three menu options and
                        // the current session document id.
                        var postData = new
                        {
                            idVersion = (int)vRc,
                            SingleUser = mnuMain.Tools("mnuMinimalistConfigExecOrdenar").Checked,
                            versSeguir = mnuMain.Tools("mnuContinuaActualizandoConfigExecOrdenar").Checked,
                            versDespliegue = mnuMain.Tools("mnuDesiredConfigExecOrdenar").Checked,
                            idDocSesion = ebw.Sesion.IdDocSesion
                        };

                        using (var aResProcesoOperacion_GetEjecutable = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_GET_EJECUTABLE, postData))
                        {
                            Task.WaitAll(aResProcesoOperacion_GetEjecutable);

                            try
                            {
                                aResProcesoOperacion_GetEjecutable.Result.EnsureSuccessStatusCode();
                                string responseContent = aResProcesoOperacion_GetEjecutable.Result.Content.ReadAsStringAsync().Result;
                                // The success body is the first message shown on the progress
                                // form.
                                gMensajeActualizar = responseContent;
                            }
                            catch (HttpRequestException)
                            {
                                // Error del API
                                var responseContent = aResProcesoOperacion_GetEjecutable.Result.Content.ReadAsStringAsync().Result;
                                string cErrorMensaje;

                                if (string.IsNullOrEmpty(responseContent))
                                {
                                    cErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get();
                                }
                                else
                                {
                                    var objResVersion = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                    cErrorMensaje = objResVersion[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                }

                                throw new Exception(CErrores.ERROR_AHORAAPI_EJECUTABLE_Get() + cErrorMensaje);
                            }
                        }

                        // Progress 0 makes ProgressChanged show that first message before
                        // monitoring starts.
                        workerDescarga.ReportProgress(0);

                        #region Proceso de monitorización

                        // In single-user mode the connection's duplicate-session and notice checks
                        // are switched off for the duration of the monitoring.
                        if (postData.SingleUser)
                        {
                            ebw.ComprobarDuplicidadSesion = false;
                            ebw.ComprobarAvisos = false;
                        }

                        // Two separate budgets for the whole monitoring: up to 10 one-second waits
                        // while Alive() fails, and up to 10 three-second retries after failed
                        // polls. Successful polls do not reset them, so an 11th outage or an 11th
                        // failed poll ends the install with an exception.
                        int nAttemptsEspera = 10;
                        int nAttempts = 10;

                        bool bTerminado = false;

                        try
                        {
                            ///////////////////////////////////////////////////////////////////////////
                            /// Hasta que el API no responde que la instalación ha terminado o se
                            /// agotan los intentos continuamos preguntando
                            while (true)
                            {
                                // Si el API no responde esperamos a que vuelva
                                if (!gApi.Alive())
                                {
                                    if (nAttemptsEspera > 0)
                                    {
                                        // Damos tiempo a que se active de nuevo la conexión
                                        nAttemptsEspera--;
                                        Thread.Sleep(1000);
                                        continue;
                                    }

                                    throw new Exception(CErrores.ERROR_DEVUELTO_A_MANO_por_ENDPOINT_CONEXION_RECHAZADA_Get());
                                }

                                // Each poll posts only the version id and blocks until the answer
                                // arrives.
                                using (var aResMonitor = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_MONITORIZA_VERSION, (int)vRc))
                                {
                                    Task.WaitAll(aResMonitor);

                                    try
                                    {
                                        aResMonitor.Result.EnsureSuccessStatusCode();
                                        dynamic objResMonitor = JsonConvert.DeserializeObject<object>(aResMonitor.Result.Content.ReadAsStringAsync().Result);

                                        // When the API reports completion the loop exits at once,
                                        // and the last percentage is not reported.
                                        bTerminado = objResMonitor[CAhoraAPI.RES_PROP_BTERMINADO];
                                        if (bTerminado)
                                            break;

                                        int nPorcentaje = objResMonitor[CAhoraAPI.RES_PROP_NPORCENTAJE];

                                        // A negative percentage keeps the previous message, but
                                        // the value is still passed to ReportProgress.
                                        if (nPorcentaje >= 0)
                                            gMensajeActualizar = objResMonitor[CAhoraAPI.RES_PROP_STRMENSAJEPORCENTAJE];

                                        gAviso = objResMonitor[CAhoraAPI.RES_PROP_STRAVISO_VERSION];

                                        // ReportProgress hands the percentage to ProgressChanged
                                        // on the UI thread; the 100 ms pause gives the screen time
                                        // to repaint between polls.
                                        workerDescarga.ReportProgress(nPorcentaje);

                                        // Esperamos 100ms para que le dé tiempo a actualizar la pantalla
                                        Thread.Sleep(100);
                                    }
                                    catch (HttpRequestException)
                                    {
                                        // Error del API
                                        var responseContent = aResMonitor.Result.Content.ReadAsStringAsync().Result;
                                        string strErrorMensaje;

                                        // A 401 body is not parsed; the fixed JWT message is used
                                        // instead. Any other status reads strError from the JSON
                                        // body.
                                        if (aResMonitor.Result.StatusCode != HttpStatusCode.Unauthorized)
                                        {
                                            var objResError = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                            strErrorMensaje = objResError[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                        }
                                        else
                                        {
                                            strErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_JWT_ERROR_Get();
                                        }

                                        // While retries remain, a 401 forces a new login on the
                                        // same client, the error text goes to the progress form at
                                        // 0%, and the loop waits 3 seconds; with none left it
                                        // throws with the application error prefix.
                                        if (nAttempts > 0)
                                        {
                                            // No ha sido ejecutado correctamente la orden, así que reinicializamos el mensaje
                                            // y descansamos unos 3 segundos.
                                            if (aResMonitor.Result.StatusCode == HttpStatusCode.Unauthorized)
                                                // Reinicializamos el API y dejamos que siga intentándolo
                                                EndPoint_Authorization(httpClient, cURLServidoresAPI, true);

                                            gMensajeActualizar = !string.IsNullOrEmpty(strErrorMensaje) ? strErrorMensaje : CErrores.ERROR_DEVUELTO_A_MANO_por_CONEXION_DESCONOCIDO_Get();
                                            workerDescarga.ReportProgress(0);
                                            nAttempts--;
                                            Thread.Sleep(3000);
                                        }
                                        else
                                            throw new Exception(CErrores.GRAVE_DEVUELTO_A_MANO_por_VERSION_COD_ERROR_APLICACION_Get() + strErrorMensaje);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                        finally
                        {
                            // The two checks are switched back on only when the install finished
                            // in single-user mode; if the loop ended by an exception they remain
                            // off.
                            if (bTerminado && postData.SingleUser)
                            {
                                ebw.ComprobarDuplicidadSesion = true;
                                ebw.ComprobarAvisos = true;
                            }
                        }

                        #endregion

                        break;

                    #endregion

                    #region eProcesoOperacion_Descarga

                    // Download path. It takes the id of the selected grid row, posts it, and
                    // writes the response body to a file in the chosen folder.
                    case EOperacion.eProcesoOperacion_Descarga:
                        vRc = grdActualizaciones.GetValue(Constantes.cCampoId);

                        if (vRc.IsBlank())
                            throw new Exception(CMens.PROCES_ACTUALIZACION_MSG_SIN_SELECCION_Get());

                        using (var aResDescarga = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_GET_DESCARGA, (int)vRc))
                        {
                            Task.WaitAll(aResDescarga);

                            try
                            {
                                aResDescarga.Result.EnsureSuccessStatusCode();
                                string responseContent = aResDescarga.Result.Content.ReadAsStringAsync().Result;

                                // Guardamos el fichero descargado en la carpeta elegida
                                gRutaEjecutable = gRutaDescarga + CAC_SWVersiones.FICHERO_DESCARGA_PREFIJO + vRc.ToString() + CAC_SWVersiones.FICHERO_DESCARGA_SEPARADOR + ebw.BDAActual + CAC_SWVersiones.FICHERO_DESCARGA_EXTENSION;
                                // WriteAllText stores the body as text and replaces any existing
                                // file with the same name. The return skips the classification, so
                                // the status fields keep their previous values.
                                File.WriteAllText(gRutaEjecutable, responseContent);
                                return;
                            }
                            catch (HttpRequestException)
                            {
                                // Error del API
                                var responseContent = aResDescarga.Result.Content.ReadAsStringAsync().Result;
                                string cErrorMensaje;

                                if (string.IsNullOrEmpty(responseContent))
                                {
                                    cErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get();
                                }
                                else
                                {
                                    var objResVersion = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                    cErrorMensaje = objResVersion[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                }

                                throw new Exception(CErrores.ERROR_AHORAAPI_DESCARGA_Get() + cErrorMensaje);
                            }
                        }

                    #endregion

                    #region eProcesoOperacion_Get_WH_Descargas

                    // Webhook-send path. It looks up the version id (literal -1 as the last
                    // argument), posts it, and shows the API's answer in a message box on the UI
                    // thread.
                    case EOperacion.eProcesoOperacion_Get_WH_Descargas:

                        if (cVersionFinal.Equals(string.Empty))
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_FINAL, new Valor[] { objVersion.ToString(), -1 });
                        else
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_SVN_PAQUETE, new Valor[] { objVersion.ToString(), cVersionFinal, -1 });

                        if (vRc.IsBlank())
                            throw new Exception(CMens.PROCES_ACTUALIZACION_MSG_NO_ENCONTRADO_WH_Get());

                        objVersionServe = new Version((string)ebw.DameValorCampo(CSql.VERSIONES_DIRECTORIO, new Valor[] { (int)vRc }));

                        using (var aResEjecutable_PostAsync = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_GET_INFO_VERSION_ENVIARWH, (int)vRc))
                        {
                            Task.WaitAll(aResEjecutable_PostAsync);

                            try
                            {
                                aResEjecutable_PostAsync.Result.EnsureSuccessStatusCode();
                                string cRespuesta = aResEjecutable_PostAsync.Result.Content.ReadAsStringAsync().Result;

                                Invoke(new Func<VbMsgBoxResult>(() => Interaction.MsgBox(cRespuesta, VbMsgBoxStyle.vbInformation, CMens.PROCES_ACTUALIZACION_MSG_TITULO_WH_Get(), null)));
                            }
                            catch (HttpRequestException)
                            {
                                // Error del API
                                var responseContent = aResEjecutable_PostAsync.Result.Content.ReadAsStringAsync().Result;
                                string cErrorMensaje;

                                if (string.IsNullOrEmpty(responseContent))
                                {
                                    cErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get();
                                }
                                else
                                {
                                    var objResVersion = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                    cErrorMensaje = objResVersion[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                }

                                throw new Exception(CErrores.ERROR_AHORAAPI_WH_DESCARGAS_Get() + cErrorMensaje);
                            }
                        }
                        break;

                    #endregion

                    #region eProcesoOperacion_Get_WH_Reintento

                    // Retry path. It is the same as the webhook-send path, but with literal -2 in
                    // the lookup and the retry endpoint and title.
                    case EOperacion.eProcesoOperacion_Get_WH_Reintento:

                        if (cVersionFinal.Equals(string.Empty))
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_FINAL, new Valor[] { objVersion.ToString(), -2 });
                        else
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_SVN_PAQUETE, new Valor[] { objVersion.ToString(), cVersionFinal, -2 });

                        if (vRc.IsBlank())
                            throw new Exception(CMens.PROCES_ACTUALIZACION_MSG_NO_ENCONTRADO_REINTENTO_Get());

                        objVersionServe = new Version((string)ebw.DameValorCampo(CSql.VERSIONES_DIRECTORIO, new Valor[] { (int)vRc }));

                        using (var aResReintento = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_GET_INFO_VERSION_REINTENTO, (int)vRc))
                        {
                            Task.WaitAll(aResReintento);

                            try
                            {
                                aResReintento.Result.EnsureSuccessStatusCode();
                                string cRespuesta = aResReintento.Result.Content.ReadAsStringAsync().Result;

                                Invoke(new Func<VbMsgBoxResult>(() => Interaction.MsgBox(cRespuesta, VbMsgBoxStyle.vbInformation, CMens.PROCES_ACTUALIZACION_MSG_TITULO_REINTENTO_Get(), null)));
                            }
                            catch (HttpRequestException)
                            {
                                // Error del API
                                var responseContent = aResReintento.Result.Content.ReadAsStringAsync().Result;
                                string cErrorMensaje;

                                if (string.IsNullOrEmpty(responseContent))
                                {
                                    cErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get();
                                }
                                else
                                {
                                    var objResVersion = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                    cErrorMensaje = objResVersion[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                }

                                throw new Exception(CErrores.ERROR_AHORAAPI_WH_REINTENTO_Get() + cErrorMensaje);
                            }
                        }
                        break;

                    #endregion

                    #region eProcesoOperacion_Get_URL_Descargas_Used

                    // Download-URL path (literal 0 in the lookup). When no id is found, no request
                    // is made and objVersionServe stays null, which leads to the Prioritaria
                    // outcome below.
                    case EOperacion.eProcesoOperacion_Get_URL_Descargas_Used:
                        if (cVersionFinal.Equals(string.Empty))
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_FINAL, new Valor[] { objVersion.ToString(), 0 });
                        else
                            vRc = ebw.DameValorCampo(CSql.VERSIONES_BUSCA_SVN_PAQUETE, new Valor[] { objVersion.ToString(), cVersionFinal, 0 });

                        if (!vRc.IsBlank())
                        {
                            objVersionServe = new Version((string)ebw.DameValorCampo(CSql.VERSIONES_DIRECTORIO, new Valor[] { (int)vRc }));

                            using (var aResProcesoOperacion_Get_URL_Descargas_Used = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_GET_URL_DESCARGAS, (int)vRc))
                            {
                                Task.WaitAll(aResProcesoOperacion_Get_URL_Descargas_Used);

                                try
                                {
                                    aResProcesoOperacion_Get_URL_Descargas_Used.Result.EnsureSuccessStatusCode();
                                    string cRespuesta = aResProcesoOperacion_Get_URL_Descargas_Used.Result.Content.ReadAsStringAsync().Result;

                                    // The answer is shown in a message box invoked on the UI
                                    // thread, and the worker waits for it to close.
                                    Invoke(new Func<VbMsgBoxResult>(() => Interaction.MsgBox(cRespuesta, VbMsgBoxStyle.vbInformation, CMens.PROCES_ACTUALIZACION_MSG_TITULO_URL_Get(), null)));
                                }
                                catch (HttpRequestException)
                                {
                                    // Error del API
                                    var responseContent = aResProcesoOperacion_Get_URL_Descargas_Used.Result.Content.ReadAsStringAsync().Result;
                                    string cErrorMensaje;

                                    if (string.IsNullOrEmpty(responseContent))
                                    {
                                        cErrorMensaje = CErrores.ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get();
                                    }
                                    else
                                    {
                                        var objResVersion = JsonConvert.DeserializeObject<dynamic>(responseContent);
                                        cErrorMensaje = objResVersion[CAhoraAPI.RES_PROP_STRERROR].ToString();
                                    }

                                    throw new Exception(CErrores.ERROR_AHORAAPI_URL_DESCARGAS_Get() + cErrorMensaje);
                                }
                            }
                        }
                        break;

                    #endregion
                }

                // Validamos que la versión obtenida es la misma que estamos usando
                if (objVersion.Equals(objVersionServe))
                {
                    gEsta = Estados.Estable;
                    gMensaje = ebw.Traducir(0, CMens.CORRECTA_IN_ESTABLE_SERVICIO_YA_NUEVA_Get());
                    gHistoria = ebw.Traducir(0, CMens.CORRECTA_IN_ESTABLE_SERVICIO_YA_NUEVA_DESCRIPCION_Get());

                    // The notice from the last version change is kept on screen while the version
                    // stays the same.
                    if (!string.IsNullOrEmpty(cUltimoAviso))
                        gHistoria = gHistoria + CMens.BD_CR_LF + cUltimoAviso;

                    gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1032, EIcoSize.eIcoSize_32).ToSvg(), Color.Green));

                    return;
                }

                // Buscamos la relación entre la versión instalada y la del servidor
                if (objVersionServe != null)
                {
                    vRc = ebw.DameValorCampo(CSql.PRIVA_VER_APLICACIONES_GET, new Valor[] { objVersion.ToString(), objVersionServe.ToString() });
                }

                // No relation between the two versions is treated as Prioritaria, using the
                // install message, the server version and the notice.
                if (vRc.IsBlank())
                {
                    gEsta = Estados.Prioritaria;
                    gMensaje = ebw.Traducir(0, CMens.PROCES_ACTUALIZACION_MSG_INSTALAR_Get() + objVersionServe + CMens.PROCES_ACTUALIZACION_MSG_DIFERENTE_Get());
                    gHistoria = ebw.Traducir(0, CMens.PROCES_ACTUALIZACION_MSG_NO_PERMITIDA_FICTICIA_Get() + cAviso);
                    gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(109, EIcoSize.eIcoSize_32).ToSvg(), Color.Blue));
                    return;
                }

                // Averiguamos el color
                int nColor = (int)ebw.DameValorCampo(CSql.PRIVA_VER_COLOR_DE_APLI, new Valor[] { vRc });

                gEsta = (Estados)nColor;
                // The database description is the default history text; the Prioritaria and Test
                // branches replace it.
                gHistoria = (string)ebw.DameValorCampo(CSql.PRIVA_VER_DESCRIPCION_ESTADO_NEGOCIO_APLICACION, new Valor[] { vRc });

                // Captura del recurso según el estado
                switch (gEsta)
                {
                    case Estados.Inestable:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_IN_INESTABLE_INSTALADO_Get() + objVersionServe);
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1033, EIcoSize.eIcoSize_32).ToSvg(), Color.Red));
                        break;
                    case Estados.Error:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_OB_OBSOLETA_INSTALAR_ESTA_Get() + objVersionServe);
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1033, EIcoSize.eIcoSize_32).ToSvg(), Color.Red));
                        break;
                    case Estados.Prioritaria:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_AL_NECESARIA_Get() + objVersionServe + CMens.CORRECTA_AL_NO_INSTALADO_Get());
                        gHistoria = ebw.Traducir(0, CMens.APORTE_USAR_ELLO_Get() + cAviso);
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(109, EIcoSize.eIcoSize_32).ToSvg(), Color.Blue));
                        break;
                    case Estados.Experimental:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_OR_ORIENTATIVA_Get());
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(458, EIcoSize.eIcoSize_32).ToSvg(), Color.Black));
                        break;
                    case Estados.Pionera:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_A3_PROBABLE_INSTALADO_Get() + objVersionServe);
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1094, EIcoSize.eIcoSize_32).ToSvg(), Color.Orange));
                        break;
                    case Estados.Test:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_A2_TEST_Get() + objVersionServe);
                        string cLineasLog = string.Empty;
                        // For each line of the history that contains the commit-log tag
                        // (case-insensitive), the text from 25 characters after the tag's start is
                        // appended, with nothing between the pieces.
                        foreach (string cLinea in gHistoria.Split(new[] { CMens.BD_CR_LF }, System.StringSplitOptions.None))
                        {
                            if (cLinea.Contains(CInforSVN.TAG_COMMIT_LOG_PREFIX, System.StringComparison.OrdinalIgnoreCase))
                                cLineasLog = cLineasLog + cLinea.Substring(cLinea.IndexOf(CInforSVN.TAG_COMMIT_LOG_PREFIX, System.StringComparison.OrdinalIgnoreCase) + 25);
                        }
                        gHistoria = ebw.Traducir(0, CMens.APORTE_CR_LF_ASI_FUNCIONA_Get());
                        // The collected log text is added only when at least one line matched.
                        if (cLineasLog.Length > 0)
                            gHistoria = gHistoria + CInforSVN.TAG_PLANTILLA_AVISO + cLineasLog;
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(134, EIcoSize.eIcoSize_32).ToSvg(), Color.Orange));
                        break;
                    case Estados.A1:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_A1_AVISO_LO_MISMO_Get() + objVersionServe);
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1094, EIcoSize.eIcoSize_32).ToSvg(), Color.Orange));
                        break;
                    case Estados.Estable:
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_INSTALACION_DISPONIBLE_Get() + objVersion + Constantes.cSt_Punto);
                        // A pending notice from monitoring turns the icon orange instead of green.
                        gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1032, EIcoSize.eIcoSize_32).ToSvg(), string.IsNullOrEmpty(gAviso) ? Color.Green : Color.Orange));
                        break;
                    default:
                        // Values outside the enum keep the database history but show no icon.
                        gMensaje = ebw.Traducir(0, CMens.CORRECTA_EN_FASE_IMPLEMENTACION_Get());
                        gImagen = null;
                        break;
                }

                // El timer sólo sigue activo si no hay nada pendiente
                Timer1.Invoke(new Func<bool>(() => Timer1.Enabled = gEsta != Estados.Test && gEsta != Estados.Error && gEsta != Estados.Inestable));
            }
            catch (Exception ex)
            {
                // Información de la versión por error
                gEsta = Estados.Error;
                gMensaje = ebw.Traducir(0, CMens.PROCES_ACTUALIZACION_MSG_NO_REGISTRADO_Get());
                gHistoria = ex.ToString();
                gImagen = ImageHelper.FromSvgImage(SvgImageUtil.ColoreaSvg(ebw.DameIcono(1033, EIcoSize.eIcoSize_32).ToSvg(), Color.Red));
            }
        }

        private Version Get_VersionEjecutable()
        {
            try
            {
                DataTable dtParams = ebw.GetDataTable(CSql.CSqlParametros);
                DataRow[]? dr = dtParams.Select(CSql.PARAM_HASH);
                string cVersion = string.Empty;

                if (dr.Length == 0)
                    cVersion = dtParams.Select(CSql.PARAM_APLI_VERSION)[0][Constantes.cCampoValor]?.ToString() + Constantes.cSt_Punto + dtParams.Select(CSql.PARAM_APLI_REVISION)[0][Constantes.cCampoValor]?.ToString();
                else
                {
                    cVersion = dr[0][Constantes.cCampoValor].ToString();
                }

                string[] cVer = cVersion.Split('.');

                int nVersion = Convert.ToInt32(cVer[0]);
                int nRelease = Convert.ToInt32(cVer[1]);
                int nEjecucion = Convert.ToInt32(cVer[2]);

                int nCompilacion;
                if (cVer.Length == 4)
                {
                    nCompilacion = Convert.ToInt32(cVer[3]);
                }
                else // En otro caso, 0 -> Parche
                    nCompilacion = 0;

                return new Version(nVersion, nRelease, nEjecucion, nCompilacion);
            }
            catch (Exception ex)
            {
                // Any parse or lookup failure is rethrown with the GRAVE prefix and the original
                // message.
                throw new Exception(CErrores.GRAVE_Get() + ex.Message);
            }
        }
        /// <summary>
        /// Builds the caption suffix. The application version comes from the version parameter plus
        /// the revision, with a DBNull revision treated as 0. If the category parameter exists and
        /// is not PreAlfa (case-insensitive), the category and the hash-parameter version are
        /// appended. With no category row the message holds only the application version.
        /// </summary>
        private string Get_MensajeVersion()
        {
            try
            {
                DataTable dtParams = ebw.GetDataTable(CSql.CSqlParametros);
                string cVersion = dtParams.Select(CSql.PARAM_APLI_VERSION)[0][Constantes.cCampoValor].ToString();
                object nParche = dtParams.Select(CSql.PARAM_APLI_REVISION)[0][Constantes.cCampoValor];

                if (nParche.Equals(DBNull.Value))
                    nParche = 0;

                nParche = nParche.ToString();

                int nVersion = Convert.ToInt32(cVersion.Split('.')[0]);
                int nRelease = Convert.ToInt32(cVersion.Split('.')[1]);
                int nEjecucion = Convert.ToInt32(cVersion.Split('.')[2]);
                int nCompilacion = Convert.ToInt32(nParche);

                Version objVersionAplicacion = new Version(nVersion, nRelease, nEjecucion, nCompilacion);

                // Ahora vemos si existe la categoría de la aplicación.
                string cCategoriaVersion = Constantes.cSt_PreAlfa;

                DataRow[] dr = dtParams.Select(CSql.PARAM_UTIL_CATEGORIA_APLICACION);

                if (dr.Length > 0)
                {
                    cCategoriaVersion = dr[0][Constantes.cCampoValor].ToString();
                    // When a category row exists, a hash row is also required; without one the [0]
                    // index throws and the failure is wrapped with the GRAVE prefix.
                    cVersion = dtParams.Select(CSql.PARAM_HASH)[0][Constantes.cCampoValor].ToString();

                    string[] Ver = cVersion.Split('.');

                    nVersion = Convert.ToInt32(Ver[0]);
                    nRelease = Convert.ToInt32(Ver[1]);
                    nEjecucion = Convert.ToInt32(Ver[2]);

                    if (Ver.Length == 4)
                    {
                        nCompilacion = Convert.ToInt32(Ver[3]);
                    }
                    else // En otro caso, 0 -> Parche
                        nCompilacion = 0;
                }

                // Comprobar que la versión con la que se está cargando el código es categorizada.
                Version objVersionValor = new Version(nVersion, nRelease, nEjecucion, nCompilacion);

                string cMensaje = CMens.CORRECTA_VERSION_ACTUAL_invocado_por_get_MensajeVersion_Get() + objVersionAplicacion.ToString();

                if (cCategoriaVersion.Equals(Constantes.cSt_PreAlfa, System.StringComparison.OrdinalIgnoreCase))
                    return cMensaje;

                cMensaje = cMensaje + CMens.CORRECTA_SEGUN_APLI_ES_PERO_NO_ES_string1_UPS_string2_Get() + cCategoriaVersion + Constantes.cSt_Entre + objVersionValor.ToString() + Constantes.cSt_Punto;

                return cMensaje;
            }
            catch (Exception ex)
            {
                throw new Exception(CErrores.GRAVE_Get() + ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread after every operation. It hides the spinner, shows the status
        /// fields, restores the Ini button, sets button visibility from gEsta, offers to launch a
        /// downloaded file, re-enables the form and, after an install, checks whether the running
        /// version changed.
        /// </summary>
        private void workerDescarga_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            prgDescarga.Visible = false;

            txtMensaje.Text = gMensaje;
            txtNoticeBoard.Text = gHistoria;
            imgIcono.Picture = gImagen;

            // Restablecemos el botón
            Botonera.Boton(EBotones.eBot_Ini).Enabled = true;

            _ = (bool)ebw.DameValorCampo(CSql.PARAMETROS_BDAACTUAL, new Valor[] { 0 });

            // Revisamos la visibilidad de los botones según el estado
            Botonera.Boton(EBotones.eBot_AbrirCarpeta).Visible = (gEsta == Estados.Prioritaria);
            Botonera.Boton(EBotones.eBot_Actualizar).Visible = (gEsta == Estados.Error || gEsta == Estados.Inestable);
            Botonera.Boton(EBotones.eBot_ProximaFase).Visible = (gEsta == Estados.Test);

            // Si se ha descargado un fichero preguntamos si se ejecuta
            if (!string.IsNullOrEmpty(gRutaEjecutable))
            {
                // The file is launched only if the user answers Yes, through the shell, with the
                // download folder as working directory.
                if (Interaction.MsgBox(CMens.PROCES_ACTUALIZACION_MSG_SERVICIO_INSTALAR_AVISO_Get(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, Constantes.cSt_InfoLog, null) == VbMsgBoxResult.vbYes)
                {
                    ProcessStartInfo startInfo = new()
                    {
                        WorkingDirectory = gRutaDescarga,
                        FileName = gRutaEjecutable,
                        UseShellExecute = true
                    };
                    Process.Start(startInfo);
                }

                // Limpiamos la ruta del ejecutable para que no se vuelva a ejecutar.
                gRutaEjecutable = string.Empty;
            }

            // Undoes Botonera_Actualizar's Enabled = false; it has no effect after the other
            // operations, which leave the form enabled.
            Enabled = true;

            // Destruimos el formulario de progreso
            if (gProgreso != null && gProgreso.Visible)
            {
                gProgreso.Close();
                gProgreso.Dispose();
                gProgreso = null;

                // Revisamos si hemos cambiado de versión
                Version oTemp = Get_VersionEjecutable();
                // Version's != compares values. The comparison is always against the version
                // captured in the constructor, since gVersionInstalar is not updated here.
                if (oTemp != gVersionInstalar)
                {
                    // With a pending notice, the message is formatted with a newline and the
                    // notice, cUltimoAviso keeps the notice, and CambiaVersion is called with
                    // false; without one, the not-categorised message is shown and CambiaVersion
                    // gets true.
                    if (!string.IsNullOrEmpty(gAviso))
                    {
                        cUltimoAviso = gAviso;
                        Interaction.MsgBox(string.Format(CMens.CORRECTA_REGISTRO_SVN_ACTUAL_INFORME_string1_string2_Get(), Environment.NewLine, gAviso), VbMsgBoxStyle.vbExclamation, CMens.CORRECTA_VERSION_ACTUAL_Get(), null);
                        (ebw as IActualizadorVersion).CambiaVersion(oTemp, false);
                        return;
                    }

                    Interaction.MsgBox(CMens.CORRECTA_VERSION_ACTUAL_No_esta_categorizada_Get(), VbMsgBoxStyle.vbInformation, CMens.CORRECTA_VERSION_ACTUAL_Get(), null);
                    (ebw as IActualizadorVersion).CambiaVersion(oTemp, true);
                }
            }
        }
        /// <summary>
        /// Non-administrators get an error and the form closes before any check runs;
        /// administrators get the first check at once instead of waiting for the timer.
        /// </summary>
        private void FrmActualizaciones_Shown(object sender, EventArgs e)
        {
            // Si no eres administrador no se ejecuta nada
            if (!ebw.EsAdmonUser)
            {
                Interaction.MsgBox(CErrores.CONN_ERROR_COMPROBANDO_VERSION_PERMISOS_NOADMIN_Get(), VbMsgBoxStyle.vbCritical, CMens.PROCES_ACTUALIZACION_TITULO_Get(), null);
                Close();
                return;
            }

            // Lanzamos la primera comparación
            Botonera_Inicializa();
        }
        /// <summary>
        /// Entry point for the version check, shared by Shown, the Ini button, the timer and the
        /// combo. The IsBusy guard matters because BackgroundWorker.RunWorkerAsync throws when a
        /// run is already in progress, and a timer tick during a long install would otherwise hit
        /// it.
        /// </summary>
        private void Botonera_Inicializa()
        {
            if (workerDescarga.IsBusy)
                return;

            // Oculta botones
            Botonera.Boton(EBotones.eBot_Ini).Enabled = false;
            Botonera.Boton(EBotones.eBot_Actualizar).Visible = false;
            Botonera.Boton(EBotones.eBot_ProximaFase).Visible = false;

            // Muestra mensaje y vuelve a comprobar
            prgDescarga.Visible = true;

            // Shows the spinner and starts the version query; RunWorkerCompleted hides the spinner
            // and re-enables Ini.
            workerDescarga.RunWorkerAsync(EOperacion.eProcesoOperacion_VersionSVN);
        }
        /// <summary>
        /// Runs one of the two webhook operations: WH_Descargas when the last state was Error,
        /// WH_Reintento otherwise. It has no IsBusy guard; its button is hidden when a run starts
        /// and reappears only after one completes.
        /// </summary>
        private void Botonera_EjecutarActualizar()
        {
            // Oculta botones
            Botonera.Boton(EBotones.eBot_Ini).Enabled = false;
            Botonera.Boton(EBotones.eBot_Actualizar).Visible = false;
            Botonera.Boton(EBotones.eBot_ProximaFase).Visible = false;

            // Muestra mensaje y vuelve a comprobar
            prgDescarga.Visible = true;

            workerDescarga.RunWorkerAsync(gEsta == Estados.Error ? EOperacion.eProcesoOperacion_Get_WH_Descargas : EOperacion.eProcesoOperacion_Get_WH_Reintento);
        }
        /// <summary>
        /// Starts the install after the process-control service allows the update process; if it
        /// refuses, a blocking message is shown and nothing starts. The whole form is disabled
        /// until RunWorkerCompleted re-enables it.
        /// </summary>
        private void Botonera_Actualizar()
        {
            string cMensaje;

            // Comprobamos que el proceso de actualización está permitido
            if (!(bool)GalmeTix.Current.GetService<IControlProcesos>().Comprueba(Constantes.cProcesoActualizacion, out cMensaje))
            {
                Interaction.MsgBox(CMens.PROCES_ACTUALIZACION_MSG_PROCESO_BLOQUEADO_Get(), VbMsgBoxStyle.vbCritical, EBotones.eBot_ProximaFase, null);
                return;
            }

            // Oculta botones
            Botonera.Boton(EBotones.eBot_Ini).Enabled = false;
            Botonera.Boton(EBotones.eBot_Actualizar).Visible = false;
            Botonera.Boton(EBotones.eBot_ProximaFase).Visible = false;

            Enabled = false;

            workerDescarga.RunWorkerAsync(EOperacion.eProcesoOperacion_GetEjecutable);
        }
        /// <summary>
        /// Starts the download-URL lookup when the worker is idle; clicks while busy are ignored.
        /// </summary>
        private void Botonera_AbrirCarpeta()
        {
            if (!workerDescarga.IsBusy)
            {
                Botonera.Boton(EBotones.eBot_Ini).Enabled = false;
                Botonera.Boton(EBotones.eBot_Actualizar).Visible = false;
                Botonera.Boton(EBotones.eBot_ProximaFase).Visible = false;
                prgDescarga.Visible = true;

                workerDescarga.RunWorkerAsync(EOperacion.eProcesoOperacion_Get_URL_Descargas_Used);
            }
        }
        /// <summary>
        /// The grid is configured only once, while it is not yet Preparada: read-only columns, a
        /// zoomable message column, the download menu item, the source query and the default order.
        /// Every call then sets Refresca. Errors are traced rather than thrown.
        /// </summary>
        private void Muestra_CargaGrid()
        {
            try
            {
                // Sólo somos lectores, sólo podemos refrescar y ver cambios.
                if (!grdActualizaciones.Preparada)
                {
                    grdActualizaciones.Agregar = false;
                    grdActualizaciones.Editar = true;
                    grdActualizaciones.Eliminar = false;
                    grdActualizaciones.AgregaColumna(Constantes.cCampoId, 40, CMens.PROCES_ACTUALIZACION_MSG_Columna_CI_Get(), true, "", false, Constantes.cFmt_Num0, false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(Constantes.cSt_Nombre, 100, Constantes.cSt_Nombre, true, "", false, "", false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(CAC_Mto_MsgVersiones.TABLA_CAMPO_DESCRIPCION, 100, CMens.PROCES_ACTUALIZACION_MSG_Columna_Descripcion_Get(), true, "", false, "", false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(CAC_Mto_MsgVersiones.TABLA_CAMPO_VERSION, 100, CMens.PROCES_ACTUALIZACION_MSG_Columna_Version_Get(), true, "", false, "", false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(CAC_Mto_MsgVersiones.TABLA_CAMPO_VERSION_DECLARADA, 80, CMens.PROCES_ACTUALIZACION_MSG_Columna_ReleaseInterna_Get(), true, "", false, Constantes.cFmt_Date, false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(CAC_Mto_MsgVersiones.TABLA_CAMPO_VERSION_PARCHE, 80, CMens.PROCES_ACTUALIZACION_MSG_Columna_CTH_Compilacion_Get(), true, "", false, Constantes.cFmt_Date, false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(CAC_Mto_MsgVersiones.TABLA_CAMPO_VALIDEZ_VERSION, 80, CMens.PROCES_ACTUALIZACION_MSG_Columna_Validez_Get(), true, "", false, Constantes.cFmt_Date, false, "", false, null, false, null, null);
                    grdActualizaciones.AgregaColumna(CAC_Mto_MsgVersiones.TABLA_CAMPO_MENSAJE_VERSION, 100, CMens.PROCES_ACTUALIZACION_MSG_Columna_Mensaje_Get(), true, "", false, "", false, "", false, null, false, null, null);
                    grdActualizaciones.Campo(CAC_Mto_MsgVersiones.TABLA_CAMPO_MENSAJE_VERSION).Zoom = true;
                    grdActualizaciones.MenuItemAdd(Constantes.cSt_InfoLog, CEventos.EXPLORER_MENU_Get(), ETipo_Menu.eTipo_Menu_Boton, "", false, false, null);
                    grdActualizaciones.From = CSql.CSqlActualizacionVersiones;
                    grdActualizaciones.OrdenMultiple = CAC_SWVersiones.DEFAULT_ORDER_BY;
                }

                grdActualizaciones.Refresca = true;
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, nameof(CMens.PROCES_ACTUALIZACION_MSG_REFRESCANDO_ERROR_TRA_Get), 0, ex.Message, false);
            }
        }
        /// <summary>
        /// Handles the grid's download menu item. It asks for a folder, starting from the last one
        /// chosen; cancelling ends here, and a chosen folder is stored in gRutaDescarga before the
        /// download operation starts.
        /// </summary>
        private void grdActualizaciones_MenuClick(object sender, GridMenuClickEventArgs e)
        {
            try
            {
                if (e.AMenu.Name == CEventos.EXPLORER_MENU_Get())
                {
                    // Seleccionamos la versión que nos interesa
                    if (grdActualizaciones.GetValue(Constantes.cCampoId).IsBlank())
                    {
                        Interaction.MsgBox(CEventos.SELEC_VERSION_DOWNLOADS_Get(), VbMsgBoxStyle.vbInformation, Constantes.cSt_InfoLog, null);
                    }

                    // Solicitamos la ruta para descargar los datos
                    string cRuta = CUtil.OpenBrowseForFolder(this, CEventos.ABRIR_CARPETA_Get(), gRutaDescarga);
                    if (string.IsNullOrEmpty(cRuta))
                        return;

                    // Guardamos la ruta
                    gRutaDescarga = cRuta;

                    workerDescarga.RunWorkerAsync(EOperacion.eProcesoOperacion_Descarga);
                }
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, CEventos.EJECUTANDO_menuClickHandlerE_Get(), 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call from the install monitoring, and
        /// updates the bar and the message of the progress form.
        /// </summary>
        private void workerDescarga_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            gProgreso.pbUpdate.Value = e.ProgressPercentage;
            gProgreso.ppMensaje.Description = gMensajeActualizar;
            gProgreso.Refresh();
        }

        /// <summary>
        /// Switching tabs reloads the history grid so it shows the latest rows.
        /// </summary>
        private void tbACStandAlone_SelectedChanged(object sender, SelectedChangedEventArgs e)
        {
            grdActualizaciones.Refrescar(true);
        }

        private void Muestra_ControlVersiones(IEnumerable<string> aVersionesSVN, string cVersionFinalRef)
        {
            try
            {
                cboVersion.Invoke(new Action(() =>
                {
                    cboVersion.Visible = aVersionesSVN.Count() > 1;
                    cboVersion.SetDescripcionParams(CMens.PROCES_ACTUALIZACION_MSG_ComboVersiones_Get());
                    cboVersion.Inicializa = string.Empty;

                    if (aVersionesSVN.Count() > 1)
                    {
                        var arsSortVer = from s in aVersionesSVN
                                         select new Version(s) into v
                                         orderby v descending
                                         select v.ToString(4);

                        int nIndex = 1;
                        string cValores = string.Empty;

                        foreach (var strKey in arsSortVer)
                        {
                            cValores += CMens.PROCES_ACTUALIZACION_MSG_ComboVersiones00001_Get() + strKey + CMens.PROCES_ACTUALIZACION_MSG_ComboVersiones00003_Get() + nIndex + CMens.PROCES_ACTUALIZACION_MSG_ComboVersiones00004_Get();
                            nIndex++;
                        }

                        // Reordenamos y ajustamos la string de combos
                        cValores = CMens.PROCES_ACTUALIZACION_MSG_ComboVersiones00002_Get() + cValores.Substring(0, cValores.Length - 6) + CMens.PROCES_ACTUALIZACION_MSG_ComboVersiones00005_Get();

                        cboVersion.SetDescripcionParams(cValores);
                        // The server's version becomes the default selection, and its value is
                        // copied into cVersionFinal for the next run; the current run has already
                        // sent the previous value.
                        cboVersion.Inicializa = cVersionFinalRef;

                        cVersionFinal = (string)cboVersion.Value;

                        // Reglas de negocio o seguridad
                        cboVersion.Enabled = 0 == ebw.DameValorCampo(CSql.PRIVA_VER_POWER_CONTROL_DE_VERSION, new Valor[] { 2, 4 });
                    }
                }));
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, nameof(Muestra_ControlVersiones), 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Stores the chosen package code and starts a new check. If the worker is busy the check
        /// is skipped, and the next run picks up the stored value.
        /// </summary>
        private void cboVersion_AfterUpdate(object sender, EventArgs e)
        {
            cVersionFinal = (string)cboVersion.Value;
            Botonera_Inicializa();
        }

        /// <summary>
        /// Saves each menu check as soon as it changes, under the same keys Inicializa reads; other
        /// menu items are ignored.
        /// </summary>
        private void mnuMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                switch (e.ATool.Name)
                {
                    case "mnuMinimalistConfigExecOrdenar":
                        ebw.Sesion.SaveSetting(Global.App.Title, Name, Constantes.cCfgMinimalist, e.ATool.Checked);
                        break;
                    case "mnuContinuaActualizandoConfigExecOrdenar":
                        ebw.Sesion.SaveSetting(Global.App.Title, Name, Constantes.cCfgSeguirTodos, e.ATool.Checked);
                        break;
                    case "mnuDesiredConfigExecOrdenar":
                        ebw.Sesion.SaveSetting(Global.App.Title, Name, Constantes.cCfgDesired, e.ATool.Checked);
                        break;
                }
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, nameof(mnuMain_ToolClick), 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Each tick tries a new version check; Botonera_Inicializa skips it while another
        /// operation is running.
        /// </summary>
        private void Timer1_Timer(object sender, EventArgs e)
        {
            Botonera_Inicializa();
        }

        /// <summary>
        /// Counts the sessions reported by COMPRUEBAN_SESIONES1 for the current session document.
        /// With 0 it proceeds without asking; with 1 or more it asks a singular or plural question
        /// and proceeds only on Yes. Any error is traced and returns false, which cancels the
        /// install.
        /// </summary>
        private bool Comprueba_Sesiones()
        {
            try
            {
                int nSesion = (int)ebw.DameValorCampo(CSql.COMPRUEBAN_SESIONES1, new Valor[] { ebw.Sesion.IdDocSesion });
                if (nSesion == 0)
                    return true;

                return Interaction.MsgBox((nSesion == 1 ? CMens.PROCES_ACTUALIZACION_MSG_PREGUNTA_UNICA_Get() : CMens.PROCES_ACTUALIZACION_MSG_PREGUNTA_VARIAS_Get()), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, CErrores.PREGUNTA_Get(), null) == VbMsgBoxResult.vbYes;
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, nameof(CMens.PROCES_ACTUALIZACION_MSG_Compruebo_Sesiones_Get), 0, ex.Message, false);
                return false;
            }
        }
        /// <summary>
        /// Ensures the client carries the login token. It logs in only while no token is cached or
        /// when bForzar is set, which the monitoring loop does after a 401. With SSO the Windows
        /// login and password go in the AD fields and strPwd is null; otherwise strPwd holds the
        /// current password. Errors are traced, not rethrown.
        /// </summary>
        private void EndPoint_Authorization(HttpClient httpClient, string cURLServidoresAPI, bool bForzar = false)
        {
            try
            {
                // Pedimos el token de acceso al API si aún no lo tenemos o se fuerza
                if (gToken == null || bForzar)
                {
                    var aParamUserMaster = new
                    {
                        strUser = ebw.UsuarioActual,
                        strPwd = ebw.ConexionSSO ? null : ebw.PwdActual,
                        strClientID = CAC_AhoraAD.CLIENT_ID,
                        idConsultasSesion = ebw.Sesion.IdDocSesion,
                        strUserAD = ebw.ConexionSSO ? ebw.LoginActual : null,
                        ActrivaDirectory_Pwd = ebw.ConexionSSO ? ebw.PwdActual : null,
                        bSeguridadWindows = ebw.SeguridadWindows
                    };

                    using (var aResRun_Planificado = httpClient.PostAsJsonAsync(cURLServidoresAPI + CAhoraAPI.APIA_ROUTE + CAhoraAPI.URL_POST_LOGIN, aParamUserMaster))
                    {
                        Task.WaitAll(aResRun_Planificado);

                        try
                        {
                            aResRun_Planificado.Result.EnsureSuccessStatusCode();

                            string responseJson = aResRun_Planificado.Result.Content.ReadAsStringAsync().Result;
                            // The token is kept in gToken, so later runs and retries on new
                            // clients skip the login.
                            gToken = JsonConvert.DeserializeObject<dynamic>(responseJson)[CAhoraAPI.RES_PROP_STRERROR];
                        }
                        catch (HttpRequestException)
                        {
                            // Error del API
                            var responseContent = aResRun_Planificado.Result.Content.ReadAsStringAsync().Result;

                            // The error text is read three levels deep through the
                            // RES_PROP_ERRORES, RES_PROP_DETALLE and RES_PROP_MENSAJE properties,
                            // and thrown to the trace in the outer catch.
                            string cErrorMensaje = JsonConvert.DeserializeObject<dynamic>(responseContent)[CAhoraAPI.RES_PROP_ERRORES][CAhoraAPI.RES_PROP_DETALLE][CAhoraAPI.RES_PROP_MENSAJE];

                            throw new Exception(cErrorMensaje);
                        }
                    }
                }

                // establecer los encabezado de autenticación en cada llamada
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(CHeaderParams.HEADER_AUTHORIZATION_TOKEN_LOGIN, gToken);
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, nameof(CMens.PROCES_ACTUALIZACION_MSG_Recoger_Sesiones_Api_Get), 0, ex.Message, false);
            }
        }
    }
}
