/*
 * Runs the login dialog: it takes a user, a password and one of the connections stored in
 * SettingsErp, then authenticates through IConexion by password, general SSO or the connection's
 * FenneNor login. If the session is multi-company or multi-branch and the employee has more than
 * one company, a second step shows the company and branch lookups, and SeleccionaEmpresa connects
 * to the chosen pair. Otherwise the form hides and ConectaEmpresaPorDefecto connects using the
 * first row of a query. On success, the last user, connection, company, branch and skin are
 * written to SettingsErp and saved, then the form closes with DialogResult.OK. The edit-value
 * handlers keep idEmpresa, idDelegacionEmpleado, conexionSeleccionada and conexionCambiada up to
 * date for those steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using DraviVex;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.Configuration;

namespace TorvoDex;

/// <summary>
/// Formulario de login de la aplicación.
/// </summary>
public class FrmLogin : XtraForm, IFrmLogin
{
    #region Variables generales

    /// <summary>
    /// Configuración general de la aplicación.
    /// </summary>
    private IConfiguration configuracionApp;

    /// <summary>
    /// Conexión a la base de datos.
    /// </summary>
    private IConexion conexionBd;

    /// <summary>
    /// Sesión de usuario en curso.
    /// </summary>
    private ISesion sesion;

    /// <summary>
    /// Gestión de la configuración del ERP (ubicada en app.exe.Config)
    /// </summary>
    private SettingsErp settingsErp;

    /// <summary>
    /// Result of a DameValorCampo lookup on employee, company and branch. It is reset to 0 whenever
    /// the company changes, and SeleccionaEmpresa looks it up again if it is still 0 before calling
    /// ConectaEmpresa.
    /// </summary>
    private int idDelegacionEmpleado;

    /// <summary>
    /// Identificador de la empresa seleccionada por el usuario.
    /// </summary>
    private int idEmpresa;

    /// <summary>
    /// Identificador de la TNS seleccionada por el usuario.
    /// </summary>
    private int idTns;

    /// <summary>
    /// Set on every connection change. btnEntrar_Click consumes it on the multi-company path: it
    /// reloads the branches through lkpEmpresa_EditValueChanged and then clears the flag.
    /// </summary>
    private bool conexionCambiada;

    /// <summary>
    /// Colección de ficheros del skin actual (necesario para mostrar iconos)
    /// </summary>
    private SvgPalette paletaSvg;

    /// <summary>
    /// Almacenar el diccionario de recursos para usarlo en la interfaz dinámica
    /// </summary>
    private ComponentResourceManager recursos;

    /// <summary>
    /// Conexión seleccionada por el usuario
    /// </summary>
    private ConexionSettings conexionSeleccionada;
    #endregion

    #region Propiedades

    /// <summary>
    /// Conexión seleccionada por el usuario
    /// </summary>
    public ConexionSettings ConexionSeleccionada => conexionSeleccionada;
    /// <summary>
    /// Devuelve el objeto de configuración
    /// </summary>
    public SettingsErp Settings => settingsErp;

    #endregion


    /// <summary>
    /// Key is the company id read as short, value is the display text. CargaEmpresas rebuilds it,
    /// and it is the data source of lkpEmpresa.
    /// </summary>
    private Dictionary<short, string> empresas = new Dictionary<short, string>();

    /// <summary>
    /// Key is the branch id, value is the display text. CargaDelegaciones rebuilds it for each
    /// company, and it is the data source of lkpDelegacion.
    /// </summary>
    private Dictionary<int, string> delegaciones = new Dictionary<int, string>();

    /// <summary>
    /// Background for empty or locked editors; filled editors turn White. It starts as GrayText,
    /// and the constructor replaces it with a skin palette colour when the palette provides one.
    /// </summary>
    private System.Drawing.Color colorVacio = SystemColors.GrayText;

    /// <summary>
    /// Ids 0 and 1 sit at positions 0 and 1. ActualizaTextos indexes this list by the combo value,
    /// which is the Id, so each Id must equal its position. CargaIdiomas matches each entry of
    /// IdiomasDisponibles against Id.ToString(), and First throws when an entry has no match.
    /// </summary>
    private List<CulturaHelper> culturas = new List<CulturaHelper> {
        new CulturaHelper(0, aou.atu.od(), aou.atu.oE()), new CulturaHelper(1, aou.atu.oe(), aou.atu.oF())
    };

    /// <summary>
    /// InitializeComponent must run first, because ActualizaTextos and the palette code below use
    /// the controls it creates. sesion is read from the connection here and is used later by
    /// TieneVariasEmpresas.
    /// </summary>
    public FrmLogin(Microsoft.Extensions.Configuration.IConfiguration appConfig, IConexion conexion)
    {
      InitializeComponent();
      recursos = new(typeof(FrmLogin));
      configuracionApp = appConfig;
      conexionBd = conexion;
      sesion = conexionBd.Sesion;



      // cmbIdioma has no value yet, so the texts use the current culture.
      ActualizaTextos();


      // The colour is applied only when both the palette and the named colour exist; otherwise the
      // editors keep the GrayText default.
      paletaSvg = (DevExpress.Skins.CommonSkins.GetSkin(UserLookAndFeel.Default)).SvgPalettes[aou.atu.ET()];
      if (paletaSvg != null)
      {
        SvgColor svgColor = paletaSvg.GetSvgColor(aou.atu.of(), aou.atu.c());
        if (svgColor != null)
        {
          colorVacio = svgColor.Value;
          txtPassword.BackColor = colorVacio;
          txtUsuario.BackColor = colorVacio;
          lkpDelegacion.BackColor = colorVacio;
        }
      }
      // A null connection list is replaced so that the Count and Where calls on it in the methods
      // below work on an empty list.
      settingsErp = GalmeTix.Current.GetService<SettingsErp>();
      if (settingsErp.Conexiones == null)
      {
        settingsErp.Conexiones = new List<ConexionSettings>();
      }
      // With no stored connections, the false argument opens the connections dialog before the
      // lookup is filled.
      CargaConexiones(false);
    }

    /// <summary>
    /// Actualiza los textos de los controles del formulario de login dependiendo del idioma especificado
    /// o de idioma de la aplicación por defecto
    /// </summary>
    private void ActualizaTextos()
    {
      // Example: when the combo value is 1, culturas[1].Culture is the culture used for every text
      // below; when the combo is empty, CurrentCulture is used.
      var culture = System.Globalization.CultureInfo.CurrentCulture;
      if (cmbIdioma.EditValue != null)
      {
        var idioma = (int)cmbIdioma.EditValue;
        culture = new System.Globalization.CultureInfo(culturas[idioma].Culture);
      }       
       
      // Each text is looked up in the form's resource manager for the chosen culture. btnSalir and
      // btnCancelar read the same resource key.
      lkpConexion.Properties.NullValuePrompt = recursos.GetString(aou.atu.oG(), culture);
      btnSalir.Text = recursos.GetString(aou.atu.og(), culture);
      txtPassword.Properties.NullValuePrompt = recursos.GetString(aou.atu.oH(), culture);
      txtUsuario.Properties.NullValuePrompt = recursos.GetString(aou.atu.oh(), culture);
      lkpEmpresa.Properties.NullValuePrompt = recursos.GetString(aou.atu.oI(), culture);
      lkpDelegacion.Properties.NullValuePrompt = recursos.GetString(aou.atu.oi(), culture);
      btnEntrar.Text = recursos.GetString(aou.atu.oJ(), culture);
      btnCancelar.Text = recursos.GetString(aou.atu.og(), culture);
      lblTitulo.Text = recursos.GetString(aou.atu.oj(), culture);
    }

    /// <summary>
    /// Convert.ToInt32 turns a null value into 0. The cache refresh uses the same argument that
    /// CargaDelegaciones passes to CacheAplicacion, so the branch list is rebuilt from fresh data.
    /// </summary>
    private void lkpEmpresa_EditValueChanged(object sender, EventArgs e)
    {
      idEmpresa = Convert.ToInt32(lkpEmpresa.EditValue);
      idDelegacionEmpleado = 0;
      conexionBd.RefrescaCacheAplicacion(aou.atu.oK());
      CargaDelegaciones(conexionBd.IdEmpleado, idEmpresa);
    }

    /// <summary>
    /// The lookup arguments go in the order employee, company, branch, and the result is cast
    /// straight to int. Clearing the branch only recolours the editor; idDelegacionEmpleado keeps
    /// its previous value.
    /// </summary>
    private void lkpDelegacion_EditValueChanged(object sender, EventArgs e)
    {
      if (lkpDelegacion.EditValue != null && lkpDelegacion.EditValue.ToString().Length > 0)
      {
        int dependencia = Convert.ToInt32(lkpDelegacion.EditValue);
        idDelegacionEmpleado = (int)conexionBd.DameValorCampo(aou.atu.ok(),
            new Valor[] {
            (Valor)conexionBd.IdEmpleado,
            (Valor)idEmpresa,
            (Valor)dependencia
            });
        lkpDelegacion.BackColor = Color.White;
        return;
      }
      lkpDelegacion.BackColor = colorVacio;
    }

    /// <summary>
    /// When the second step is showing, the form first goes back to the first step. The selected
    /// settings are stored even when no match is found (null); CargaIdiomas and ActualizaBotonSSO
    /// then hide the language combo and the SSO button. Any exception is rethrown as a plain
    /// Exception whose message holds a prefix plus ex.ToString(), with no inner exception set.
    /// </summary>
    private void lkpConexion_EditValueChanged(object sender, EventArgs e)
    {
      try
      {
        conexionCambiada = true;
        if (lkpDelegacion.Visible)
        {
          btnCancelar_Click(this, e);
        }
        if (lkpConexion.EditValue == null)
        {
          lkpConexion.BackColor = colorVacio;
        }
        else
        {
          lkpConexion.BackColor = Color.White;
          ConexionSettings conexionSettings = settingsErp.Conexiones.Where(i => i.NombreConexion == lkpConexion.EditValue.ToString()).FirstOrDefault();
          if (conexionSettings != null)
          {
            // With Windows security, the user is fixed to the current Windows identity and cannot
            // be edited. Otherwise the last saved user is used, or the OS user name when none is
            // saved.
            if (conexionSettings.SeguridadWindows)
            {
              txtUsuario.Text = WindowsIdentity.GetCurrent().Name;
              txtUsuario.Enabled = false;
              txtUsuario.BackColor = colorVacio;
            }
            else
            {
              txtUsuario.Text = string.IsNullOrEmpty(settingsErp.UltimoUsuario) == true ? Environment.UserName : settingsErp.UltimoUsuario;
              txtUsuario.Enabled = true;
              txtUsuario.BackColor = Color.White;
            }
          }
          conexionSeleccionada = conexionSettings;
          CargaIdiomas();
          ActualizaBotonSSO();
        }
      }
      catch (Exception ex)
      {
        throw new Exception(aou.atu.oL() + ex.ToString());
      }
    }

    private void txtPassword_EditValueChanged(object sender, EventArgs e)
    {
      // A null value or a value equal to aou.atu.c() gets colorVacio; anything else gets White.
      if (txtPassword.EditValue == null || txtPassword.EditValue.ToString() == aou.atu.c())
      {
        txtPassword.BackColor = colorVacio;
        return;
      }
      txtPassword.BackColor = Color.White;
    }

    private void txtUsuario_EditValueChanged(object sender, EventArgs e)
    {
      // Same colouring rule as the password box.
      if (txtUsuario.EditValue == null || txtUsuario.EditValue.ToString() == aou.atu.c())
      {
        txtUsuario.BackColor = colorVacio;
        return;
      }
      txtUsuario.BackColor = Color.White;
    }

    /// <summary>
    /// The parameter stops recursion: btnConexiones_Click calls back here with true, so the dialog
    /// does not open again when the list is still empty. The names are ordered with the default
    /// string comparer. Setting EditValue can raise lkpConexion_EditValueChanged, which fills in
    /// the user and the languages.
    /// </summary>
    private void CargaConexiones(bool sinAbrirConexiones = false)
    {
      if (settingsErp.Conexiones.Count() == 0 && !sinAbrirConexiones)
      {
        btnConexiones_Click(null, null);
      }
      var nombres = settingsErp.Conexiones.Select(i => i.NombreConexion).OrderBy(n => n);
      lkpConexion.Properties.DataSource = nombres;
      if (!string.IsNullOrEmpty(settingsErp.UltimaConexion))
      {
        lkpConexion.EditValue = settingsErp.UltimaConexion;
      }
    }

    /// <summary>
    /// Rows of the cached table are filtered by a RowFilter built around the employee id (for
    /// employee 7: oM() + "7" + O()) and sorted on the same column that supplies the display text.
    /// The id column must hold short values for the cast to work, and a repeated id makes
    /// Dictionary.Add throw. The saved company is selected even when it is not in the list; only
    /// when none is saved is the first key chosen.
    /// </summary>
    private void CargaEmpresas(int idEmpleado)
    {
      empresas = new Dictionary<short, string>();
      DataTable dataTable = conexionBd.CacheAplicacion(aou.atu.ol());
      short? ultimaEmpresa = settingsErp.UltimaEmpresa;
      foreach (DataRowView item in new DataView(dataTable, $"{aou.atu.oM()}{idEmpleado}{aou.atu.O()}", aou.atu.FM(), DataViewRowState.CurrentRows))
      {
        empresas.Add((short)item[aou.atu.om()], item[aou.atu.FM()].ToString());
      }
      lkpEmpresa.Properties.DataSource = empresas;
      if (ultimaEmpresa.HasValue)
      {
        lkpEmpresa.EditValue = ultimaEmpresa;
      }
      else if (empresas.Keys.Count > 0)
      {
        lkpEmpresa.EditValue = empresas.Keys.First();
      }
    }

    /// <summary>
    /// Same pattern as CargaEmpresas, with a filter built from both the company and the employee
    /// ids.
    /// </summary>
    private void CargaDelegaciones(int idEmpleado, int idEmpresaSeleccionada)
    {
      try
      {
        delegaciones = new Dictionary<int, string>();
        DataTable dataTable = conexionBd.CacheAplicacion(aou.atu.oK());
        int? ultimaDelegacion = settingsErp.UltimaDelegacion;
        foreach (DataRowView item in new DataView(dataTable, $"{aou.atu.oN()}{idEmpresaSeleccionada}{aou.atu.on()}{idEmpleado}{aou.atu.O()}", aou.atu.FM(), DataViewRowState.CurrentRows))
        {
          delegaciones.Add((int)item[aou.atu.oO()], item[aou.atu.FM()].ToString());
        }
        lkpDelegacion.Properties.DataSource = delegaciones;
        if (ultimaDelegacion.HasValue)
        {
          lkpDelegacion.EditValue = ultimaDelegacion;
          // If the remembered id is not among the loaded branches, the text stays empty and the
          // first loaded branch is selected instead.
          if (lkpDelegacion.Text == aou.atu.c() && delegaciones.Count > 0)
          {
            lkpDelegacion.EditValue = delegaciones.Keys.First();
          }
        }
        else if (delegaciones.Keys.Count > 0)
        {
          lkpDelegacion.EditValue = delegaciones.Keys.First();
        }
      }
      catch (Exception exception)
      {
        // Errors are traced instead of thrown. If the failure happens before the data source is
        // assigned, lkpDelegacion keeps its previous list.
        conexionBd.Tr.Trace(TracerOrigen.TError, aou.atu.oo(), aou.atu.oP(), 0, exception.Message, false);
      }
    }

    /// <summary>
    /// Enter is swallowed and focus moves to the next control in tab order, wrapping around and
    /// including nested controls.
    /// </summary>
    private void Control_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        e.SuppressKeyPress = true;
        SelectNextControl((Control)sender, true, true, true, true);
      }
    }

    /// <summary>
    /// This only acts while the second step is showing. ActualizaBotonSSO runs after lkpEmpresa is
    /// hidden because that button's visibility depends on it.
    /// </summary>
    private void btnCancelar_Click(object sender, EventArgs e)
    {
      if (btnCancelar.Visible)
      {
        btnEntrar.Visible = true;
        btnAceptar.Visible = false;
        btnCancelar.Visible = false;
        lkpEmpresa.Visible = false;
        lkpDelegacion.Visible = false;
        ActualizaBotonSSO();
      }
    }

    /// <summary>
    /// Only multi-delegation or multi-company sessions run the query. The employee counts as having
    /// several companies when the integer it returns is above 1.
    /// </summary>
    private bool TieneVariasEmpresas()
    {
      if (sesion.MultiDelegacion || sesion.MultiEmpresa)
      {
        return (int)conexionBd.DameValorCampo(aou.atu.op(), new Valor[] { (Valor)conexionBd.IdEmpleado }) > 1;
      }
      return false;
    }

    /// <summary>
    /// The Windows identity name is never stored as the last user, so Windows logins keep the
    /// previously typed user. Nothing is saved to disk here; the callers call GuardaConfiguracion
    /// afterwards.
    /// </summary>
    private void GuardaUltimoUsuario(ConexionSettings conexion)
    {
      if (txtUsuario.Text != WindowsIdentity.GetCurrent().Name)
      {
        settingsErp.UltimoUsuario = txtUsuario.Text;
      }

    }

    /// <summary>
    /// A null branch value is stored as 0 by Convert.ToInt32.
    /// </summary>
    private void GuardaUltimaEmpresa(ConexionSettings conexion)
    {
      settingsErp.UltimaEmpresa = (short)idEmpresa;
      settingsErp.UltimaDelegacion = Convert.ToInt32(lkpDelegacion.EditValue);
    }

    /// <summary>
    /// The chosen id is kept on the connection settings, or null when the combo is cleared, so
    /// CargaIdiomas can restore it the next time this connection is shown.
    /// </summary>
    private void cmbIdioma_EditValueChanged(object sender, EventArgs e)
    {
      conexionSeleccionada.IdIdioma = null;
      if (cmbIdioma.EditValue != null)
      {
        conexionSeleccionada.IdIdioma = (int)cmbIdioma.EditValue;
      }
      ActualizaTextos();
    }

    /// <summary>
    /// The button shows only for a connection with FenneNor enabled, and only in the first step. It
    /// is placed below btnEntrar with the same gap that separates lkpConexion from btnEntrar. With
    /// the designer values the gap is 425-360-50=15, so Top becomes 425+50+15=490.
    /// </summary>
    private void ActualizaBotonSSO()
    {
      btnSSOConexion.Visible = conexionSeleccionada != null && conexionSeleccionada.FenneNor != null
        && conexionSeleccionada.FenneNor.Enabled && lkpEmpresa.Visible == false;
      if (btnSSOConexion.Visible)
      {
        var dif = (btnEntrar.Top - lkpConexion.Top - lkpConexion.Height);
        btnSSOConexion.Top = btnEntrar.Top + btnEntrar.Height + dif;
      }
    }

    /// <summary>
    /// The combo stays hidden unless IdiomasDisponibles lists at least two comma-separated ids.
    /// Entries are not trimmed, so "0, 1" yields " 1", which matches no Id and makes First throw. A
    /// stored IdIdioma is restored; otherwise the combo takes focus so the user picks a language.
    /// </summary>
    private void CargaIdiomas()
    {
      cmbIdioma.Visible = false;
      if (conexionSeleccionada == null)
      {
        return;
      }
      if (string.IsNullOrEmpty(conexionSeleccionada.IdiomasDisponibles))
      {
        return;
      }
      var ids = conexionSeleccionada.IdiomasDisponibles.Split(',');
      if (ids.Length == 1)
      {
        return;
      }
      cmbIdioma.Properties.Items.Clear();
      for (var i = 0; i < ids.Length; i++)
      {
        var id = ids[i];
        var culturaHelper = culturas.First(c => c.Id.ToString() == id);
        cmbIdioma.Properties.Items.Add(new ImageComboBoxItem(culturaHelper.Descrip, culturaHelper.Id, culturaHelper.Id));
      }
      cmbIdioma.Visible = true;
      if (conexionSeleccionada.IdIdioma.HasValue)
      {
        cmbIdioma.EditValue = conexionSeleccionada.IdIdioma;
      }
      else
      {
        cmbIdioma.Select();
      }
    }

    /// <summary>
    /// There are two phases, chosen by lkpEmpresa.Visible. In the first call, the company cache is
    /// refreshed, the companies are loaded and the second step is shown. In the next call, if a
    /// branch is chosen, its TNS is looked up and ConectaEmpresa runs. The settings are saved and
    /// the form closes only when ConectaEmpresa returns true; otherwise the form stays open.
    /// </summary>
    private void SeleccionaEmpresa()
    {
      if (lkpEmpresa.Visible)
      {
        if (lkpDelegacion.EditValue != null)
        {
          var delegacion = Convert.ToInt32(lkpDelegacion.EditValue);
          var tns = (int)this.conexionBd.DameValorCampo(aou.atu.oQ(),
              new Valor[] { (Valor)delegacion }
          );
          // The language is 0 when the combo is hidden or has no value.
          var idioma = cmbIdioma.Visible && cmbIdioma.EditValue != null ? (int)cmbIdioma.EditValue: 0;
          if (this.idDelegacionEmpleado == 0)
          {
            this.idDelegacionEmpleado = (int)this.conexionBd.DameValorCampo(aou.atu.ok(),
                new Valor[] {
                (Valor)this.conexionBd.IdEmpleado,
                (Valor)this.idEmpresa,
                (Valor)delegacion
                });
          }
          if (conexionBd.ConectaEmpresa(conexionBd.IdEmpleado, idDelegacionEmpleado, delegacion, idEmpresa, tns, idioma))
          {
            var conexionSettings = settingsErp.Conexiones.Where(i => i.NombreConexion == lkpConexion.EditValue.ToString()).FirstOrDefault();
            GuardaUltimoUsuario(conexionSettings);
            GuardaUltimaEmpresa(conexionSettings);
            // The connection is found again by name, so lkpConexion must still hold a value at
            // this point.
            settingsErp.UltimaConexion = conexionSettings.NombreConexion;
            if (!string.IsNullOrEmpty(conexionSettings.Skin))
            {
              UserLookAndFeel.Default.SetSkinStyle(conexionSettings.Skin);
            }


            settingsErp.GuardaConfiguracion();
            DialogResult = DialogResult.OK;
            Close();

          }
        }
      }
      else
      {
        conexionBd.RefrescaCacheAplicacion(aou.atu.ol());
        CargaEmpresas(conexionBd.IdEmpleado);
        btnEntrar.Visible = false;
        btnAceptar.Visible = true;
        btnCancelar.Visible = true;
        lkpEmpresa.Visible = true;
        lkpDelegacion.Visible = true;
        ActualizaBotonSSO();
        btnAceptar.Select();
      }
    }

    /// <summary>
    /// The query includes the company when the second step is visible and uses only the employee
    /// otherwise. The fields of the first row feed ConectaEmpresa in the same argument order
    /// SeleccionaEmpresa uses: branch-employee, branch, company, TNS. Callers hide the form before
    /// this runs, so it is shown again when there is no row or the connection fails, which lets the
    /// user retry.
    /// </summary>
    private void ConectaEmpresaPorDefecto()
    {
      string query = aou.atu.c();
      IRecordSet recordSet;
      if (lkpEmpresa.Visible)
      {
        query = aou.atu.oq();
        recordSet = conexionBd.OpenResultSet(query, new Valor[] { (Valor)conexionBd.IdEmpleado, (Valor)idEmpresa });
      }
      else
      {
        query = aou.atu.oR();
        recordSet = conexionBd.OpenResultSet(query, new Valor[] { (Valor)conexionBd.IdEmpleado });
      }
      if (!recordSet.EOF)
      {
        int num = (int)recordSet.Campos[aou.atu.om()].Value;
        int num2 = (int)recordSet.Campos[aou.atu.@or()].Value;
        int num3 = (int)recordSet.Campos[aou.atu.oO()].Value;
        int num4 = (int)recordSet.Campos[aou.atu.oS()].Value;
        var lang = cmbIdioma.EditValue != null ? (int)cmbIdioma.EditValue : 0;
        if (conexionBd.ConectaEmpresa(conexionBd.IdEmpleado, num2, num3, num, num4, lang))
        {
          DialogResult = DialogResult.OK;
          Close();
        }
        else
        {
          this.Show();
        }
      }
      else
      {
        this.Show();
      }
    }


    /// <summary>
    /// The connection is found with object Equals against the lookup value. If none matches, the
    /// exception is thrown from an async void handler. After SSO succeeds, the code follows the
    /// same two branches as btnEntrar_Click, without its user and language checks.
    /// </summary>
    private async void btnSSOGeneral_Click(object sender, EventArgs e)
    {
      var conSel = settingsErp.Conexiones.Where(i => i.NombreConexion.Equals(lkpConexion.EditValue)).FirstOrDefault();
      if (conSel == null)
        throw new Exception(recursos.GetString(aou.atu.Vj()));
      if (await conexionBd.ConectaSSO(null, txtUsuario.Text, conSel.Servidor, conSel.BaseDeDatos, settingsErp.SSO, 0))
      {
        if (TieneVariasEmpresas())
        {
          SeleccionaEmpresa();
        }
        else
        {
          Cursor.Current = Cursors.WaitCursor;
          GuardaUltimoUsuario(conSel);
          settingsErp.UltimaConexion = conSel.NombreConexion;
          if (!string.IsNullOrEmpty(conSel.Skin))
          {
            UserLookAndFeel.Default.SetSkinStyle(conSel.Skin);
          }
          settingsErp.GuardaConfiguracion();
          Hide();
          ConectaEmpresaPorDefecto();
        }
      }
    }

    /// <summary>
    /// The form is disabled while the FenneNor call is awaited, and finally re-enables it. Errors
    /// are shown in a message box and leave conectado false. After success, the button is hidden
    /// before going to the company step or the default connection.
    /// </summary>
    private async void btnSSOConexion_Click(object sender, EventArgs e)
    {
      var conSel = settingsErp.Conexiones.Where(i => i.NombreConexion.Equals(lkpConexion.EditValue)).FirstOrDefault();
      if (conSel == null)
        throw new Exception(recursos.GetString(aou.atu.Vj()));
      bool conectado = false;
      try
      {
        this.Enabled = false;
        conectado = await conexionBd.ConectaFenneNor(null, conSel, 0);
      }
      catch (Exception ex)
      {
        DraviVex.VBA.Interaction.MsgBox(aou.atu.VK() + ex.Message, DraviVex.VbMsgBoxStyle.vbCritical,
         aou.atu.Vk(), null);
      }
      finally
      {
        this.Enabled = true;
      }
      if (conectado)
      {
        this.btnSSOConexion.Visible = false;
        if (TieneVariasEmpresas())
        {
          SeleccionaEmpresa();
        }
        else
        {
          this.GuardaUltimoUsuario(conSel);
          this.settingsErp.UltimaConexion = conSel.NombreConexion;
          if (!string.IsNullOrEmpty(conSel.Skin))
          {
            UserLookAndFeel.Default.SetSkinStyle(conSel.Skin);
          }
          settingsErp.GuardaConfiguracion();
          this.Hide();
          this.ConectaEmpresaPorDefecto();
        }
      }
    }

    /// <summary>
    /// btnAceptar also enters here, so the second step runs the whole sequence again, including
    /// Conecta. The password login and the user query run only when the connection is not already
    /// an SSO one. The user query must return exactly one row: more than one row, or none, shows a
    /// message and stops. With one row, idTns is stored.
    /// </summary>
    private void btnEntrar_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      if (txtUsuario.Text.Length == 0 || lkpConexion.EditValue == null)
      {
        return;
      }
      // This local shadows the property name. The language code further down writes to the field
      // conexionSeleccionada, not to this local.
      var ConexionSeleccionada = settingsErp.Conexiones.Where(i => i.NombreConexion == lkpConexion.EditValue.ToString()).FirstOrDefault();
      if (ConexionSeleccionada == null)
      {
        return;
      }
      if (!conexionBd.ConexionSSO)
      {
        if (lkpEmpresa.Visible && lkpEmpresa.Text == aou.atu.c()
          || lkpDelegacion.Visible && lkpDelegacion.Text == aou.atu.c())
        {
          DraviVex.VBA.Interaction.MsgBox(conexionBd.Traducir(0, aou.atu.os()),
              DraviVex.VbMsgBoxStyle.vbCritical, conexionBd.Traducir(18862, aou.atu.oT()), null);
          return;
        }
        if (!conexionBd.Conecta(null, txtUsuario.Text, txtPassword.Text,
            ConexionSeleccionada.Servidor,
            ConexionSeleccionada.BaseDeDatos,
            ConexionSeleccionada.SeguridadWindows, 0
        ))
        {
          return;
        }
        string Q = aou.atu.ot();
        IRecordSet rs = conexionBd.OpenResultSet(Q, new Valor[] { (Valor)txtUsuario.Text });
        if (rs != null && !rs.EOF)
        {
          if (rs.RecordCount() > 1)
          {
            DraviVex.VBA.Interaction.MsgBox(conexionBd.Traducir(18920, aou.atu.oU()),
                 DraviVex.VbMsgBoxStyle.vbCritical, conexionBd.Traducir(18862, aou.atu.oT()), null);
            return;
          }
          idTns = (int)rs[aou.atu.fB()].Value;
        }
        else
        {
          DraviVex.VBA.Interaction.MsgBox(conexionBd.Traducir(18877, aou.atu.ou()),
               DraviVex.VbMsgBoxStyle.vbCritical, conexionBd.Traducir(18862, aou.atu.oT()), null);
          return;
        }
      }
      // When the database flag is true, the database's language list replaces the one stored in
      // the connection settings before the combo is rebuilt.
      if ((bool)conexionBd.DameValorCampo(aou.atu.oV(), Array.Empty<Valor>()))
      {
        conexionSeleccionada.IdiomasDisponibles = (string)conexionBd.DameValorCampo(aou.atu.ov(), Array.Empty<Valor>());
      }
      this.CargaIdiomas();

      // A visible combo with SelectedIndex -1 means no language is chosen yet, so the login stops
      // until one is picked.
      if (cmbIdioma.Visible && cmbIdioma.SelectedIndex == -1)
      {
        DevExpress.XtraEditors.XtraMessageBox.Show(recursos.GetString(aou.atu.oW()), recursos.GetString(aou.atu.ow()),
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        cmbIdioma.Select();
        return;
      }
      if (TieneVariasEmpresas())
      {
        // After a connection change, the branches are reloaded for the current company before
        // SeleccionaEmpresa uses them.
        if (conexionCambiada)
        {
          this.lkpEmpresa_EditValueChanged(sender, new EventArgs());
          conexionCambiada = false;
        }
        SeleccionaEmpresa();
      }
      else
      {
        Cursor.Current = Cursors.WaitCursor;
        GuardaUltimoUsuario(ConexionSeleccionada);
        settingsErp.UltimaConexion = ConexionSeleccionada.NombreConexion;
        if (!string.IsNullOrEmpty(ConexionSeleccionada.Skin))
        {
          UserLookAndFeel.Default.SetSkinStyle(ConexionSeleccionada.Skin);
        }
        settingsErp.GuardaConfiguracion();
        Hide();
        ConectaEmpresaPorDefecto();
      }
      // This is reached after every branch above, including after the form has been hidden by the
      // default connection.
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Mostrar formulario de selección de la conexión ERP guardando los parámetros
    /// en la sección correspondiente del fichero app.exe.Config
    /// </summary>
    private void btnConexiones_Click(object sender, EventArgs e)
    {
      FrmConexiones frmConexiones = new FrmConexiones();
      frmConexiones.Carga(settingsErp);
      frmConexiones.ShowDialog();
      // Settings are saved only when the dialog reports a selected connection. The lookup is
      // reloaded with true so that an empty list does not reopen the dialog.
      if (settingsErp != null && frmConexiones.Seleccionada != null)
      {
        settingsErp.UltimaConexion = frmConexiones.Seleccionada.NombreConexion;
        if (settingsErp != null)
        {
          settingsErp.GuardaConfiguracion();
        }
      }
      CargaConexiones(true);
    }

    /// <summary>
    /// The form is only hidden; DialogResult is not set here.
    /// </summary>
    private void btnSalir_Click(object sender, EventArgs e)
    {
      Hide();
    }

    private void FrmLogin_Load(object sender, EventArgs e)
    {
      // The label text is a prefix followed by the entry assembly's version, or just the prefix
      // when the version is null.
      lblVersion.Text = aou.atu.oX() + Assembly.GetEntryAssembly()!.GetName().Version?.ToString();
      // The general SSO button follows the SSO setting. The language combo is made selection-only
      // and uses svgIdiomas for its glyphs.
      btnSSOGeneral.Visible = settingsErp.SSO.Enabled;
      cmbIdioma.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      cmbIdioma.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
      cmbIdioma.Properties.SmallImages = svgIdiomas;
      cmbIdioma.Properties.LargeImages = svgIdiomas;
    }

    private void FrmLogin_Shown(object sender, EventArgs e)
    {
      // When the user name is prefilled by a connection, focus goes straight to the password.
      if (txtUsuario.Text.Length == 0)
      {
        txtUsuario.Focus();
        return;
      }
      txtPassword.Focus();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // The form's caption skin element loses its image and gets a red background, and
      // UpdateStyleSettings applies the change.
      SkinElement skinElement = FormSkins.GetSkin(this.LookAndFeel)[FormSkins.SkinFormCaption];
      skinElement.Image.Image = null;
      skinElement.Color.BackColor = Color.Red;
      base.LookAndFeel.UpdateStyleSettings();
    }

    private void picCerrar_Click(object sender, EventArgs e)
    {
      Hide();
    }


    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      // Every resize resets the window state, so a maximized or minimized form returns to Normal.
      WindowState = FormWindowState.Normal;
    }

    private void btnAceptar_Click(object sender, EventArgs e)
    {
      // The confirm button of the second step reuses the full login sequence.
      btnEntrar_Click(sender, e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Diseñador

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnSalir;
    private DevExpress.XtraEditors.SimpleButton btnConexiones;
    private DevExpress.XtraEditors.SimpleButton btnSSOGeneral;
    private DevExpress.XtraEditors.PictureEdit picLogoInferior;
    private DevExpress.XtraEditors.PictureEdit picLogo;
    private DevExpress.XtraEditors.PictureEdit picCabecera;
    private DevExpress.XtraEditors.TextEdit txtPassword;
    private DevExpress.XtraEditors.TextEdit txtUsuario;
    private DevExpress.XtraEditors.LookUpEdit lkpEmpresa;
    private DevExpress.XtraEditors.LookUpEdit lkpDelegacion;
    private DevExpress.XtraEditors.LookUpEdit lkpConexion;
    private DevExpress.XtraEditors.SimpleButton btnEntrar;
    private DevExpress.XtraEditors.SimpleButton btnCancelar;
    private DevExpress.XtraEditors.LabelControl lblTitulo;
    private DevExpress.XtraEditors.PictureEdit picCerrar;
    private DevExpress.XtraEditors.PictureEdit picUsuario;
    private DevExpress.XtraEditors.SimpleButton btnSSOConexion;
    private DevExpress.XtraEditors.LabelControl lblVersion;
    private DevExpress.XtraEditors.SimpleButton btnAceptar;
    private DevExpress.XtraEditors.ImageComboBoxEdit cmbIdioma;
    private DevExpress.Utils.SvgImageCollection svgIdiomas;

    /// <summary>
    /// The step-one and step-two controls overlap by design: btnEntrar and lkpEmpresa share
    /// location 276,425, and lkpDelegacion and btnSSOConexion sit at y 490. Visibility switching in
    /// SeleccionaEmpresa, btnCancelar_Click and ActualizaBotonSSO decides which of them shows.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
      this.btnSalir = new System.Windows.Forms.Button();
      this.btnConexiones = new DevExpress.XtraEditors.SimpleButton();
      this.btnSSOGeneral = new DevExpress.XtraEditors.SimpleButton();
      this.picLogoInferior = new DevExpress.XtraEditors.PictureEdit();
      this.picLogo = new DevExpress.XtraEditors.PictureEdit();
      this.picCabecera = new DevExpress.XtraEditors.PictureEdit();
      this.txtPassword = new DevExpress.XtraEditors.TextEdit();
      this.txtUsuario = new DevExpress.XtraEditors.TextEdit();
      this.lkpConexion = new DevExpress.XtraEditors.LookUpEdit();
      this.lkpEmpresa = new DevExpress.XtraEditors.LookUpEdit();
      this.lkpDelegacion = new DevExpress.XtraEditors.LookUpEdit();
      this.btnEntrar = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
      this.lblTitulo = new DevExpress.XtraEditors.LabelControl();
      this.picCerrar = new DevExpress.XtraEditors.PictureEdit();
      this.picUsuario = new DevExpress.XtraEditors.PictureEdit();
      this.btnSSOConexion = new DevExpress.XtraEditors.SimpleButton();
      this.lblVersion = new DevExpress.XtraEditors.LabelControl();
      this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
      this.cmbIdioma = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.svgIdiomas = new DevExpress.Utils.SvgImageCollection(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.picLogoInferior.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picLogo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCabecera.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUsuario.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpConexion.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpEmpresa.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpDelegacion.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCerrar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picUsuario.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbIdioma.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.svgIdiomas)).BeginInit();
      this.SuspendLayout();
      // 
      // btnSalir
      // 
      this.btnSalir.AccessibleName = aou.atu.EB();
      this.btnSalir.Location = new System.Drawing.Point(580, 621);
      this.btnSalir.Name = aou.atu.EB();
      this.btnSalir.Size = new System.Drawing.Size(96, 35);
      this.btnSalir.TabIndex = 5;
      this.btnSalir.Visible = false;
      this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
      // 
      // btnConexiones
      // 
      this.btnConexiones.AccessibleName = aou.atu.ox();
      this.btnConexiones.Location = new System.Drawing.Point(626, 360);
      this.btnConexiones.Name = aou.atu.ox();
      this.btnConexiones.Size = new System.Drawing.Size(50, 50);
      this.btnConexiones.TabIndex = 4;
      this.btnConexiones.Text = aou.atu.oY();
      this.btnConexiones.Click += new System.EventHandler(this.btnConexiones_Click);
      // 
      // btnSSOGeneral
      // 
      this.btnSSOGeneral.AccessibleName = aou.atu.oy();
      this.btnSSOGeneral.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(aou.atu.oZ())));
      this.btnSSOGeneral.Location = new System.Drawing.Point(415, 621);
      this.btnSSOGeneral.Name = aou.atu.oy();
      this.btnSSOGeneral.Size = new System.Drawing.Size(96, 35);
      this.btnSSOGeneral.TabIndex = 5;
      this.btnSSOGeneral.Visible = false;
      this.btnSSOGeneral.Click += new System.EventHandler(this.btnSSOGeneral_Click);
      // 
      // picLogoInferior
      // 
      this.picLogoInferior.EditValue = resources.GetObject(aou.atu.oz());
      this.picLogoInferior.Location = new System.Drawing.Point(27, 598);
      this.picLogoInferior.Name = aou.atu.PA();
      this.picLogoInferior.Properties.AllowFocused = false;
      this.picLogoInferior.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.picLogoInferior.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
      this.picLogoInferior.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.picLogoInferior.Size = new System.Drawing.Size(261, 93);
      this.picLogoInferior.TabIndex = 8;
      // 
      // picLogo
      // 
      this.picLogo.EditValue = resources.GetObject(aou.atu.Pa());
      this.picLogo.Location = new System.Drawing.Point(45, 38);
      this.picLogo.Name = aou.atu.PB();
      this.picLogo.Properties.AllowFocused = false;
      this.picLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.picLogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
      this.picLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.picLogo.Size = new System.Drawing.Size(163, 75);
      this.picLogo.TabIndex = 9;
      // 
      // picCabecera
      // 
      this.picCabecera.EditValue = resources.GetObject(aou.atu.Pb());
      this.picCabecera.Location = new System.Drawing.Point(573, -9);
      this.picCabecera.Name = aou.atu.PC();
      this.picCabecera.Properties.AllowFocused = false;
      this.picCabecera.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.picCabecera.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
      this.picCabecera.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
      this.picCabecera.Size = new System.Drawing.Size(309, 111);
      this.picCabecera.TabIndex = 10;
      // 
      // txtPassword
      // 
      this.txtPassword.EnterMoveNextControl = true;
      this.txtPassword.Location = new System.Drawing.Point(276, 295);
      this.txtPassword.Name = aou.atu.Pc();
      this.txtPassword.Properties.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.txtPassword.Properties.Appearance.Options.UseFont = true;
      this.txtPassword.Properties.AutoHeight = false;
      this.txtPassword.Properties.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(400, 50);
      this.txtPassword.TabIndex = 1;
      this.txtPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
      // 
      // txtUsuario
      // 
      this.txtUsuario.EnterMoveNextControl = true;
      this.txtUsuario.Location = new System.Drawing.Point(276, 230);
      this.txtUsuario.Name = aou.atu.Pd();
      this.txtUsuario.Properties.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.txtUsuario.Properties.Appearance.Options.UseFont = true;
      this.txtUsuario.Properties.AutoHeight = false;
      this.txtUsuario.Properties.Name = aou.atu.Pd();
      this.txtUsuario.Properties.NullValuePrompt = aou.atu.MW();
      this.txtUsuario.Size = new System.Drawing.Size(400, 50);
      this.txtUsuario.TabIndex = 0;
      this.txtUsuario.EditValueChanged += new System.EventHandler(this.txtUsuario_EditValueChanged);
      // 
      // lkpConexion
      // 
      this.lkpConexion.EnterMoveNextControl = true;
      this.lkpConexion.Location = new System.Drawing.Point(276, 360);
      this.lkpConexion.Name = aou.atu.PE();
      this.lkpConexion.Properties.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.lkpConexion.Properties.Appearance.Options.UseFont = true;
      this.lkpConexion.Properties.AppearanceDropDown.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lkpConexion.Properties.AppearanceDropDown.Options.UseFont = true;
      this.lkpConexion.Properties.AutoHeight = false;
      this.lkpConexion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpConexion.Properties.UseDropDownRowsAsMaxCount = true;
      this.lkpConexion.Size = new System.Drawing.Size(338, 50);
      this.lkpConexion.TabIndex = 2;
      this.lkpConexion.EditValueChanged += new System.EventHandler(this.lkpConexion_EditValueChanged);
      // 
      // lkpEmpresa
      // 
      this.lkpEmpresa.EnterMoveNextControl = true;
      this.lkpEmpresa.Location = new System.Drawing.Point(276, 425);
      this.lkpEmpresa.Name = aou.atu.Pe();
      this.lkpEmpresa.Properties.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.lkpEmpresa.Properties.Appearance.Options.UseFont = true;
      this.lkpEmpresa.Properties.AppearanceDropDown.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lkpEmpresa.Properties.AppearanceDropDown.Options.UseFont = true;
      this.lkpEmpresa.Properties.AutoHeight = false;
      this.lkpEmpresa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpEmpresa.Properties.UseDropDownRowsAsMaxCount = true;
      this.lkpEmpresa.Size = new System.Drawing.Size(400, 50);
      this.lkpEmpresa.TabIndex = 3;
      this.lkpEmpresa.Visible = false;
      this.lkpEmpresa.EditValueChanged += new System.EventHandler(this.lkpEmpresa_EditValueChanged);
      // 
      // lkpDelegacion
      // 
      this.lkpDelegacion.EnterMoveNextControl = true;
      this.lkpDelegacion.Location = new System.Drawing.Point(275, 490);
      this.lkpDelegacion.Name = aou.atu.PF();
      this.lkpDelegacion.Properties.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.lkpDelegacion.Properties.Appearance.Options.UseFont = true;
      this.lkpDelegacion.Properties.AppearanceDropDown.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lkpDelegacion.Properties.AppearanceDropDown.Options.UseFont = true;
      this.lkpDelegacion.Properties.AutoHeight = false;
      this.lkpDelegacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpDelegacion.Properties.UseDropDownRowsAsMaxCount = true;
      this.lkpDelegacion.Size = new System.Drawing.Size(400, 50);
      this.lkpDelegacion.TabIndex = 4;
      this.lkpDelegacion.Visible = false;
      this.lkpDelegacion.EditValueChanged += new System.EventHandler(this.lkpDelegacion_EditValueChanged);
      // 
      // btnEntrar
      // 
      this.btnEntrar.AccessibleName = aou.atu.EA();
      this.btnEntrar.Appearance.BackColor = System.Drawing.Color.FromArgb(2, 30, 115);
      this.btnEntrar.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.btnEntrar.Appearance.Options.UseBackColor = true;
      this.btnEntrar.Appearance.Options.UseFont = true;
      this.btnEntrar.Location = new System.Drawing.Point(276, 425);
      this.btnEntrar.Name = aou.atu.EA();
      this.btnEntrar.Size = new System.Drawing.Size(400, 50);
      this.btnEntrar.TabIndex = 3;
      this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
      // 
      // btnCancelar
      // 
      this.btnCancelar.AccessibleName = aou.atu.Pf();
      this.btnCancelar.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.FromArgb(2, 30, 115);
      this.btnCancelar.Appearance.Options.UseFont = true;
      this.btnCancelar.Appearance.Options.UseForeColor = true;
      this.btnCancelar.Location = new System.Drawing.Point(495, 555);
      this.btnCancelar.Name = aou.atu.Pf();
      this.btnCancelar.Size = new System.Drawing.Size(180, 50);
      this.btnCancelar.TabIndex = 7;
      this.btnCancelar.Visible = false;
      this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
      // 
      // lblTitulo
      // 
      this.lblTitulo.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.lblTitulo.Appearance.ForeColor = System.Drawing.Color.FromArgb(2, 30, 115);
      this.lblTitulo.Appearance.Options.UseFont = true;
      this.lblTitulo.Appearance.Options.UseForeColor = true;
      this.lblTitulo.Appearance.Options.UseTextOptions = true;
      this.lblTitulo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.lblTitulo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lblTitulo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.lblTitulo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblTitulo.Location = new System.Drawing.Point(207, 177);
      this.lblTitulo.Name = aou.atu.PG();
      this.lblTitulo.Size = new System.Drawing.Size(548, 47);
      this.lblTitulo.TabIndex = 12;
      // 
      // picCerrar
      // 
      this.picCerrar.EditValue = resources.GetObject(aou.atu.Pg());
      this.picCerrar.Location = new System.Drawing.Point(900, 12);
      this.picCerrar.Name = aou.atu.PH();
      this.picCerrar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.picCerrar.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
      this.picCerrar.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.picCerrar.Size = new System.Drawing.Size(28, 30);
      this.picCerrar.TabIndex = 13;
      this.picCerrar.Click += new System.EventHandler(this.picCerrar_Click);
      // 
      // picUsuario
      // 
      this.picUsuario.EditValue = resources.GetObject(aou.atu.Ph());
      this.picUsuario.Location = new System.Drawing.Point(463, 126);
      this.picUsuario.Name = aou.atu.PI();
      this.picUsuario.Properties.AllowFocused = false;
      this.picUsuario.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.picUsuario.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
      this.picUsuario.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.picUsuario.Size = new System.Drawing.Size(48, 45);
      this.picUsuario.TabIndex = 14;
      // 
      // btnSSOConexion
      // 
      this.btnSSOConexion.AccessibleName = aou.atu.Pi();
      this.btnSSOConexion.Appearance.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
      this.btnSSOConexion.Appearance.Options.UseBackColor = true;
      this.btnSSOConexion.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(aou.atu.PJ())));
      this.btnSSOConexion.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnSSOConexion.Location = new System.Drawing.Point(276, 490);
      this.btnSSOConexion.Name = aou.atu.Pi();
      this.btnSSOConexion.Size = new System.Drawing.Size(400, 50);
      this.btnSSOConexion.TabIndex = 5;
      this.btnSSOConexion.Visible = false;
      this.btnSSOConexion.Click += new System.EventHandler(this.btnSSOConexion_Click);
      // 
      // lblVersion
      // 
      this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblVersion.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.lblVersion.Appearance.ForeColor = System.Drawing.Color.FromArgb(2, 30, 115);
      this.lblVersion.Appearance.Options.UseFont = true;
      this.lblVersion.Appearance.Options.UseForeColor = true;
      this.lblVersion.Appearance.Options.UseTextOptions = true;
      this.lblVersion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lblVersion.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lblVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblVersion.Location = new System.Drawing.Point(682, 647);
      this.lblVersion.Name = aou.atu.Pj();
      this.lblVersion.Size = new System.Drawing.Size(246, 30);
      this.lblVersion.TabIndex = 15;
      this.lblVersion.Text = aou.atu.oX();
      // 
      // btnAceptar
      // 
      this.btnAceptar.AccessibleName = aou.atu.PK();
      this.btnAceptar.Appearance.BackColor = System.Drawing.Color.FromArgb(2, 30, 115);
      this.btnAceptar.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.btnAceptar.Appearance.Options.UseBackColor = true;
      this.btnAceptar.Appearance.Options.UseFont = true;
      this.btnAceptar.Location = new System.Drawing.Point(275, 555);
      this.btnAceptar.Name = aou.atu.PK();
      this.btnAceptar.Size = new System.Drawing.Size(180, 50);
      this.btnAceptar.TabIndex = 16;
      this.btnAceptar.Text = aou.atu.Pk();
      this.btnAceptar.Visible = false;
      this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
      // 
      // cmbIdioma
      // 
      this.cmbIdioma.Location = new System.Drawing.Point(688, 360);
      this.cmbIdioma.Name = aou.atu.PL();
      this.cmbIdioma.Properties.AccessibleName = aou.atu.PL();
      this.cmbIdioma.Properties.Appearance.Font = new System.Drawing.Font(aou.atu.PD(), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.cmbIdioma.Properties.Appearance.Options.UseFont = true;
      this.cmbIdioma.Properties.AutoHeight = false;
      this.cmbIdioma.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbIdioma.Size = new System.Drawing.Size(60, 50);
      this.cmbIdioma.TabIndex = 5;
      this.cmbIdioma.Visible = false;
      this.cmbIdioma.EditValueChanged += new System.EventHandler(this.cmbIdioma_EditValueChanged);
      // 
      // svgIdiomas
      // 
      this.svgIdiomas.ImageSize = new System.Drawing.Size(24, 24);
      this.svgIdiomas.Add(aou.atu.Pl(), ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(aou.atu.PM()))));
      this.svgIdiomas.Add(aou.atu.Pm(), ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(aou.atu.PN()))));
      // 
      // FrmLogin
      // 
      this.AccessibleName = aou.atu.oo();
      this.Appearance.BackColor = System.Drawing.Color.White;
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(940, 688);
      this.CloseBox = false;
      this.ControlBox = false;
      this.Controls.Add(this.btnAceptar);
      this.Controls.Add(this.cmbIdioma);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.btnSSOConexion);
      this.Controls.Add(this.picUsuario);
      this.Controls.Add(this.lblTitulo);
      this.Controls.Add(this.btnEntrar);
      this.Controls.Add(this.btnCancelar);
      this.Controls.Add(this.lkpConexion);
      this.Controls.Add(this.lkpEmpresa);
      this.Controls.Add(this.lkpDelegacion);
      this.Controls.Add(this.txtUsuario);
      this.Controls.Add(this.txtPassword);
      this.Controls.Add(this.picCabecera);
      this.Controls.Add(this.picLogo);
      this.Controls.Add(this.picLogoInferior);
      this.Controls.Add(this.btnSSOGeneral);
      this.Controls.Add(this.btnConexiones);
      this.Controls.Add(this.btnSalir);
      this.Controls.Add(this.picCerrar);
      this.Font = new System.Drawing.Font(aou.atu.PD(), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Default;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(aou.atu.Pn())));
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = aou.atu.oo();
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Load += new System.EventHandler(this.FrmLogin_Load);
      this.Shown += new System.EventHandler(this.FrmLogin_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.picLogoInferior.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picLogo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCabecera.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUsuario.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpConexion.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpEmpresa.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpDelegacion.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCerrar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picUsuario.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbIdioma.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.svgIdiomas)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Id is both the language combo value and the index into culturas. Descrip is the item text,
    /// and Culture is the name passed to the CultureInfo constructor in ActualizaTextos.
    /// </summary>
    public class CulturaHelper
    {
      public int Id { get; set; }

      public string Descrip { get; set; }

      public string Culture { get; set; }

      public CulturaHelper(int id, string descrip, string culture)
      {
        Id = id;
        Descrip = descrip;
        Culture = culture;
      }
    }
}
