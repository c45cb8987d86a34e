/*
 * Sets up a database session and the single sign-on steps around it. Conecta does one of two
 * things: with no server or database it shows the login dialog, and otherwise it builds a SQL
 * Server connection string, test-opens it, stores the session fields, checks the user and starts
 * loading the background caches. The cache accessors block on those background tasks before
 * reading a table. The sign-on helpers post and fetch over HTTP, pick single values out of JSON
 * replies and run a logout through a modal browser form and a local HttpListener. Their failures
 * are rethrown with inner messages flattened by MensajeCompleto, and keep-open locks on forms
 * switch the permanent-connection mode on and off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorvoDex;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Microsoft.Identity.Client;
using DraviVex;
using DraviVex.VBA;
using static DraviVex.VBA.Conversion;
using System.Net;
using System.Text.Json;
using System.Data.Common;
using System.Collections.Specialized;
using System.Net.Http;
using System.Web;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using DevExpress.DataAccess.Sql;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Resources;
using DateTime = System.DateTime;

namespace DraviVex
{
    internal partial class Conexion : TorvoDex.IConexion
    {
        private TorvoDex.IObjetos _objetos;
        /// <summary>
        /// Tracer passed to the constructor; the failures caught in Conecta and
        /// ConectaDevExpressDevelopers are reported through its Trace method, and its
        /// SqlTraceActivoChanged event keeps _trazaSql in step.
        /// </summary>
        private TorvoDex.ITracer bkj;
        private ISesion bkk;
        private DateTime _fechaConexion;
        private ILogger _logger;
        private string _servidor;
        private string _baseDatos;
        private bool _seguridadWindows;
        private string _usuario;
        private string _login;
        private string _password;
        private bool _conexionSSO;
        private int _idEmpleado;
        private int _idSesionDatos;
        private int _spId;
        private string bkx;
        /// <summary>
        /// Assigned only after a test open in Conecta succeeds, so it never holds a string that
        /// failed to connect.
        /// </summary>
        private string _cadenaConexion;
        private string _sqlAuditoriaSesion = aou.atu.c();
        private string bla = aou.atu.c();
        private string blb = aou.atu.c();
        private int _commandTimeOut = 30;
        /// <summary>
        /// Created and started at most once, by Conecta; CacheAplicacion and CacheTabla block on it
        /// before reading.
        /// </summary>
        private Task _tareaCacheAplicacion;
        private DataSet _cacheAplicacion = new DataSet();
        private DataSet _cacheTablas = new DataSet();
        private Task _tareaEsquemaBD;
        private DBSchema _esquemaBD = new DBSchema();
        private SqlConnection _conexionSql;
        private SqlTransaction _transaccion;
        private SqlException _ultimoErrorSql;
        private int _nivelTransaccion;
        private bool _rollbackPendiente;
        /// <summary>
        /// These caches compare keys with OrdinalIgnoreCase, so two names that differ only in
        /// letter case share one entry.
        /// </summary>
        private readonly Dictionary<string, bool> _cacheExisteSqlObj = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Assembly> _ensambladosPantalla = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<SqlParameter>> _cacheParametrosStore = new Dictionary<string, List<SqlParameter>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, DataTable> _cacheEsquemas = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, int> _cacheCuentaRegistros = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private object _bloqueo = new object();
        /// <summary>
        /// Its Activo flag mirrors the tracer's SqlTraceActivo through TracerActivoChanged.
        /// </summary>
        private IxnoFen _trazaSql;
        private System.Timers.Timer _timerDuplicidadSesion;
        private ETipoLicencia blv;
        private EProductoLicencia blw;
        private int blx;
        private bool bly;
        private bool _desconectando;
        private int _maxReintentos;
        private int _esperaReintento;
        private readonly IVB6Collection<ICampoClaveCollection> _estructuras;
        private readonly IVB6Collection<string> _cadenasDefault;
        private int _mainThreadId;
        private bool _comprobarAvisos;
        private bool _conexionPermanente;
        private string _ultimoMensajeInfo;
        /// <summary>
        /// Background query started by Conecta; its result is true when the statement reports more
        /// than zero affected rows.
        /// </summary>
        private Task<bool> bmf;
        /// <summary>
        /// Forms holding a keep-open lock; the connection stays permanent while the list is not
        /// empty.
        /// </summary>
        private List<IForm> _formulariosKeepOpen = new List<IForm>();
        private DbContextERP _dbContextErp;
        /// <summary>
        /// Kept between calls to Conecta so a later call with server and database can read Settings
        /// and ConexionSeleccionada from the same login form.
        /// </summary>
        private IFrmLogin _frmLogin;
        private SettingsErp _settingsErp;
        private ConexionSettings _conexionSettings;
        private string _productoNombre = aou.atu.c();
        private string _productoVersion = aou.atu.c();
        private string bmm = aou.atu.c();
        private string bmn = aou.atu.c();
        private bool bmo;
        private bool bmp;
        private bool bmq;
        private bool _abrirFormularioActualizacion;
        private ResourceManager _recursosIdioma;
        private Process _processTF;
        private Task _tareaCacheSesion;
        private DataSet _cacheSesion = new DataSet();

        public bool AbrirFormularioActualizacion
        {
            get { return _abrirFormularioActualizacion; }
            private set { _abrirFormularioActualizacion = value; }
        }

        /// <summary>
        /// List.Add accepts duplicates, so a form locked twice stays in the list until it is
        /// removed twice; the permanent mode is set on with each add.
        /// </summary>
        public void AddKeepOpenLock(IForm form)
        {
            _formulariosKeepOpen.Add(form);

            CambiaConexionPermanente(true);
        }

        public void RemoveKeepOpenLock(IForm form)
        {
            _formulariosKeepOpen.Remove(form);

            // Removing one lock recomputes the mode. For example, locks from forms A and B, then
            // Remove(A), leave a count of 1, so the mode stays on, and only Remove(B) turns it
            // off.
            CambiaConexionPermanente(_formulariosKeepOpen.Count > 0);
        }

        public Process ProcessTF
        {
            get { return _processTF; }
            set { _processTF = value; }
        }

        public DataTable CacheAplicacion(string nombreTabla)
        {
            // _tareaCacheAplicacion is only assigned in Conecta, and only when _desconectando is false; until then the loop
            // dereferences null and throws. It returns once the task has finished, including when
            // it faulted.
            while (!_tareaCacheAplicacion.IsCompleted)
                _tareaCacheAplicacion.Wait();

            // The DataTableCollection indexer returns null when the dataset holds no table with
            // that name.
            return _cacheAplicacion.Tables[nombreTabla];
        }

        public DataTable CacheTabla(string nombreTabla)
        {
            // Waits on the same application cache task as CacheAplicacion, so this dataset is also
            // read only after that one task ends.
            while (!_tareaCacheAplicacion.IsCompleted)
                _tareaCacheAplicacion.Wait();

            return _cacheTablas.Tables[nombreTabla];
        }

        public event IConexion.ConexionReconectaEmpresaHandler ReconectaEmpresa;
        public event IConexion.ConexionReconectaEmpresaHandler LoginCompletado;

        public event EventHandler CacheCompletado;
        public event EventHandler AfterDisconnect;

        /// <summary>
        /// Blocks until the session cache task ends, whether it succeeded or faulted, then looks
        /// the table up by name; a missing name gives null.
        /// </summary>
        public DataTable CacheSesion(string nombreTabla)
        {
            while (!_tareaCacheSesion.IsCompleted)
                _tareaCacheSesion.Wait();

            return _cacheSesion.Tables[nombreTabla];
        }

        /// <summary>
        /// Subscribes to the tracer before anything else, so SQL tracing switches made later reach
        /// _trazaSql.
        /// </summary>
        public Conexion(TorvoDex.ITracer tracer, ILogger logger)
        {
            bkj = tracer;
            _logger = logger;

            bkj.SqlTraceActivoChanged += TracerActivoChanged;

            _estructuras = new VB6Collection<ICampoClaveCollection>();
            _cadenasDefault = new VB6Collection<string>();
            _trazaSql = new IxnoFen();

            ComprobarAvisos = true;
        }

        private void TracerActivoChanged(object sender, EventArgs e)
        {
            // Copies the tracer's current flag instead of toggling, so repeated events cannot
            // leave the two out of step.
            _trazaSql.Activo = bkj.SqlTraceActivo;
        }

        /// <summary>
        /// Gets an authorization code with settings built here and then exchanges it; any exception
        /// from either step is traced as an error and turned into false, and nothing is rethrown.
        /// </summary>
        public bool ConectaDevExpressDevelopers()
        {
            try
            {
                FenneNorSettings settings = new FenneNorSettings()
                {
                    ClientId = aou.atu.KA(),
                    Tenant = aou.atu.Ka(),
                    ClientSecret = aou.atu.KB()
                };

                // Result blocks the calling thread until the code task finishes; a failure
                // surfaces as an AggregateException, which the catch below handles.
                string token = ObtenerCodigoAutorizacion(settings).Result;

                CanjeaCodigoAutorizacion(token, settings);

                return true;
            }
            catch(Exception ex)
            {
                bkj.Trace(TracerOrigen.TAdoError, aou.atu.Kb(), aou.atu.KC(), 0, ex.Message, false);

                return false;
            }
        }

        /// <summary>
        /// Shows a logout page in a modal form while a local HttpListener waits for a callback. The
        /// method returns false when the user cancels or no callback has arrived, true after it
        /// answers the callback, and wraps every error in a new exception with a fixed prefix.
        /// </summary>
        public bool LogoutSSO()
        {
            FrmLoginSSO frmLogin = null;

            try
            {
                // First() throws InvalidOperationException when no connection has FenneNor
                // settings; the general catch rethrows it with the prefix message.
                var settings = GalmeTix.Current.GetService<SettingsErp>().Conexiones.Where(c => c.FenneNor != null).First().FenneNor;

                using (var httpListener = new HttpListener())
                {
                    // The listener prefix is the same value later sent as a query parameter of the
                    // logout address, so the callback comes back to this listener.
                    httpListener.Prefixes.Add(aou.atu.Kc());
                    httpListener.Start();

                    UriBuilder uriBuilder = new UriBuilder();
                    uriBuilder.Scheme = aou.atu.KD();
                    uriBuilder.Host = aou.atu.Kd();
                    uriBuilder.Path = $"{settings.Tenant}{aou.atu.KE()}";

                    NameValueCollection query = HttpUtility.ParseQueryString(uriBuilder.Query);
                    query.Add(aou.atu.HO(), settings.ClientId);
                    query.Add(aou.atu.Ke(), aou.atu.Kc());
                    uriBuilder.Query = query.ToString();

                    frmLogin = new FrmLoginSSO
                    {
                        WindowState = FormWindowState.Maximized,
                        Uri = uriBuilder.Uri,
                        IsLogin = false
                    };

                    // ShowDialog blocks until the form closes; the listener started above keeps
                    // queueing requests during that time.
                    frmLogin.ShowDialog();

                    if (frmLogin.CancelLogout)
                    {
                        frmLogin.Dispose();
                        return false;
                    }

                    // GetContextAsync is not awaited; the status is read at once, so true is
                    // returned only when the task has already run to completion at that moment.
                    var logout = httpListener.GetContextAsync();

                    if (logout.Status == TaskStatus.RanToCompletion)
                    {
                        var resp = logout.Result.Response;
                        resp.ContentType = aou.atu.KF();
                        resp.StatusCode = 200;

                        // Encoding.Default turns the reply body into bytes before it is written
                        // and the response is closed.
                        byte[] buffer = Encoding.Default.GetBytes(aou.atu.Kf());
                        resp.OutputStream.Write(buffer, 0, buffer.Length);
                        resp.OutputStream.Flush();
                        resp.Close();

                        frmLogin.Dispose();

                        return true;
                    }
                    else
                    {
                        frmLogin.Dispose();
                        return false;
                    }
                }
            }
            catch(AggregateException ex)
            {
                // An AggregateException is flattened through its InnerException chain, and an
                // extra suffix is appended to the message.
                string errorCompleto = MensajeCompleto(ex);
                throw new Exception($"{aou.atu.KG()}{errorCompleto}{aou.atu.M()}");
            }
            catch (Exception ex)
            {
                throw new Exception($"{aou.atu.KG()}{ex.Message}");
            }
            finally
            {
                // Runs on every path, including the returns above; disposing an already disposed
                // form again does nothing.
                frmLogin?.Dispose();
            }
        }

        /// <summary>
        /// Posts five form fields to the tenant's token path and returns one value read from the
        /// JSON reply. A null ClientId or ClientSecret is replaced by a default string.
        /// </summary>
        private string CanjeaCodigoAutorizacion(string authorizationCode, FenneNorSettings settings)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    UriBuilder uriBuilder = new UriBuilder();
                    uriBuilder.Scheme = aou.atu.KD();
                    uriBuilder.Host = aou.atu.Kd();
                    uriBuilder.Path = $"{settings.Tenant}{aou.atu.Kg()}";

                    var formVariables = new Dictionary<string, string>
                    {
                        { aou.atu.Hp(), aou.atu.KH() },
                        { aou.atu.Hm(), authorizationCode },
                        { aou.atu.Kh(), aou.atu.Kc() },
                        { aou.atu.HO(), settings.ClientId != null ? settings.ClientId : aou.atu.c() },
                        { aou.atu.Ho(), settings.ClientSecret != null ? settings.ClientSecret : aou.atu.c() }
                    };

                    // This changes the TLS setting for the whole process, not just this request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    var request = httpClient.PostAsync(uriBuilder.ToString(), new FormUrlEncodedContent(formVariables));
                    request.Wait();
                    var resp = request.Result.Content.ReadAsStringAsync();
                    resp.Wait();

                    // Values deserialize as JsonElement; ToString on a string element gives its
                    // text. A missing key throws KeyNotFoundException, which the general catch
                    // wraps.
                    Dictionary<string, object> collection = JsonSerializer.Deserialize<Dictionary<string, object>>(resp.Result);
                    return collection[aou.atu.KI()].ToString();
                }
            }
            catch (AggregateException ex)
            {
                string errorCompleto = MensajeCompleto(ex);
                throw new Exception($"{aou.atu.Ki()}{errorCompleto}{aou.atu.M()}");
            }
            catch (Exception ex)
            {
                throw new Exception($"{aou.atu.Ki()}{ex.Message}{aou.atu.M()}");
            }
        }

        /// <summary>
        /// Sends a GET with the access token as the Authorization header. A non-success status
        /// throws HttpRequestException and is rewrapped with the same prefix as the code exchange;
        /// otherwise one field of the JSON reply is returned.
        /// </summary>
        private string a(string accessToken, FenneNorSettings settings)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(aou.atu.gT(), accessToken);

                    var request = httpClient.GetAsync($"{aou.atu.KJ()}{settings.Tenant}{aou.atu.Kj()}");
                    request.Wait();
                    request.Result.EnsureSuccessStatusCode();

                    string resp = request.Result.Content.ReadAsStringAsync().Result;
                    Dictionary<string, object> collection = JsonSerializer.Deserialize<Dictionary<string, object>>(resp);
                    return collection[aou.atu.KK()].ToString();
                }
            }
            catch (AggregateException ex)
            {
                string errorCompleto = MensajeCompleto(ex);
                throw new Exception($"{aou.atu.Ki()}{errorCompleto}{aou.atu.M()}");
            }
            catch (Exception ex)
            {
                throw new Exception($"{aou.atu.Ki()}{ex.Message}{aou.atu.M()}");
            }
        }

        /// <summary>
        /// Calls a service at baseUrl with tokenId as a URL-encoded query value and returns one
        /// reply field through accessToken. The out value is assigned only on success; every
        /// failure ends in a thrown exception.
        /// </summary>
        private void ObtenerTokenBaseDatos(string baseUrl, string tokenId, out string accessToken)
        {
            try
            {
                using (HttpClientHandler httpClientHandler = new HttpClientHandler())
                {
                    httpClientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    // The TLS 1.2 limit is set on this handler only, unlike the process-wide
                    // setting used in CanjeaCodigoAutorizacion.
                    httpClientHandler.SslProtocols = System.Security.Authentication.SslProtocols.Tls12;

                    using (HttpClient httpClient = new HttpClient(httpClientHandler))
                    {
                        // ParseQueryString on an empty string gives a collection whose ToString
                        // URL-encodes each value.
                        NameValueCollection queryString = HttpUtility.ParseQueryString(string.Empty);
                        queryString[aou.atu.Hm()] = tokenId;

                        string queryStringInt = queryString.ToString();
                        Uri url = new Uri($"{baseUrl}{aou.atu.Kk()}{queryStringInt}");
                        var request = httpClient.GetAsync(url.AbsoluteUri);
                        request.Wait();

                        try
                        {
                            request.Result.EnsureSuccessStatusCode();

                            string resp = request.Result.Content.ReadAsStringAsync().Result;
                            Dictionary<string, object> collection = JsonSerializer.Deserialize<Dictionary<string, object>>(resp);
                            accessToken = collection[aou.atu.KL()].ToString();
                        }
                        catch (HttpRequestException)
                        {
                            // For a non-success status, the response body becomes the message; the
                            // outer catch then adds its prefix.
                            throw new Exception(request.Result.Content.ReadAsStringAsync().Result);
                        }
                    }
                }
            }
            catch (AggregateException ex)
            {
                string errorCompleto = MensajeCompleto(ex);
                throw new Exception($"{aou.atu.Kl()}{errorCompleto}{aou.atu.M()}");
            }
            catch (Exception ex)
            {
                throw new Exception($"{aou.atu.Kl()}{ex.Message}");
            }
        }

        /// <summary>
        /// Sends the access token both as a query value and as the Authorization header, then reads
        /// three fields from one JSON reply into the out parameters.
        /// </summary>
        private void ObtenerCredencialesBaseDatos(string baseUrl, string accessToken, out string name, out string email, out string tenant)
        {
            try
            {
                using (HttpClientHandler httpClientHandler = new HttpClientHandler())
                {
                    httpClientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    httpClientHandler.SslProtocols = System.Security.Authentication.SslProtocols.Tls12;

                    using (HttpClient httpClient = new HttpClient(httpClientHandler))
                    {
                        NameValueCollection queryString = HttpUtility.ParseQueryString(string.Empty);
                        queryString[aou.atu.KL()] = accessToken;

                        string queryStringInt = queryString.ToString();
                        Uri url = new Uri($"{baseUrl}{aou.atu.KM()}{queryStringInt}");

                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(aou.atu.gT(), accessToken);
                        var request = httpClient.GetAsync(url.AbsoluteUri);
                        request.Wait();

                        try
                        {
                            request.Result.EnsureSuccessStatusCode();

                            string resp = request.Result.Content.ReadAsStringAsync().Result;
                            Dictionary<string, object> collection = JsonSerializer.Deserialize<Dictionary<string, object>>(resp);
                            // The three fields are assigned together; if any key is missing, a
                            // KeyNotFoundException skips the inner catch and is wrapped by the
                            // outer one.
                            name = collection[aou.atu.Km()].ToString();
                            email = collection[aou.atu.KN()].ToString();
                            tenant = collection[aou.atu.Kn()].ToString();
                        }
                        catch (HttpRequestException)
                        {
                            throw new Exception(request.Result.Content.ReadAsStringAsync().Result);
                        }
                    }
                }
            }
            catch (AggregateException ex)
            {
                string errorCompleto = MensajeCompleto(ex);
                throw new Exception($"{aou.atu.Kl()}{errorCompleto}{aou.atu.M()}");
            }
            catch (Exception ex)
            {
                throw new Exception($"{aou.atu.Kl()}{ex.Message}");
            }
        }

        /// <summary>
        /// Follows InnerException recursively and joins the messages with a separator. For example,
        /// an AggregateException over an HttpRequestException over a socket error gives three
        /// messages in outer-to-inner order. For an AggregateException, only its first inner
        /// exception is followed.
        /// </summary>
        private string MensajeCompleto(Exception e)
        {
            if (e.InnerException == null)
                return e.Message;

            return e.Message + aou.atu.D() + MensajeCompleto(e.InnerException);
        }

        /// <summary>
        /// Has two modes: with no server or database it only shows the login dialog and returns
        /// whether it closed with OK; with both, it connects and validates. Connection failures
        /// return false after tracing instead of throwing.
        /// </summary>
        public bool Conecta(IApp aplicacion, string usuario = null, string password = null, string servidor = null, string database = null, bool seguridadWindows = false, int flags = 0)
        {
            if (aplicacion != null)
            {
                // A null application leaves any application already stored in Sesion unchanged.
                Sesion.Application = aplicacion;
            }

            if ((string.IsNullOrEmpty(servidor) || string.IsNullOrEmpty(database)))
            {
                _logger.LogInformation(aou.atu.KO() + DateTime.Now.ToString(aou.atu.Ko()));

                // The service is stored before the dialog opens, so a Conecta call made while the
                // dialog is showing finds it and skips the lookup below. It has to be a Form,
                // because the cast below is used to show it.
                _frmLogin = GalmeTix.Current.GetService<TorvoDex.IFrmLogin>();

                var resultado = (_frmLogin as Form).ShowDialog() == DialogResult.OK;

                _logger.LogInformation(aou.atu.KP() + DateTime.Now.ToString(aou.atu.Ko()));

                // The form reference is cleared only after OK; after a cancel it is kept and
                // reused by the next call.
                if (resultado)
                    _frmLogin = null;

                return resultado;
            }

            if (_frmLogin == null)
                _frmLogin = GalmeTix.Current.GetService<TorvoDex.IFrmLogin>();

            _settingsErp = _frmLogin.Settings;
            _conexionSettings = _frmLogin.ConexionSeleccionada;

            SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder();
            sql.InitialCatalog = database;
            sql.DataSource = servidor;
            sql.ApplicationName = aou.atu.Kp();

            // With Windows security no user name or password goes into the string; otherwise the
            // password is added only when it is not null or empty.
            if (seguridadWindows)
            {
                sql.IntegratedSecurity = true;
                sql.PersistSecurityInfo = false;
            }
            else
            {
                sql.UserID = usuario;
                if (!string.IsNullOrEmpty(password))
                    sql.Password = password;
            }

            try
            {
                DbConnection cn;

                // The connection is opened and closed only as a check; the session afterwards
                // reuses the stored connection string (_cadenaConexion). The object is not disposed if Open
                // throws.
                cn = new SqlConnection(sql.ConnectionString);
                cn.Open();
                cn.Close();

                _cadenaConexion = sql.ConnectionString;
            }
            catch (SqlException ex)
            {
                // Each of the three listed SQL Server error numbers gets its own trace message;
                // 18456 is the login-failed error and 4060 the cannot-open-database error. Any
                // other number uses the generic message.
                switch (ex.Number)
                {
                    case 233:
                        bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.KQ(), 0, aou.atu.Kq());
                        return false;
                    case 4060:
                        bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.KQ(), 0, string.Format(aou.atu.KR(), ex.Message));
                        return false;
                    case 18456:
                        bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.KQ(), 0, string.Format(aou.atu.Kr(), ex.Message));
                        return false;
                    default:
                        bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.KQ(), 0, string.Format(aou.atu.KS(), ex.Message));
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Errors that are not SqlException, such as a malformed connection string, also
                // return false with the generic message.
                bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.KQ(), 0, string.Format(aou.atu.KS(), ex.Message));
                return false;
            }

            // Session fields are stored only after the test open succeeded, so a failed attempt
            // leaves the previous session's values as they were.
            _servidor = servidor;
            _baseDatos = database;
            _seguridadWindows = seguridadWindows;
            _usuario = usuario;
            _password = password;
            _fechaConexion = DateTime.Now;
            _conexionSSO = false;
            bla = aou.atu.c();
            blb = aou.atu.c();

            // The value returned by A is cast to int, so the cast must succeed for the connection
            // to go on.
            _idEmpleado = (int)A(aou.atu.Ks(), usuario);

            // Both the blocked-user query and the check A() run after the session fields are set,
            // so on a refusal those fields stay updated even though the connection is refused.
            if (UsuarioBloqueado(usuario))
                return false;

            if (!_desconectando)
            {
                // The null check starts the cache load only on the first successful connection;
                // later calls reuse the same task and datasets.
                if (_tareaCacheAplicacion == null)
                {
                    _tareaCacheAplicacion = new Task(ExecuteSqlQueryInBackground);
                    _tareaCacheAplicacion.Start();
                }

                Valor passCache = A(aou.atu.KW());

                // The query task is started only when the value is not blank, and it needs _dbContextErp, which
                // is not assigned in this file.
                if (!passCache.IsBlank())
                {
                    // The task is started without being awaited, so the query runs in the
                    // background while validation continues.
                    bmf = new Task<bool>(() => _dbContextErp.Database.ExecuteSqlInterpolatedAsync(FormattableStringFactory.Create(passCache)).Result > 0);
                    bmf.Start();
                }
            }

            // The validation reads session parameters from the application cache, so it runs once
            // the cache task has started.
            if (!A())
                return false;

            return true;
        }
    }
}
