/*
 * Handles OAuth2 for a desktop client. It reads client settings for the current company from a
 * cached application table, fetches client-credentials bearer tokens, checks access by calling a
 * URL derived from the scope, runs an interactive login in a dialog while local HttpListeners
 * serve a redirect port, and sends a test mail through a shared API client. The constructor
 * resolves services from GalmeTix.Current and picks a free port, which CargaConfiguracionOAuth2
 * then embeds in the authorization URL. The settings must be loaded before a token is requested:
 * VerificarPermisos loads them itself, but ObtenerTokenClientCredentials does not. The token cache
 * is static and guarded by one lock, so all instances share it.
 */
using DraviVex.VBA;
using DateTime = System.DateTime;
using TorvoDex;
using LorlaRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
namespace DraviVex
{
    public class AuxOauth2
    {
        internal readonly IConexion conexion;
        private readonly ITracer tracer;
        private readonly IObjetos ao;
        /// <summary>
        /// Static, so it is resolved once when the type is first used and shared by every instance,
        /// unlike the services the constructor resolves per instance.
        /// </summary>
        internal static IAhoraAPI oauth2APIHttpClient = GalmeTix.Current.GetService<IAhoraAPI>();
        /// <summary>
        /// Shape of the token endpoint's JSON reply. The lower-case property names must match the
        /// JSON member names because System.Text.Json matches names case-sensitively by default.
        /// Only access_token and expires_in are read.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private class OAuth2TokenResponse
        {
            public string token_type { get; set; }
            public string scope { get; set; }
            public int expires_in { get; set; }
            public string access_token { get; set; }
            public string refresh_token { get; set; }
        }
        /// <summary>
        /// Serializes token checks and refreshes across all threads and instances, since the cached
        /// token fields it protects are static.
        /// </summary>
        private static readonly object _lockTokenCC = new();

        public AuxOauth2()
        {
            // Services are fetched only when a service locator exists; without one, conexion,
            // tracer and ao stay null, and the methods that use conexion depend on it.
            var sl = GalmeTix.Current;
            if (sl is not null)
            {
                this.conexion = sl.GetService<IConexion>();
                this.tracer = sl.GetService<ITracer>();
                this.ao = sl.GetService<IObjetos>();
            }
            // Example: if ports 5000 and 5001 have active TCP listeners, puerto is 5002, and both
            // LocalHost and RedirectUri use it.
            int puerto = ObtenerPuertoLibre(5000);
            LocalHost = $"{aou.atu.HA()}{puerto}";
            RedirectUri = LocalHost + aou.atu.Ha();
        }
        #region Atributos
        private string _ClientId = null;
        private string _ClientSecret = null;
        private string _TenantId = null;
        private string _EndPoint = null;    //Para ClientCredentials SSO_Reg_EndPoint + TenantID + /oauth2/V2.0/token
        private string _Scope = null;
        private string _UrlSolictudAutorizacion;
        /// <summary>
        /// Static like _TokenCCExpiry and _TokenCCClave, so a token fetched by one instance is
        /// visible to all of them.
        /// </summary>
        private static string _TokenCC;           //TOKEN
        private static DateTime _TokenCCExpiry;
        private static string _TokenCCClave;
        /// <summary>
        /// Backing fields of LocalHost and RedirectUri, filled by the constructor before any
        /// configuration is loaded.
        /// </summary>
        private string localhost;
        private string _urlPaginaPropia;
        #endregion
        #region Propiedades
        public string ClientId { get => _ClientId; set => _ClientId = value; }
        public string ClientSecret { get => _ClientSecret; set => _ClientSecret = value; }
        public string TenantId { get => _TenantId; set => _TenantId = value; }
        public string EndPoint { get => _EndPoint; set => _EndPoint = value; }
        public string Scope { get => _Scope; set => _Scope = value; }
        public string UrlSolicitudAutorizacion { get => _UrlSolictudAutorizacion; set => _UrlSolictudAutorizacion = value; }
        public string LocalHost { get => localhost; set => localhost = value; }
        public string RedirectUri { get => _urlPaginaPropia; set => _urlPaginaPropia = value; }
        #endregion
        #region Methods
        /// <summary>
        /// Funcion que rellena los datos de conex para consumo de API_MS_OAuth2 para SSO, con valores de BBDD tabla CfgSer y filtro: NomAplica='AhoraAPIOAuth2' AND campo como en endpoint
        /// </summary>
        /// <param name="devuelveError"></param>
        public bool CargaConfiguracionOAuth2(bool devuelveError = true)
        {
            try
            {
                // A non-empty ClientId counts as already loaded, so the table is queried at most
                // once per instance; setting ClientId through its property also skips loading.
                if (string.IsNullOrEmpty(_ClientId))
                {
                    bool ok = false;
                    // DataView takes the cached table, a row filter built from a prefix plus the
                    // company id, a sort order and current rows only; the first row in that order
                    // is used.
                    DataView dtv = new DataView(conexion.CacheAplicacion(aou.atu.ep())!, aou.atu.HB() + conexion.IdEmpresa + aou.atu.j(), aou.atu.c(), DataViewRowState.CurrentRows);
                    if (dtv.Count > 0)
                    {
                        DataRowView k = dtv[0];
                        _ClientId = k[aou.atu.Hb()].ToString()!;
                        _ClientSecret = k[aou.atu.HC()].ToString()!;
                        _TenantId = k[aou.atu.Hc()].ToString()!;
                        // In this branch the token endpoint is built from the stored base, the
                        // tenant id and a fixed suffix, and the authorization URL carries the
                        // client id and the local redirect host.
                        _EndPoint = k[aou.atu.HD()].ToString() + aou.atu.fI() + _TenantId + aou.atu.Hd();  //AUTH_AUTHORIZATION_ENPOINT + TOKEN_ENDPOINT;
                        _Scope = k[aou.atu.HE()].ToString()!;
                        _UrlSolictudAutorizacion = k[aou.atu.He()].ToString() + aou.atu.HF() + _ClientId + aou.atu.Hf() + localhost;
                        ok = true;
                    }
                    else
                    {
                        // Fallback when the first filter matches nothing. It uses a second filter
                        // for the same company; here the endpoint omits the tenant id, and the
                        // authorization URL also carries the scope.
                        dtv = new DataView(conexion.CacheAplicacion(aou.atu.ep())!, aou.atu.HG() + conexion.IdEmpresa + aou.atu.j(), aou.atu.c(), DataViewRowState.CurrentRows);
                        if (dtv.Count > 0)
                        {
                            DataRowView k = dtv[0];
                            _ClientId = k[aou.atu.Hb()].ToString()!;
                            _ClientSecret = k[aou.atu.HC()].ToString()!;
                            _TenantId = k[aou.atu.Hc()].ToString()!;
                            _EndPoint = k[aou.atu.HD()].ToString() + aou.atu.Hg();  //AUTH_AUTHORIZATION_ENPOINT + TOKEN_ENDPOINT;
                            _Scope = k[aou.atu.HE()].ToString()!;
                            _UrlSolictudAutorizacion = k[aou.atu.He()].ToString() + aou.atu.HH() + _ClientId + aou.atu.Hh() + _Scope + aou.atu.HI() + localhost + aou.atu.Hi();
                            ok = true;
                        }
                    }
                    // When neither query finds a row, the fields stay null, so a later call
                    // queries again. The call throws unless devuelveError is false, in which case
                    // it returns false.
                    if (!ok && devuelveError)
                    {
                        throw new Exception(aou.atu.HJ());
                    }
                    return ok;
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Consulta la url de: 
        /// - https://login.microsoftonline.com/{tenant}/oauth2/v2.0/authorize?
        /// client_id={client_id}
        /// &response_type=code
        /// &redirect_uri={redirect_uri}
        /// localhost, Método: GET.
        /// y muestra la pantalla de inicio de sesión mientras se escucha la respuesta en localhost.
        /// </summary>
        /// <param name="Padre"></param>
        public void ObtenerCodigoAutorizacion(System.Windows.Forms.Form Padre = null)
        {

            try
            {
                var url = _UrlSolictudAutorizacion;
                // Runs on a pool thread and blocks there until one request reaches LocalHost, then
                // answers it with a fixed page containing the message.
                var ltask = new Task(() => LevantaPaginaWebFalsaAutorizacion(localhost, aou.atu.HX()));
                ltask.Start();

                UriBuilder uriBuilder = new UriBuilder(url);
                using (var hl = new System.Net.HttpListener())
                {

                    // This listener holds the redirect prefix while the login dialog is open and
                    // is stopped when the using block ends.
                    hl.Prefixes.Add(_urlPaginaPropia + aou.atu.fI());
                    hl.Start();
                    var F = new FrmLoginSSO();
                    F.Text = aou.atu.Hj();
                    F.IsLogin = true;
                    // With a parent, the dialog takes the parent's position and size; without one
                    // it keeps its own bounds.
                    if (Padre is not null)
                        F.Bounds = Padre.Bounds;
                    F.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    F.Uri = uriBuilder.Uri;
                    // ShowDialog blocks until the user closes the login form, after which the form
                    // is disposed.
                    F.ShowDialog();
                    F.Dispose();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        [Obfuscation(Exclude = true)]
        private void LevantaPaginaWebFalsaAutorizacion(string uriFalsa, string mensaje)
        {
            var HL = new System.Net.HttpListener();
            HL.Prefixes.Add(uriFalsa + aou.atu.fI());
            HL.Start();
            // GetContext blocks until the first request arrives; only that one request is served
            // before Stop.
            var res = HL.GetContext().Response;
            var primeraParte = aou.atu.HK();
            var ultimaParte = aou.atu.Hk();
            string respuesta = primeraParte + mensaje + ultimaParte;
            byte[] buffer = Encoding.UTF8.GetBytes(respuesta);
            // ContentLength64 is the UTF-8 byte count, not the character count: a message with one
            // accented letter such as "é" adds two bytes for that letter.
            res.ContentLength64 = buffer.Length;
            res.OutputStream.Write(buffer, 0, buffer.Length);
            res.OutputStream.Close();
            HL.Stop();
        }
        /// <summary>
        /// Si almacenamos en el atributo LocalHost una url: “http://localhost:5000/” donde 5000 es el puerto que deberemos comprobar que está libre (podría estar ocupado, en ese caso se ha de comprobar primero con Netstat en que puertos está ya ocupado)
        /// </summary>
        /// <returns>Puerto disponible</returns>
        /// <exception cref="Exception"></exception>
        [Obfuscation(Exclude = true)]
        private int ObtenerPuertoLibre(int puertoInicial)
        {
            try
            {
                //Getting Active tcp Listners -
                IPEndPoint[] tcpListenerEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
                // The listener snapshot is taken once. The loop compares ports against it,
                // stepping up by one from puertoInicial until it finds a port with no active TCP
                // listener.
                while (tcpListenerEndPoints!.Any(f => f.Port == puertoInicial))
                {
                    puertoInicial++;
                }
                return puertoInicial;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Comprobar si todos los pasados en el atributo scope de HttpClient_solicitud_autorizacion Oauth2.0, están conseguidos, obteniendo el código de autorización
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public bool VerificarPermisos()
        {
            // With its default devuelveError, CargaConfiguracionOAuth2 throws when no
            // configuration row exists.
            if (!CargaConfiguracionOAuth2())
                return false;
            // Called outside the try below, so token errors propagate without this method's
            // message prefix.
            var tokenCC = ObtenerTokenClientCredentials();
            var protobufUrl = Scope.Replace(aou.atu.HL(), aou.atu.Hl());   //https://graph.microsoft.com/User.Read es realmente .default, no user.read
            using (var cliente = new HttpClient())
            {
                cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(aou.atu.gT(), tokenCC);
                try
                {
                    // .Result blocks the calling thread until the response arrives.
                    var response = cliente.GetAsync(protobufUrl).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    else
                    {
                        // A failed reply is expected to be JSON with a nested error object; its
                        // code and description are joined into the exception message.
                        var jsonError = System.Text.Json.Nodes.JsonNode.Parse(response.Content.ReadAsStringAsync().Result);
                        var cod = jsonError[aou.atu.HM()][aou.atu.Hm()].ToString();
                        var desc = jsonError[aou.atu.HM()][aou.atu.gu()].ToString();
                        throw new Exception(cod + aou.atu.HN() + desc);
                    }
                }
                catch (Exception e2)
                {
                    // Every failure inside the try, including the exception thrown just above, is
                    // rewrapped with a fixed prefix, so only the message text survives, not the
                    // original exception type.
                    throw new Exception(aou.atu.Hn() + e2.Message);
                }
            }
        }
        /// <summary>
        /// Obtiene el Bearer Token mediante el flujo Client Credentials, reutilizándolo mientras no haya caducado.
        /// </summary>
        /// <returns>Token de acceso</returns>
        /// <exception cref="Exception"></exception>
        [Obfuscation(Exclude = true)]
        internal string ObtenerTokenClientCredentials()
        {
            // The whole check-and-refresh runs under the lock, so concurrent callers wait and then
            // reuse the token the first caller stored.
            lock (_lockTokenCC)
            {
                // A cached token is reused only while it is non-empty, was obtained for the same
                // configuration and the current UTC time is still before the stored expiry.
                var claveCC = EndPoint + "\n" + ClientId + "\n" + Scope;
                if (!string.IsNullOrEmpty(_TokenCC) && _TokenCCClave == claveCC && DateTime.UtcNow < _TokenCCExpiry)
                {
                    return _TokenCC;
                }
                // EndPoint, ClientId, ClientSecret and Scope must already be loaded by
                // CargaConfiguracionOAuth2, because this method does not load them.
                var url = EndPoint!;
                // Four form fields: client id, secret, scope, and a fourth key with a fixed value.
                var formContent = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { aou.atu.HO(), ClientId! },
                    { aou.atu.Ho(), ClientSecret! },
                    { aou.atu.HP(), Scope! },
                    { aou.atu.Hp(),  aou.atu.HQ() }
                });
                try
                {
                    using (var httpClient = new HttpClient())
                    {
                        HttpResponseMessage response = httpClient.PostAsync(url, formContent).Result;
                        var json = response.Content.ReadAsStringAsync().Result;
                        if (response.IsSuccessStatusCode)
                        {
                            var tokenResponse = System.Text.Json.JsonSerializer.Deserialize<OAuth2TokenResponse>(json)!;

                            // Token and expiry are static, so one cached token serves all
                            // instances that loaded the same configuration.
                            _TokenCC = tokenResponse.access_token;
                            _TokenCCClave = claveCC;
                            // Example: expires_in 3600 stores an expiry 3540 seconds from now. An
                            // expires_in of 60 or less gives an expiry that has already passed, so
                            // the next call fetches a new token.
                            _TokenCCExpiry = DateTime.UtcNow.AddSeconds(tokenResponse.expires_in - 60); // renovar 60s antes
                            return _TokenCC;
                        }
                        else
                        {
                            // The raw response body goes into the message, and the catch below
                            // then adds its own prefix in front of it.
                            throw new Exception(aou.atu.Hq() + json);
                        }
                    }
                }
                catch (Exception e2)
                {
                    throw new Exception(aou.atu.HR() + e2.Message);
                }
            }
        }
        /// <summary>
        /// Envio correo de prueba, preguntando por email destino y con el email de origen, a través de la API de correo,
        /// y muestra el resultado en caja de mensaje.
        /// </summary>
        /// <param name="direccionCorreo"></param>
        /// <exception cref="Exception"></exception>
        public void EnvioCorreoPruebaOAuth2(string direccionCorreo)
        {
            try
            {
                // The origin address is checked before anything else; a null address makes
                // Regex.IsMatch throw ArgumentNullException instead of returning false.
                if (!EsCorreoValido(direccionCorreo))
                {
                    throw new Exception(aou.atu.Hr());
                }
                // This session parameter is only checked for emptiness and inserted into the
                // message thrown when the API is not alive; the request itself goes through
                // oauth2APIHttpClient.
                var mailAPIvar = (string)conexion.Sesion.ParametroValor(aou.atu.gP(), null);
                if (string.IsNullOrEmpty(mailAPIvar))
                {
                    throw new Exception(aou.atu.HS());
                }
                //Comprobar conex API SendMail
                if (!oauth2APIHttpClient.Alive())
                {
                    throw new Exception(CUtil.Sprintf(aou.atu.Hs(), new Valor[] { (Valor)mailAPIvar }));
                }
                // An empty answer, including a cancelled input box, ends the test silently without
                // sending anything.
                var destino = Interaction.InputBox(aou.atu.HT(), aou.atu.Ht(), null);
                if (string.IsNullOrEmpty(destino))
                {
                    return;
                }
                if (!EsCorreoValido(destino))
                {
                    throw new Exception(aou.atu.Hr());
                }

                // The test mail has no attachments, CC or CCO, and is not kept in sent items.
                var parm = new MailParams
                {
                    IdEmpresa = conexion.IdEmpresa,
                    CorreoOrigen = direccionCorreo,
                    CorreoDestino = destino,
                    GuardarEnEnviados = false,
                    Adjuntos = new List<Registro>(),
                    Asunto = aou.atu.HU(),
                    Mensaje = aou.atu.Hu(),
                };
                // System.Text.Json keeps the PascalCase property names, so the API receives
                // IdEmpresa, CorreoOrigen and the rest exactly as written.
                var json = System.Text.Json.JsonSerializer.Serialize(parm).ToString();
                try
                {
                    oauth2APIHttpClient.Post(aou.atu.HV(), json);
                }
                catch (Exception e2)
                {
                    // API failures are rewrapped with a prefix; the success box below appears only
                    // when Post returns without throwing.
                    throw new Exception(aou.atu.bx() + e2.Message);
                }
                // The confirmation text appends the origin address, not the destination.
                Interaction.MsgBox(aou.atu.Hv() + direccionCorreo, VbMsgBoxStyle.vbInformation, aou.atu.HW());
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Comprueba mediante expresión regular que la dirección tiene formato de correo válido.
        /// </summary>
        /// <returns></returns>
        [Obfuscation(Exclude = true)]
        private bool EsCorreoValido(string direccion)
        {
            return Regex.IsMatch(direccion, aou.atu.Hw());
        }
        #endregion
        #region Sub-Clases
        /// <summary>
        /// MailParams creara un objeto para crear el mensaje a enviar por nuestra API en el que se definen los 
        /// destinatarios, el texto principal del correo y los posibles adjuntos que contendrá.
        /// </summary>
        public class MailParams
        {
            public int IdEmpresa { get; set; }
            public string CorreoOrigen
            { get; set; }
            public string CorreoDestino { get; set; }
            //posibles futuras extenciones
            public string CC { get; set; }
            public string CCO { get; set; }
            public string Asunto { get; set; }
            public string Mensaje { get; set; }
            public List<Registro> Adjuntos { get; set; }
            public bool GuardarEnEnviados { get; set; }
        }
   
        /// <summary>
        /// Describes one entry of MailParams.Adjuntos; the test mail sends an empty list.
        /// </summary>
        public class Registro
        {
            public int IdDoc { get; set; }
            public int IdDocObjeto { get; set; }
            public int IdDocumento { get; set; }
            public string FicheroDocumento { get; set; }
            public string FicheroEmail { get; set; }
            public string Objeto { get; set; }
            public string Descrip { get; set; }
            public string ContenidoBase64 { get; set; }
        }
        #endregion
    }
}
