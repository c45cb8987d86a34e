/*
 * Wraps this client's calls to the electronic invoicing REST API: a set of session checks, a login
 * that returns a bearer token, and then one POST per operation. Both public operations first run
 * ComprobacionesBasicasAPI, which reads the service host, host name and API address from session
 * parameters into private fields. Each operation then builds an EFacturaParams body from those
 * fields, appends the request suffix to the API address if it is missing, and logs in only while
 * no token is held. The token, the connection and the failure flag belong to the instance, so one
 * reused EFacturaAux logs in once and shows the configuration error box once.
 * EnvioObjetosElectronicos traces errors outside test mode, while ModificarServicio lets them
 * reach the caller and can fill ListaCertificados.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading.Tasks;
using DraviVex.VBA;
using TorvoDex.Flujos;
using TorvoDex;

namespace DraviVex
{
    /// <summary>
    /// Clase auxiliar que agrupa toda la cmajoryunicación con el API Restful para realizar las comprobaciones necesarias y el envĒo de los objetos electr≤nicos
    /// </summary>
    public class EFacturaAux
    {

        #region Configurar credenciales de Autofirma / certificados almacenados para seleccionar en factura electrónica

        /// <summary>
        /// Filled only by ModificarServicio with EAccionServicio.SolicitarCertificados, from the
        /// JSON body of a successful response; until then it stays null.
        /// </summary>
        private StoredCertificate[] _ListaCertificados;

        /// <summary>
        /// Lista de certificados disponibles en el sistema
        /// </summary>
        public StoredCertificate[] ListaCertificados
        {
            get { return _ListaCertificados; }
            set { _ListaCertificados = value; }
        }

        #endregion Configurar credenciales de Autofirma / certificados almacenados para seleccionar en factura electrónica


        /// <summary>
        /// Bearer token from the login endpoint. While it is null, each operation logs in first;
        /// once set, every later call on this instance reuses it, as nothing here clears it.
        /// </summary>
        private string mToken;
        /// <summary>
        /// ComprobacionesBasicasAPI copies these from session parameters on every call, so a change
        /// in those parameters is picked up at the next check.
        /// </summary>
        private string mServidorServicio;
        private string mServidorServicioNombre;
        /// <summary>
        /// API base address. The operations append the request suffix to it in place, and the next
        /// check reads the unsuffixed parameter again.
        /// </summary>
        private string mServidorAPI;
        /// <summary>
        /// Resolved lazily on the first check and kept afterwards. The other members use it
        /// directly, so ComprobacionesBasicasAPI must run before them.
        /// </summary>
        private IConexion vConexion;
        /// <summary>
        /// Set to true by the first failed check, so later failures return false without showing
        /// the same message box again; nothing in this class sets it back to false.
        /// </summary>
        private bool mLoginBBDDFallido;

        #region Propiedades

        /// <summary>
        /// Token de autorizaci≤n a las llamadas a la API de EFactura
        /// </summary>
        private string Token
        {
            // Private accessor over mToken; a null value is what triggers the login request in
            // both operations.
            get { return mToken; }
            set { mToken = value; }
        }

        /// <summary>
        /// Servidor o IP donde est· instalado el servidor de servicios e-Factura
        /// </summary>
        private string ServidorServicio
        {
            get { return mServidorServicio; }
            set { mServidorServicio = value; }
        }

        /// <summary>
        /// Nombre del servidor+instancia donde est· instalado el servidor de servicios e-Factura
        /// (para poder conectar con la base de datos si es necesario
        /// </summary>
        private string ServidorServicioNombre
        {
            get { return mServidorServicioNombre; }
            set { mServidorServicioNombre = value; }
        }

        /// <summary>
        /// Servidor o IP donde est· instalada la API de EFactura
        /// </summary>
        private string ServidorAPI
        {
            get { return mServidorAPI; }
            set { mServidorAPI = value; }
        }

        #endregion Propiedades

        #region GestiÎn API

        /// <summary>
        /// Realiza las comprobaciones b·sicas para poder cmajorymenzar a usar los servicios API Restful
        /// </summary>
        public bool ComprobacionesBasicasAPI()
        {
            // The service lookup happens only when no connection is held yet, which makes this
            // method the point where vConexion gets its value.
            if (vConexion == null)
            {
                GalmeTix vService = GalmeTix.Current;
                vConexion = vService.GetService<IConexion>();
            }

            // Both boolean parameters must be true. They are checked in this order and the first
            // false one ends the method, so a session with both flags off reports only the first.
            if (!vConexion.Sesion.ParametroBool(ParametroFacNoCobrado.EfacturaActiva))
            {
                // The message box appears only when no earlier check on this instance has failed;
                // either way the flag is then raised and the method returns false.
                if (!mLoginBBDDFallido) VBA.Interaction.MsgBox(vConexion.Traducir(0, "Parámetro EfacturaActiva en Usuario ˇFALSO! - Contacte con su Dpto. informßtica para activarla."), VbMsgBoxStyle.vbCritical, vConexion.Traducir(0, "Error acceso API EFactura") );
                mLoginBBDDFallido = true;
                return false;
            }

            if (!vConexion.Sesion.ParametroBool(ParametroFacNoCobrado.EfacturaActivaSRV))
            {
                if (!mLoginBBDDFallido) VBA.Interaction.MsgBox(vConexion.Traducir(0, "Parámetro EfacturaActivaSRV en Racional ˇFALSO! - Contacte con su Dpto. informßtica para activarla."), VbMsgBoxStyle.vbCritical, vConexion.Traducir(0, "Error acceso API EFactura"));
                mLoginBBDDFallido = true;
                return false;
            }

            // The host value is converted with ToString and trimmed, so a value made only of
            // spaces becomes empty and fails the IsNullOrEmpty test below.
            ServidorServicio = vConexion.Sesion.ParametroValor(ParametroFacNoCobrado.EfacturaSRVNombreIP).ToString().Trim();
            if (string.IsNullOrEmpty(ServidorServicio))
            {
                if (!mLoginBBDDFallido) VBA.Interaction.MsgBox(vConexion.Traducir(0, "Parámetro EfacturaSRVNombreIP en Racional no tiene Valor - Contacte con su Dpto. informßtica para indicarlo."), VbMsgBoxStyle.vbCritical, vConexion.Traducir(0, "Error acceso API EFactura"));
                mLoginBBDDFallido = true;
                return false;
            }

            // Same treatment as the host: trimmed text, rejected when empty.
            ServidorServicioNombre = vConexion.Sesion.ParametroValor(ParametroFacNoCobrado.EfacturaSRVNombreHost).ToString().Trim();
            if (string.IsNullOrEmpty(ServidorServicioNombre))
            {
                if (!mLoginBBDDFallido) VBA.Interaction.MsgBox(vConexion.Traducir(0, "Parámetro EfacturaSRVNombreHost en Racional no tiene Valor - Contacte con su Dpto. informßtica para indicarlo."), VbMsgBoxStyle.vbCritical, vConexion.Traducir(0, "Error acceso API EFactura"));
                mLoginBBDDFallido = true;
                return false;
            }

            // Unlike the two values above, this one is cast directly to string and not trimmed. A
            // non-string parameter value therefore throws InvalidCastException here instead of
            // failing the empty test.
            ServidorAPI = (string)vConexion.Sesion.ParametroValor(ParametroFacNoCobrado.EfacturaSRVAPI);
            if (string.IsNullOrEmpty(ServidorAPI))
            {
                if (!mLoginBBDDFallido) VBA.Interaction.MsgBox(vConexion.Traducir(0, "Parámetro EfacturaSRVAPI en Racional no tiene Valor - Contacte con su Dpto. informßtica para indicarlo."), VbMsgBoxStyle.vbCritical, vConexion.Traducir(0, "Error acceso API EFactura"));
                mLoginBBDDFallido = true;
                return false;
            }

            // Reaching here means the three address fields hold non-empty values for the current
            // call.
            return true;
        }


        /// <summary>
        /// Enviar objetos electrÑnicos que est·n pendientes de envÌo
        /// </summary>
        public int EnvioObjetosElectronicos(bool aDameFrecuencia = false, string aInstruccion = "SEND", bool aModoTest = false)
        {
            // The outer try decides how failures surface. With aModoTest false, every exception,
            // including the wrapped ones thrown below, is traced and the method returns 0; with
            // aModoTest true it is rethrown. aDameFrecuencia picks the frequency request instead
            // of the send request, and aInstruccion is passed through in the body.
            try
            {
                // A failed configuration check returns 0 without any request, the same value a
                // successful send returns.
                if (!ComprobacionesBasicasAPI()) return 0;

                // Request body shared by the send and frequency requests; it carries the two
                // service addresses read by the check and the caller's instruction.
                EFacturaParams Parametros = new EFacturaParams
                {
                    ServidorServicio = this.ServidorServicio,
                    ServidorServicioNombre = this.ServidorServicioNombre,
                    Instruccion = aInstruccion
                };


                // The suffix is appended only when missing, so an address already configured with
                // it is not doubled. Because the check re-reads the parameter on each call, this
                // test runs again every time.
                if (!ServidorAPI.EndsWith(Cadena.EFacturaPeticionComplemento))
                {
                    ServidorAPI = ServidorAPI + Cadena.EFacturaPeticionComplemento;
                }

                // Any exception from here on is wrapped in a new exception whose message is the
                // generation prefix followed by the inner exception's text. That includes an
                // AggregateException from a failed request task and the exceptions built below.
                try
                {
                    // A new handler and client are created and disposed on every call; only the
                    // token outlives them.
                    using (var handlerRequest = new HttpClientHandler())
                    {
                        // Manual means the handler does not pick a client certificate from the
                        // store on its own, and none are added to its collection here.
                        handlerRequest.ClientCertificateOptions = ClientCertificateOption.Manual;
                        // The server certificate is accepted only when the TLS policy check
                        // reports no errors.
                        handlerRequest.ServerCertificateCustomValidationCallback = (httpRequestMessage, c, f, g) => g == System.Net.Security.SslPolicyErrors.None;

                        using (var client = new HttpClient(handlerRequest))
                        {
                            // Login runs only while no token is held. For SSO connections the
                            // password goes in iPwdSSO together with the SSO login; otherwise it
                            // goes in iPwd. The unused fields are left null.
                            if (Token == null)
                            {
                                var vBody = new { 
                                    iUsuario = vConexion.UsuarioActual, 
                                    iPwd = vConexion.ConexionSSO ? null : vConexion.PwdActual,
                                    iProveedorServicio = Cadena.EFacturaProveedorServicio,
                                    iIDDocSesion = vConexion.Sesion.IdDocSesion,
                                    iLoginSSO = vConexion.ConexionSSO ? vConexion.LoginActual : null,
                                    iPwdSSO = vConexion.ConexionSSO ? vConexion.PwdActual : null,
                                    iSeguridadWindows = vConexion.SeguridadWindows
                                };

                                // Task.WaitAll blocks the calling thread until the response
                                // arrives. A transport failure surfaces here as an
                                // AggregateException, which the wrapping handler catches.
                                var vTaskLogin = client.PostAsJsonAsync(this.ServidorAPI + Cadena.eFacturaPeticionEndPoint01, vBody);
                                Task.WaitAll(new[] { vTaskLogin });

                                try
                                {
                                    // A non-success status throws HttpRequestException, which
                                    // sends control to the catch below, where the error body is
                                    // parsed.
                                    vTaskLogin.Result.EnsureSuccessStatusCode();
                                    string vJsonResult = vTaskLogin.Result.Content.ReadAsStringAsync().Result;
                                    dynamic vResult = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                    // The token is read from the field named by CTEResultadoToken
                                    // in the JSON response.
                                    Token = vResult[Cadena.CTEResultadoToken];
                                }
                                catch (HttpRequestException)
                                {
                                    // The error body must nest the message as response, error,
                                    // detail, each key named by a Cadena constant; that detail
                                    // text becomes the new exception's message.
                                    string vJsonResult = vTaskLogin.Result.Content.ReadAsStringAsync().Result;
                                    dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                    throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoRespuesta][Cadena.CTEResultadoError][Cadena.CTEResultadoDetalle]);

                                }


                            }

                            // The header is set on every call because the client is new each time;
                            // the token value comes from this login or an earlier one.
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Cadena.eFacturaAutorizationBearer, Token);

                            // Without aDameFrecuencia, the send endpoint is called and the method
                            // returns 0 on success. Otherwise the frequency endpoint is called and
                            // its number is returned.
                            if (!aDameFrecuencia)
                            {
                                var vTaskEnvioObjeto = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndEnviarObjetoElectronico, Parametros);
                                Task.WaitAll(new[] { vTaskEnvioObjeto });

                                try
                                {
                                    // The body is read before the status is tested so that it is
                                    // available to build the error message.
                                    string vJsonResult = vTaskEnvioObjeto.Result.Content.ReadAsStringAsync().Result;

                                    // On a non-success status, the code field of the JSON body
                                    // becomes the exception message, which the wrapping catch then
                                    // prefixes.
                                    if (!vTaskEnvioObjeto.Result.IsSuccessStatusCode)
                                    {
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                        throw new System.Exception(vRespuestaJson[Cadena.CTEResultadoCodigo].ToString());
                                    }
                                    else
                                    {
                                        // A successful send yields 0, so the return value alone
                                        // does not tell it apart from a failed check or a traced
                                        // error.
                                        return 0;
                                    }
                                }
                                catch (HttpRequestException)
                                {
                                    // This handler takes its message from the field named by
                                    // CTEResultadoToken in the body.
                                    string vJsonResult = vTaskEnvioObjeto.Result.Content.ReadAsStringAsync().Result;
                                    dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                    throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                }
                            }
                            else
                            {
                                // The frequency request posts the same body as the send request,
                                // to a different endpoint.
                                var vTaskDameFrecuencia = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndDameFrecuenciaUsoMinimo, Parametros);
                                Task.WaitAll(new[] { vTaskDameFrecuencia });

                                try
                                {
                                    string vJsonResult = vTaskDameFrecuencia.Result.Content.ReadAsStringAsync().Result;
                                    int vIntResult = 0;

                                    // A failure uses the message field from the body; when that
                                    // field is absent, the exception text falls back to the task's
                                    // ToString.
                                    if (!vTaskDameFrecuencia.Result.IsSuccessStatusCode)
                                    {
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);

                                        dynamic vMensajeStr = vRespuestaJson[Cadena.CTEResultadoMensaje];
                                        if (vMensajeStr != null)
                                        {
                                            throw new System.Exception(vMensajeStr.ToString());
                                        }
                                        else
                                        {
                                            throw new System.Exception(vTaskDameFrecuencia.ToString());
                                        }
                                    }
                                    else
                                    {
                                        // A successful body must be plain integer text. A body of
                                        // 15 returns 15, while a body holding the number in quotes
                                        // fails TryParse and is thrown as the message.
                                        if (int.TryParse(vJsonResult, out vIntResult))
                                        {
                                            return vIntResult;
                                        }
                                        else
                                        {
                                            throw new System.Exception(vJsonResult);
                                        }
                                    }
                                }
                                catch (HttpRequestException)
                                {
                                    string vJsonResult = vTaskDameFrecuencia.Result.Content.ReadAsStringAsync().Result;
                                    dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                    throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Concatenating ex uses its ToString, so the new message holds the inner type,
                    // message and stack trace.
                    throw new System.Exception(Cadena.eFacturaExceptionGeneracionObjeto + ex);
                }

            }
            catch (System.Exception ex)
            {
                // In test mode the wrapped exception escapes to the caller. Otherwise its message
                // is written to the trace and the method falls through to return 0.
                if (aModoTest) throw;
                vConexion.Tr.Trace(TracerOrigen.TError, "Procedimiento EnvioObjetosElectronicos de EFacturaAux", "Compruebe si existen objetos electrÑnicos pendientes en la cola.\n\nMMI0002\n\n", 0, ex.Message, false);
            }

            // Reached after a traced error, giving 0 as for every other outcome except a parsed
            // frequency.
            return 0;
        }

        /// <summary>
        /// Acciones de mantenimiento disponibles sobre los servicios de facturaciÑn electrÑnica
        /// </summary>
        public enum EAccionServicio { 
            /// <summary>
            /// Each value maps to one endpoint in ModificarServicio's switch; only Estado reports
            /// failure as false instead of throwing.
            /// </summary>
            Estado,
            Iniciar,
            Parar,
            Reiniciar,
            SolicitarCertificados
        }

        /// <summary>
        /// Realiza llamadas a mÚtodos API Restful para mantenimiento de los servicios de facturaciÑn electrÑnica
        /// </summary>
        public bool ModificarServicio(EAccionServicio aAccionServicio)
        {
            // Unlike EnvioObjetosElectronicos, every catch in this method rethrows, so request
            // errors and the exceptions built below reach the caller unchanged. False comes back
            // only from a failed check, a non-success status on Estado, or an action value outside
            // the switch.
            try
            {
                // A failed configuration check returns false before any request, after showing at
                // most one message box per instance.
                if (!ComprobacionesBasicasAPI()) return false;

                // The instruction here is fixed to RecursoMFG1170 for every action instead of
                // coming from the caller.
                EFacturaParams Parametros = new EFacturaParams
                {
                    ServidorServicio = this.ServidorServicio,
                    ServidorServicioNombre = this.ServidorServicioNombre,
                    Instruccion = Cadena.RecursoMFG1170
                };


                // Same suffix rule as in EnvioObjetosElectronicos, applied after each fresh read
                // of the address.
                if (!ServidorAPI.EndsWith(Cadena.EFacturaPeticionComplemento))
                {
                    ServidorAPI = ServidorAPI + Cadena.EFacturaPeticionComplemento;
                }

                try
                {
                    using (var handlerRequest = new HttpClientHandler())
                    {
                        handlerRequest.ClientCertificateOptions = ClientCertificateOption.Manual;
                        handlerRequest.ServerCertificateCustomValidationCallback = (httpRequestMessage, c, f, g) => g == System.Net.Security.SslPolicyErrors.None;

                        using (var client = new HttpClient(handlerRequest))
                        {
                            // Login works as in EnvioObjetosElectronicos; a token obtained by
                            // either method serves the other on the same instance.
                            if (Token == null)
                            {
                                var vBody = new
                                {
                                    iUsuario = vConexion.UsuarioActual,
                                    iPwd = vConexion.ConexionSSO ? null : vConexion.PwdActual,
                                    iProveedorServicio = Cadena.EFacturaProveedorServicio,
                                    iIDDocSesion = vConexion.Sesion.IdDocSesion,
                                    iLoginSSO = vConexion.ConexionSSO ? vConexion.LoginActual : null,
                                    iPwdSSO = vConexion.ConexionSSO ? vConexion.PwdActual : null,
                                    iSeguridadWindows = vConexion.SeguridadWindows
                                };

                                var vTaskLogin = client.PostAsJsonAsync(this.ServidorAPI + Cadena.eFacturaPeticionEndPoint01, vBody);
                                Task.WaitAll(new[] { vTaskLogin });

                                try
                                {
                                    vTaskLogin.Result.EnsureSuccessStatusCode();
                                    string vJsonResult = vTaskLogin.Result.Content.ReadAsStringAsync().Result;
                                    dynamic vResult = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                    Token = vResult[Cadena.CTEResultadoToken];
                                }
                                catch (HttpRequestException)
                                {
                                    string vJsonResult = vTaskLogin.Result.Content.ReadAsStringAsync().Result;
                                    dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                    // Unlike in EnvioObjetosElectronicos, this error detail is not
                                    // wrapped with the generation prefix, since the outer catches
                                    // only rethrow.
                                    throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoRespuesta][Cadena.CTEResultadoError][Cadena.CTEResultadoDetalle]);
                                }


                            }

                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Cadena.eFacturaAutorizationBearer, Token);

                            // Each case posts the shared body to its own endpoint and ends in a
                            // return or a throw, so no case falls into the next.
                            switch (aAccionServicio)
                            {

                                case EAccionServicio.Estado:

                                    var vTaskGetStatus = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndEstado, Parametros);
                                    Task.WaitAll(new[] { vTaskGetStatus });

                                    try
                                    {
                                        string vJsonResult = vTaskGetStatus.Result.Content.ReadAsStringAsync().Result;
                                        // Status comes purely from the HTTP result: any success
                                        // code gives true and any other gives false; the body is
                                        // read but not inspected.
                                        if (!vTaskGetStatus.Result.IsSuccessStatusCode)
                                        {
                                            return false;
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                    catch (HttpRequestException)
                                    {
                                        string vJsonResult = vTaskGetStatus.Result.Content.ReadAsStringAsync().Result;
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                        throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                    }

                                case EAccionServicio.Iniciar:
                                    var vTaskIniciarServicio = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndIniciarServicio, Parametros);
                                    Task.WaitAll(new[] {vTaskIniciarServicio});

                                    try
                                    {
                                        string vJsonResult = vTaskIniciarServicio.Result.Content.ReadAsStringAsync().Result;

                                        // Start, stop and restart share one pattern: a non-success
                                        // status throws with the code field of the JSON body, and
                                        // success returns true.
                                        if (!vTaskIniciarServicio.Result.IsSuccessStatusCode)
                                        {
                                            string HttpResult = vTaskIniciarServicio.Result.Content.ReadAsStringAsync().Result;
                                            dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(HttpResult);
                                            throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoCodigo].ToString());
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                    catch (HttpRequestException)
                                    {
                                        // This handler takes its message from the field named by
                                        // CTEResultadoToken in the body, as in the other cases.
                                        string vJsonResult = vTaskIniciarServicio.Result.Content.ReadAsStringAsync().Result;
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                        throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                    }

                                case EAccionServicio.Parar:
                                    var vTaskPararServicio = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndPararServicio, Parametros);
                                    Task.WaitAll(new[] { vTaskPararServicio});

                                    try
                                    {
                                        string vJsonResult = vTaskPararServicio.Result.Content.ReadAsStringAsync().Result;

                                        if (!vTaskPararServicio.Result.IsSuccessStatusCode)
                                        {
                                            string HttpResult = vTaskPararServicio.Result.Content.ReadAsStringAsync().Result;
                                            dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(HttpResult);
                                            throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoCodigo].ToString());
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                    catch (HttpRequestException)
                                    {
                                        string vJsonResult = vTaskPararServicio.Result.Content.ReadAsStringAsync().Result;
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                        throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                    }

                                case EAccionServicio.Reiniciar:
                                    var vTaskReiniciarServicio = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndReiniciarServicio, Parametros);
                                    Task.WaitAll(new[] { vTaskReiniciarServicio });

                                    try
                                    {
                                        string vJsonResult = vTaskReiniciarServicio.Result.Content.ReadAsStringAsync().Result;

                                        if (!vTaskReiniciarServicio.Result.IsSuccessStatusCode)
                                        {
                                            string HttpResult = vTaskReiniciarServicio.Result.Content.ReadAsStringAsync().Result;
                                            dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(HttpResult);
                                            throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoCodigo].ToString());
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                    catch (HttpRequestException)
                                    {
                                        string vJsonResult = vTaskReiniciarServicio.Result.Content.ReadAsStringAsync().Result;
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                        throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                    }
                                #region Configurar credenciales de Autofirma / certificados almacenados para seleccionar en factura electrónica

                                case EAccionServicio.SolicitarCertificados:
                                    // The certificate list request uses the same body and bearer
                                    // header as the other actions.
                                    var vTaskSolicitarCertificados = client.PostAsJsonAsync(this.ServidorAPI + Cadena.EFacturaEndListarCertificados, Parametros);
                                    Task.WaitAll(new[] { vTaskSolicitarCertificados });

                                    try
                                    {
                                        string vJsonResult = vTaskSolicitarCertificados.Result.Content.ReadAsStringAsync().Result;

                                        if (!vTaskSolicitarCertificados.Result.IsSuccessStatusCode)
                                        {
                                            string HttpResult = vTaskSolicitarCertificados.Result.Content.ReadAsStringAsync().Result;
                                            dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(HttpResult);
                                            throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoCodigo].ToString());
                                        }
                                        else
                                        {
                                            // The successful body is deserialized as an array of
                                            // StoredCertificate into ListaCertificados, replacing
                                            // any earlier list; an empty JSON array gives an empty
                                            // list.
                                            ListaCertificados = Newtonsoft.Json.JsonConvert.DeserializeObject<StoredCertificate[]>(vJsonResult);
                                            return true;
                                        }
                                    }
                                    catch (HttpRequestException)
                                    {
                                        string vJsonResult = vTaskSolicitarCertificados.Result.Content.ReadAsStringAsync().Result;
                                        dynamic vRespuestaJson = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(vJsonResult);
                                        throw new System.Exception((string)vRespuestaJson[Cadena.CTEResultadoToken].ToString());
                                    }
                                    break;

                                #endregion Configurar credenciales de Autofirma / certificados almacenados para seleccionar en factura electrónica
                            }

                        }

                    }
                }
                catch (HttpRequestException)
                {
                    // These handlers rethrow without wrapping, which keeps the original stack
                    // trace.
                    throw;
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
            catch (HttpRequestException)
            {
                throw;
            }
            catch (System.Exception)
            {
                throw;
            }

            // Reached only when aAccionServicio is not one of the five declared values, for
            // example a value cast from an integer outside the enum, since every case returns or
            // throws.
            return false;
        }

        #endregion

    }

}
