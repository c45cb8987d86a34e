/*
 * Signs a user in through Microsoft identity and opens a SQL Server session on the user's behalf.
 * ConectaSSOCore gets an access token from ObtenerTokenSSO, posts it to the Graph user-info
 * address, and checks the returned email. It then connects with the configured service account and
 * looks up the company user for that email. Only after that lookup succeeds does it store the
 * connection state and start two background tasks. ObtenerCodigoAutorizacion is a separate path:
 * it listens on a local HTTP prefix, shows a login form aimed at an authorization address, and
 * returns one query value from the redirect it receives.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Net;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Identity.Client;
using DraviVex;
using DevExpress.XtraReports.UI;
using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Data.SqlClient;

namespace DraviVex
{
    internal partial class Conexion : TorvoDex.IConexion
    {
        /// <summary>
        /// Returns true only when the Graph email is present, matches the caller's email (when one
        /// is given), and maps to a non-empty company user; every exception is traced and turned
        /// into false. A null email skips the comparison.
        /// </summary>
        private async Task<bool> ConectaSSOCore(SSOSettings ssoSettings, string? email, string database, string server)
        {
            try
            {
                //Obtenemos el token del usuario logueado
                string token = await ObtenerTokenSSO(ssoSettings, new string[]{aou.atu.uZ()});
                //Usamos el token para saber el email del usuario y obtenemos la BBDD.
                // Call the Microsoft Graph API
                string userEmail = aou.atu.c();
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    // The header value is the prefix string concatenated with the raw token, with
                    // no separator added here.
                    httpClient.DefaultRequestHeaders.Add(aou.atu.uz(), (aou.atu.VA() + token));
                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(aou.atu.jW()));

                    // The POST carries no body; the response text is obtained by waiting on both
                    // the send and the read through Result.
                    string content = httpClient.PostAsync(ssoSettings.GraphUserInfoUri, null).Result.Content.ReadAsStringAsync().Result;
                    var jsonOptions = new JsonSerializerOptions();
                    // Default options match property names case-sensitively, so only a JSON
                    // property named exactly "email" fills GraphUserInfo.email.
                    var userInfo = JsonSerializer.Deserialize<TorvoDex.GraphUserInfo>(content, jsonOptions);

                    /*Comprobamos siel email es nulo*/
                    userEmail = userInfo.email;
                    // A null email, or a null userInfo, throws here with a NullReferenceException;
                    // the catch below still traces it and returns false.
                    if (userEmail.Length == 0)
                    {
                        throw new Exception(aou.atu.Va());
                    }
                    // The != comparison is ordinal and case-sensitive, so "A@x" and "a@x" count as
                    // different users.
                    if ((email != null) && (email != userEmail))
                    {
                        throw new Exception(aou.atu.VB());
                    }
                    //Comprobamos si el usuario del servicio es nulo.
                    if (ssoSettings.UsuarioServicio.Length == 0)
                    {
                        throw new Exception(aou.atu.Vb());
                    }
                }



                /*Conexion a la BBDD empresa*/
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder() { InitialCatalog = database, DataSource = server, UserID = ssoSettings.UsuarioServicio, Password = ssoSettings.PasswordServicio, TrustServerCertificate = false, ApplicationName = aou.atu.Kp()};
                string usuarioEmpresa = null;
                // The session uses SQL authentication with the service account rather than the
                // signed-in identity. TrustServerCertificate false means the server certificate
                // must validate.
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    string query = aou.atu.VC();
                    // The Graph email is the single parameter value passed to the lookup query.
                    DataTable dt = this.ConsultaDataTable(connection, null, query, new Valor[] { userEmail });
                    if (dt == null || dt.Rows.Count == 0)
                    { throw new Exception(aou.atu.Vc()); }
                    // Only the first returned row is read; any further matches are ignored.
                    usuarioEmpresa = dt.Rows[0][aou.atu.VD()].ToString();
                    if (String.IsNullOrEmpty(usuarioEmpresa))
                    { throw new Exception(aou.atu.Vd()); }
                    // These fields are assigned only after every check above has passed, so a
                    // failed attempt leaves the previous connection state as it was. _usuario
                    // holds the company user, while the stored connection string still carries the
                    // service credentials.
                    this._cadenaConexion = builder.ConnectionString;
                    this._servidor = server;
                    this._baseDatos = database;
                    this._seguridadWindows = false;
                    this._usuario = usuarioEmpresa;
                    this._password = null;
                    this._fechaConexion = System.DateTime.Now;
                    this._conexionSSO = true;
                    this.bla = aou.atu.uw();
                    this.blb = aou.atu.uX();
                    // Both tasks are started but not awaited, so true is returned while they may
                    // still be running.
                    this._tareaCacheAplicacion = new Task(this.ExecuteSqlQueryInBackground);
                    this._tareaCacheAplicacion.Start();
                    this._tareaEsquemaBD = new Task(this.DbSchemaCore);
                    this._tareaEsquemaBD.Start();
                    return true;
                }
            }

            catch (Exception ex)
            {
                // Callers receive only the boolean; the exception message is kept only in this
                // trace.
                this.bkj.Trace(TorvoDex.TracerOrigen.TAdoError, aou.atu.Kb(), aou.atu.VE(), 0, ex.Message);
                return false;
            }
        }
        /// <summary>
        /// The authority is Instance and TenantId joined with no separator, so Instance must end
        /// with one. A new client app is built on every call. When no cached account exists,
        /// FirstOrDefault yields null and the silent call throws MsalUiRequiredException. The
        /// interactive flow then runs with that exception's claims.
        /// </summary>
        private static async Task<string> ObtenerTokenSSO(SSOSettings ssoSettings, string[] scopes)
        {
            string authority = (ssoSettings.Instance + ssoSettings.TenantId);
            IPublicClientApplication app = PublicClientApplicationBuilder.Create(ssoSettings.ClientId).WithAuthority(authority, true).WithDefaultRedirectUri().Build();
            Microsoft.Identity.Client.AuthenticationResult result;
            try
            {
                result = await app.AcquireTokenSilent(scopes, (await app.GetAccountsAsync()).FirstOrDefault()).ExecuteAsync();
            }
            catch(MsalUiRequiredException ex)
            {
                    result = await app.AcquireTokenInteractive(scopes).WithClaims(ex.Claims)
                        .ExecuteAsync();
            }
            return result.AccessToken;
        }
        /// <summary>
        /// GetContextAsync is started before the modal form opens, so a redirect that arrives while
        /// the form is shown is captured. The task's status is checked only after the form closes.
        /// If no request has completed by then, the exception at the end is thrown.
        /// </summary>
        private async Task<string> ObtenerCodigoAutorizacion(FenneNorSettings ssoSettings)
        {
            try
            {
                using (var listener = new HttpListener())
                {
                    // The same string is used as the listener prefix and as the redirect parameter
                    // value below, so the redirect comes back to this listener.
                    listener.Prefixes.Add(aou.atu.Kc());
                    listener.Start();
                    var builder = new UriBuilder()
                    {
                        Scheme = aou.atu.KD(),
                        Host = aou.atu.Kd(),
                        Path = (ssoSettings.Tenant + aou.atu.Ve())
                    };
                    // Parsing an empty query gives a collection whose ToString URL-encodes the
                    // added pairs.
                    var queryParams = System.Web.HttpUtility.ParseQueryString(builder.Query);
                    queryParams.Add(aou.atu.VF(), aou.atu.Hm());
                    queryParams.Add(aou.atu.HO(), ssoSettings.ClientId);
                    queryParams.Add(aou.atu.HP(), aou.atu.Vf());
                    queryParams.Add(aou.atu.Kh(), aou.atu.Kc());
                    builder.Query = queryParams.ToString();
                    TorvoDex.FrmLoginSSO loginForm = new TorvoDex.FrmLoginSSO
                    {
                        IsLogin = true
                    };
                    if (this._frmLogin == null)
                    {
                        this._frmLogin = DraviVex.GalmeTix.Current.GetService<TorvoDex.IFrmLogin>();
                    }
                    loginForm.Bounds = ((Form)(this._frmLogin)).Bounds;
                    loginForm.StartPosition = FormStartPosition.CenterScreen;
                    loginForm.Uri = builder.Uri;
                    var contextTask = listener.GetContextAsync();
                    loginForm.ShowDialog();
                    var contextTaskCompletionStatus = contextTask.Status;
                    if (contextTaskCompletionStatus == TaskStatus.RanToCompletion)
                    {
                        var context = contextTask.Result;

                        // A fixed 200 response is written to the browser before the query is
                        // inspected.
                        context.Response.ContentType = aou.atu.KF();
                        context.Response.StatusCode = 200;
                        var data = Encoding.Default.GetBytes(aou.atu.VG());
                        context.Response.OutputStream.Write(data, 0, data.Length);
                        context.Response.OutputStream.Flush();

                        if (context.Request.QueryString[aou.atu.HM()] != null)
                        {
                            var error = context.Request.QueryString[aou.atu.HM()].ToString();

                            if (context.Request.QueryString[aou.atu.Vg()] != null)
                            {
                                var errorDescription = context.Request.QueryString[aou.atu.Vg()].ToString();
                            }

                            if (context.Request.QueryString[aou.atu.VH()] != null)
                            {
                                var profing = context.Request.QueryString[aou.atu.VH()].ToString();
                            }
                        }

                        // The key read here is the same string that was sent as the value of the
                        // first added parameter. If that key is absent, ToString on null throws,
                        // and the generic catch wraps the exception.
                        string token = context.Request.QueryString[aou.atu.Hm()].ToString();
                        context.Response.Close();
                        // The form is disposed on both exits; the listener is released by the
                        // using block.
                        loginForm.Dispose();
                        return token;
                    }

                    loginForm.Dispose();
                    throw new Exception(aou.atu.Vh());
                }
            }
            catch (AggregateException err)
            {
                // AggregateException messages are expanded by MensajeCompleto and placed between a
                // prefix and a suffix. Other exceptions, including the one thrown above, get only
                // the prefix.
                string error = this.MensajeCompleto(err);
                throw new Exception(aou.atu.VI() + error + aou.atu.M());
            }
            catch (Exception err)
            {
                throw new Exception(aou.atu.VI() + err.Message);
            }
        }
    }
}
