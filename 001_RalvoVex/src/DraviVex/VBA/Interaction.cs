/*
 * Exposes VBA-style helpers as static methods for a WinForms and DevExpress client: message and
 * input dialogs, IIf, CallByName, registry settings, environment lookups, object creation and
 * process launching. Most members pass straight through to Microsoft.VisualBasic.Interaction.
 * MsgBox instead turns VbMsgBoxStyle bits into an XtraMessageBox with buttons, an icon, a default
 * button and an optional details panel, then maps the DialogResult back to VbMsgBoxResult. MsgBox,
 * InputBox and CreateObject resolve services from GalmeTix.Current, so those services must be
 * registered before they are called; the class keeps no state.
 */
using JalsaVel;
using RalvoVex;
using TorvoDex;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace DraviVex.VBA
{
    public class Interaction
    {
        /// <summary>
        /// Procesa las colas de mensajes del sistema operativo.
        /// </summary>
        public static void DoEvents()
        {
            // Pumps pending window messages so the UI can repaint during long work on the UI
            // thread; event handlers may run and re-enter the caller here.
            Application.DoEvents();
        }
        #region MSGBOX definiciones para dialogos
        /// <summary>
        /// compatibilidad con VBA
        /// </summary>
        /// <param name="Prompt"></param>
        /// <param name="Buttons"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static VbMsgBoxResult MsgBox(Valor Prompt
            , VbMsgBoxStyle Buttons = VbMsgBoxStyle.vbOKOnly, Valor title = null, string detalles = null
            )
        {
            // Starts as vbOk, so a DialogResult the final switch does not handle, such as None,
            // still comes back as vbOk.
            var retorno = VbMsgBoxResult.vbOk;

            //creamos la cadena de texto
            string sTexto = (string)Prompt;

            //creamos la cadena para el caption
            string sCaption = null;
            // ReferenceEquals tests for a real null reference without going through any ==
            // operator that Valor defines.
            if (ReferenceEquals(title, null))
            {
                sCaption = Cadena.SWConsola;
            }
            else
            {
                sCaption = (string)title;
            }

            // The tracer is dereferenced at once, so an ITracer must be registered for every
            // MsgBox call, even when SQL tracing is off.
            ITracer oTracer = GalmeTix.Current.GetService<ITracer>();
            //Hacemos la traza del mensaje que queremos mostrar
            if (oTracer.SqlTraceActivo)
            {
                oTracer.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_MsgBox, Fecha = System.DateTime.Now, Duracion = 0, Descrip = (string)Prompt, Detalles = (string)Prompt });
            }

            var oLista = new List<DialogResult>();

            // Button groups are tested by bit containment in a fixed order, and the first group
            // whose bits are all set wins. If the enum follows VBA's numbering (OKCancel 1,
            // AbortRetryIgnore 2, YesNoCancel 3, YesNo 4, RetryCancel 5), then 5 holds the bits of
            // 4 and 1, and 3 holds those of 1 and 2, so testing the wider groups first keeps 5
            // from showing Yes/No.
            if ((Buttons & VbMsgBoxStyle.vbRetryCancel) == VbMsgBoxStyle.vbRetryCancel)
            {
                oLista.Add(DialogResult.Retry);
                oLista.Add(DialogResult.Cancel);
            }
            else if ((Buttons & VbMsgBoxStyle.vbYesNo) == VbMsgBoxStyle.vbYesNo)
            {
                oLista.Add(DialogResult.Yes);
                oLista.Add(DialogResult.No);
            }
            else if ((Buttons & VbMsgBoxStyle.vbYesNoCancel) == VbMsgBoxStyle.vbYesNoCancel)
            {
                oLista.Add(DialogResult.Yes);
                oLista.Add(DialogResult.No);
                oLista.Add(DialogResult.Cancel);
            }
            else if ((Buttons & VbMsgBoxStyle.vbAbortRetryIgnore) == VbMsgBoxStyle.vbAbortRetryIgnore)
            {
                oLista.Add(DialogResult.Abort);
                oLista.Add(DialogResult.Retry);
                oLista.Add(DialogResult.Ignore);
            }
            else if ((Buttons & VbMsgBoxStyle.vbOKCancel) == VbMsgBoxStyle.vbOKCancel)
            {
                oLista.Add(DialogResult.OK);
                oLista.Add(DialogResult.Cancel);
            }
            else
            {
                oLista.Add(DialogResult.OK);
            }

            //cogemos la imagen que toca
            System.Drawing.Bitmap imagen = null;
            // Icons are tested in the order information, exclamation, question, critical, and each
            // later test runs only while no image is chosen. If the enum follows VBA's numbering
            // (critical 16, question 32, exclamation 48), then 48 holds the bits of both others,
            // so testing it first keeps a warning style from getting the question icon.
            if ((Buttons & VbMsgBoxStyle.vbInformation) == VbMsgBoxStyle.vbInformation)
            {
                imagen = (System.Drawing.Bitmap)DevExpress.Images.ImageResourceCache.Default.GetImage("dialogs/information_32x32.png");
            }
            if ((Buttons & VbMsgBoxStyle.vbExclamation) == VbMsgBoxStyle.vbExclamation && imagen == null)
            {
                imagen = (System.Drawing.Bitmap)DevExpress.Images.ImageResourceCache.Default.GetImage("dialogs/warning_32x32.png");
            }
            if ((Buttons & VbMsgBoxStyle.vbQuestion) == VbMsgBoxStyle.vbQuestion && imagen == null)
            {
                imagen = (System.Drawing.Bitmap)DevExpress.Images.ImageResourceCache.Default.GetImage("dialogs/question_32x32.png");
            }
            if ((Buttons & VbMsgBoxStyle.vbCritical) == VbMsgBoxStyle.vbCritical && imagen == null)
            {
                imagen = (System.Drawing.Bitmap)DevExpress.Images.ImageResourceCache.Default.GetImage("dialogs/error_32x32.png");
            }

            //se le pone un por defecto si no tiene
            if (imagen == null)
            {
                imagen = (System.Drawing.Bitmap)DevExpress.Images.ImageResourceCache.Default.GetImage("dialogs/information_32x32.png");
            }


            //si ninguna esta definida la ponemos
            if (oLista.Count == 0)
            {
                oLista.Add(DialogResult.OK);
            }
            var parametros = new XtraMessageBoxArgs();
            parametros.Caption = sCaption;
            parametros.Text = sTexto;
            parametros.Buttons = oLista.ToArray();
            // The args take an Icon, so the DevExpress bitmap is converted through an HICON made
            // by GetHicon.
            parametros.Icon = Icon.FromHandle(imagen.GetHicon());
            // Showing fires after the message form and its buttons are built but before the form
            // is displayed, so controls can be renamed and the details panel added here.
            parametros.Showing += (object sender, DevExpress.XtraEditors.XtraMessageShowingArgs c) =>
            {
                // Fixed names, mirrored into AccessibleName, let code find parts of the dialog by
                // name; the details click handler below relies on this.
                c.Form.Name = Cadena.SWFrmMsgBox;
                c.Form.AccessibleName = c.Form.Name;

                SimpleButton oBtnSi = null;
                //creado como acces name cada boton y recuperamos el boton aceptar
                foreach (Control thisControl in c.Form.Controls)
                {
                    var sb = thisControl as SimpleButton;
                    if (sb != null)
                    {

                        // Each button is named Cadena.SWIDBTN followed by its DialogResult text,
                        // for example the prefix plus Cancel.
                        sb.Name = Cadena.SWIDBTN + sb.DialogResult.ToString();
                        // Keeps the OK button when there is one, and otherwise the first
                        // SimpleButton met; only its size is used, so the details button matches
                        // the dialog's buttons.
                        if (sb.DialogResult == DialogResult.OK || oBtnSi == null)
                        {
                            oBtnSi = sb;
                        }
                        sb.AccessibleName = sb.Name;
                    }
                }

                //si hay una cadena detalle lo metemos
                if (!string.IsNullOrEmpty(detalles))
                {
                    IConexion oConn = GalmeTix.Current.GetService<IConexion>();
                    // One translated format gives the collapsed caption with '+' and the expanded
                    // caption with '-'; the whole panel exists only when detalles has text.
                    string sBtnTextMasDetalles = string.Format(oConn.Traducir(0, Cadena.MSG_ATENCION_Mostrar_Detalles), '+');
                    string sBtnTextMenosDetalles = string.Format(oConn.Traducir(0, Cadena.MSG_ATENCION_Mostrar_Detalles), '-');
                    //creamos boton detalles
                    var oBtn_detalles = new SimpleButton();
                    var oTxtDetalles = new MemoEdit();
                    // This is the ratio of the memo's DPI to the 96 DPI baseline, and it scales
                    // every layout number below. At 144 DPI escala is 1.5, so the 150-pixel
                    // expansion becomes 225 and the button sits at (15, 132).
                    float escala = oTxtDetalles.DeviceDpi / 96f;
                    oBtn_detalles.AccessibleName = Cadena.SWIDBTNDETALLES;
                    oBtn_detalles.Location = new Point(Convert.ToInt32(10 * escala), Convert.ToInt32(88 * escala));
                    oBtn_detalles.Name = Cadena.SWIDBTNDETALLES;
                    oBtn_detalles.Size = new Size(oBtnSi.Size.Width, oBtnSi.Size.Height);
                    oBtn_detalles.Text = sBtnTextMasDetalles;
                    oBtn_detalles.Click += (sender, EventArgs) =>
                    {
                        // Gets the details button again by the name set below; if the two names
                        // differ, the lookup finds nothing and the click fails.
                        SimpleButton sb = (SimpleButton)c.MessageBoxForm.Controls[Cadena.SWIDBTNDETALLES];
                        // Anchoring to the bottom before the resize makes the button follow the
                        // bottom edge as the form grows or shrinks.
                        sb.Anchor = AnchorStyles.Bottom;
                        // Visible still holds the state from before this click. A shown memo
                        // shrinks the form by 150 scaled pixels and the caption returns to '+';
                        // otherwise the form grows and the caption shows '-'. The toggle must stay
                        // after this test.
                        if (oTxtDetalles.Visible)
                        {
                            c.Form.Height -= Convert.ToInt32(150 * escala);
                            sb.Text = sBtnTextMasDetalles;
                        }
                        else
                        {
                            c.Form.Height += Convert.ToInt32(150 * escala);
                            sb.Text = sBtnTextMenosDetalles;
                        }

                        oTxtDetalles.Visible = !oTxtDetalles.Visible;
                    };

                    oTxtDetalles.AccessibleName = Cadena.SWIDTXTDETALLES;
                    // Anchored left and right so the memo widens with the form; it starts hidden
                    // and read-only at (10, 100), with a size of 380 by 130 scaled pixels.
                    oTxtDetalles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    oTxtDetalles.Location = new Point(Convert.ToInt32(10 * escala), Convert.ToInt32(100 * escala));
                    oTxtDetalles.Name = Cadena.SWIDTXTDETALLES;
                    oTxtDetalles.ReadOnly = true;
                    oTxtDetalles.Size = new Size(Convert.ToInt32(380 * escala), Convert.ToInt32(130 * escala));
                    oTxtDetalles.Text = detalles;
                    oTxtDetalles.Visible = false;
                    // Height changes from the toggle cannot take the form below 400 by 150 scaled
                    // pixels.
                    c.Form.MinimumSize = new Size(Convert.ToInt32(400 * escala), Convert.ToInt32(150 * escala));

                    c.Form.Controls.Add(oBtn_detalles);
                    c.Form.Controls.Add(oTxtDetalles);
                }
            };
            // Maps vbDefaultButton2, 3 and 4 to the zero-based DefaultButtonIndex 1, 2 and 3,
            // counted in oLista order; for example, button 3 with Yes/No/Cancel selects Cancel. If
            // the enum follows VBA's numbering (256, 512, 768), then 768 holds both other bits, so
            // button 4 is tested first.
            int defaultbutton = 0;
            if ((Buttons & VbMsgBoxStyle.vbDefaultButton4) == VbMsgBoxStyle.vbDefaultButton4)
            {
                defaultbutton = 3;
            }
            else if ((Buttons & VbMsgBoxStyle.vbDefaultButton3) == VbMsgBoxStyle.vbDefaultButton3)
            {
                defaultbutton = 2;
            }
            else if ((Buttons & VbMsgBoxStyle.vbDefaultButton2) == VbMsgBoxStyle.vbDefaultButton2)
            {
                defaultbutton = 1;
            }
            else if ((Buttons & VbMsgBoxStyle.vbOKOnly) == 0)
            {
                defaultbutton = 0;
            }
            parametros.DefaultButtonIndex = defaultbutton;

            var resultado = XtraMessageBox.Show(parametros);
            // Each dialog result is mapped to its VBA equivalent.
            switch (resultado)
            {
                case DialogResult.OK: retorno = VbMsgBoxResult.vbOk; break;
                case DialogResult.Cancel: retorno = VbMsgBoxResult.vbCancel; break;
                case DialogResult.Yes: retorno = VbMsgBoxResult.vbYes; break;
                case DialogResult.No: retorno = VbMsgBoxResult.vbNo; break;
                case DialogResult.Retry: retorno = VbMsgBoxResult.vbRetry; break;
                case DialogResult.Abort: retorno = VbMsgBoxResult.vbAbort; break;
                case DialogResult.Ignore: retorno = VbMsgBoxResult.vbIgnore; break;
            }
            return retorno;

        }
        #endregion // MSGBOX Elementos de interface

        #region INPUTBOX definiciones para dialogos
        /// <summary>
        /// Muestra un cuadro de diálogo para introducir un valor.
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="title"></param>
        /// <param name="defaultResponse"></param>
        /// <returns></returns>
        public static string InputBox(string prompt, string title = null, Valor defaultResponse = null)
        {
            bool bisFormOpen;
            // The form comes from IConexion.AhoraProceso under the class name
            // Cadena.ClassNameIfrmDlgInputBox; a returned object that is not IfrmDlg_InputBox
            // makes this cast throw.
            var frm = (IfrmDlg_InputBox)GalmeTix.Current.GetService<IConexion>().AhoraProceso(Cadena.ClassNameIfrmDlgInputBox, out bisFormOpen);
            if (title == null)
            {
                title = Cadena.SWConsola;
            }
            // Starts as Cadena.CancelarInputBox, so the caller gets that marker string whenever
            // the dialog supplies no value.
            Valor defaulttextboxresponsefalse = Cadena.CancelarInputBox;
            // defaultResponse is passed by ref so the dialog can replace it; its value is used
            // only when CargaDevuelve returns true and leaves it non-null.
            if (frm.CargaDevuelve(ref defaultResponse, prompt, title, eTiposDlgInputBox.eVariant, 123, 333))
            {
                if (defaultResponse is not null)
                {
                    defaulttextboxresponsefalse = defaultResponse;
                }
            }
            return defaulttextboxresponsefalse.ToString();

        }
        #endregion //INPUTBOX Elementos de interface

        #region IIF definiciones

        /// <summary>
        /// cambia el valor de la comparativa dependiendo si trae true o false
        /// </summary>
        /// <param name="Expresion"></param>
        /// <param name="TruePart"></param>
        /// <param name="FalsePart"></param>
        /// <returns></returns>
        public static object IIf(bool Expresion, object TruePart, object FalsePart)
        {
            // The caller evaluates both parts before the call, unlike with the C# ?: operator, so
            // side effects and exceptions in either argument always happen.
            if (!Expresion)
            {
                return FalsePart;
            }
            else
            {
                return TruePart;
            }
        }
        #endregion //IIF Elementos de interface

        #region  CallByName definiciones
        /// <summary>
        /// llamada a procedimiento por nombre
        /// </summary>
        /// <param name="objectRef"></param>
        /// <param name="procName"></param>
        /// <param name="callType"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static object CallByName(object objectRef, string procName, VbCallType callType, params object[] args)
        {
            // Reading Text from an object whose runtime type name is exactly Cadena.SWFrm bypasses
            // late binding and goes through IAhoraTab. On this path callType and args are ignored,
            // and the object must implement IAhoraTab or the cast throws.
            if (procName == Cadena.SWText
                && ReferenceEquals(objectRef, null) == false
                && objectRef.GetType().Name == Cadena.SWFrm)
            {
                //esta es la única forma de la que disponemos
                return ((IAhoraTab)objectRef).Text;
            }

            // VbCallType is cast straight to CallType, so both enums must keep the same numeric
            // values.
            return Microsoft.VisualBasic.Interaction.CallByName(objectRef, procName, (Microsoft.VisualBasic.CallType)callType, args);

        }
        #endregion //CallByName Elementos de interface

        #region Settings
        /// <summary>
        /// mecanica para recuperar un setting del aplicativo, igual que en VB6
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Valor GetSetting(string appName, string Section, string Key, string defaultValue = "")
        {
            // Reads the current user's VB and VBA program settings in the registry and returns
            // defaultValue when the key is absent.
            return new Valor(Microsoft.VisualBasic.Interaction.GetSetting(appName, Section, Key, defaultValue));
        }

        public static void SaveSetting(string appName, string Section, string Key, string Setting)
        {
            Microsoft.VisualBasic.Interaction.SaveSetting(appName, Section, Key, Setting);
        }
        #endregion //Settings Elementos de interface

        /// <summary>
        ///  Returns a string that represents the value of an environment   variable.
        /// </summary>
        /// <param name="Expression"></param>
        /// <returns></returns>
        public static string Environ(string Expression)
        {
            return Microsoft.VisualBasic.Interaction.Environ(Expression);
        }

        /// <summary>
        /// /técnica para devolver clases de comunicaciones n objetos
        /// </summary>
        /// <param name="clase"></param>
        /// <returns></returns>
        public static object CreateObject(string clase)
        {
            IConexion Conn = GalmeTix.Current.GetService<IConexion>();
            // The name is lowercased before matching, so a case label can match only if its Cadena
            // constant is itself lowercase; callers may pass any casing.
            var pClassName = clase.ToLower();
            switch (pClassName)
            {
                // The first eight names are served by IConexion.DameClase with the VB_SQLDMO group
                // and a class name constant.
                case Cadena.CreateObject_SQLDMO: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoSQLDMONameApplication);
                case Cadena.CreateObject_SQLDMO_2: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoSQLDMONameSQLServer);
                case Cadena.CreateObject_SQLDMO_3: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoSQLDMONameDatabase);
                case Cadena.CreateObject_SQLDMO_sql: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoSQLDMONameSQLDirect);
                case Cadena.CreateObject_SQLDMO_2_sql: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoSQLDMONameView);
                case Cadena.CreateObject_SQLDMO_3_sql: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoSQLDMONameField);
                case Cadena.CreateObject_WshShell: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoWshShell);
                case Cadena.CreateObject_Friends: return Conn.DameClase(Cadena.VB_SQLDMO, Cadena.ClassoevMenuMenu);
                case Cadena.CreateObject_cntScriptControl:
                    return GalmeTix.Current.GetScopedService<ICntScriptControl>();
                // Passing true makes GetTypeFromProgID throw when the ProgID is not registered,
                // instead of returning null for CreateInstance to fail on.
                case Cadena.CreateObject_SCRCTRL: return Activator.CreateInstance(Type.GetTypeFromProgID(Cadena.SCRIPTCONTROL,true));
                case Cadena.CreateObject_sqldmo_2:
                        return Activator.CreateInstance(Type.GetTypeFromProgID("sqldmo.SQLServer", true));
                
                case Cadena.CreateObject_WScript_shell: return Activator.CreateInstance(Type.GetTypeFromProgID(Cadena.WScript_shell, true));
                case Cadena.CreateObject_Shell: return GalmeTix.Current.GetService<IShellApplication>();
            }
            // Unlisted names throw NotSupportedException, so callers never get null back.
            throw new NotSupportedException();
        }
        /// <summary>
        /// no soportado: lanza siempre una excepción
        /// </summary>
        /// <param name="path"></param>
        /// <param name="clase"></param>
        /// <returns></returns>
        public static object GetObject(string path, string clase)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// metodo para ejecutar un proceso
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static int Shell(string pathName, VbAppWinStyle style, bool wait = false, int timeout = -1)
        {
            // VbAppWinStyle goes through Int16 into AppWinStyle, so both enums must share numeric
            // values. With wait false the process id returns at once. With wait true the call
            // blocks for up to timeout milliseconds (-1 means no limit) and returns 0 if the
            // program ended in time.
            return Microsoft.VisualBasic.Interaction.Shell(pathName
                , (Microsoft.VisualBasic.AppWinStyle)(Int16)style, wait, timeout);
        }


    }
}
