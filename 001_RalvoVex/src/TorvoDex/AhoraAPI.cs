using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;

namespace TorvoDex;

/// <summary>
/// Pseudocontrolador que implementa las llamadas a la consola API.
/// </summary>
public class AhoraAPI : IAhoraAPI {
    private IConexion bil; // Conexión actual

    /// <summary>
    /// Dirección a la que se enviarán las peticiones.
    /// </summary>
    public string Url {
        get {
            // A missing parameter gives null, which passes through unchanged; only a non-empty
            // value gets a trailing slash.
            string v = (string)bil.Sesion.ParametroValor("_AUTH_SUBURL"); // Url de autenticación
            if (!string.IsNullOrEmpty(v) && !v.EndsWith("/")) {
                v += "/";
            }
            return v;
        }
    }

    string token;

    /// <summary>
    /// Crea una instancia de esta clase con la conexión recibida
    /// </summary>
    /// <param name="conexion">Conexión a usar</param>
    public AhoraAPI(IConexion conexion) {
        try {
            bil = conexion; // Guardamos la conexión
        } catch(Exception) {
            throw;
        }
    }

    /// <summary>
    /// Check si la Url de la API existe
    /// </summary>
    /// <returns>true si la Url de la API está disponible</returns>
    public bool Alive() {
        try {
            // Alive never throws: a missing Url, a network failure or a non-2xx status all end in
            // false.
            if (Url == "") {

                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            // Each call builds and disposes its own TLS 1.2-only handler and client, so no
            // connection or header is shared between calls.
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            using Task<System.Net.Http.HttpResponseMessage> task = client.GetAsync(Url + "api/alive");
            // Blocks the calling thread until the response arrives; Result is read only after this
            // wait.
            Task.WaitAll(task);
            try {
                // EnsureSuccessStatusCode throws HttpRequestException for any non-2xx status,
                // which the catch below turns into false.
                task.Result.EnsureSuccessStatusCode();
                return true;
            } catch(HttpRequestException) {
                return false;
            }
        } catch(Exception) {

            return false;
        }
    }

    /// <summary>
    /// Realiza una llamada GET al controlador y método dados
    /// </summary>
    /// <param name="controller">Parte de la url después del segmento de la app/api</param>
    /// <returns>Objeto dinámico recibido</returns>
    public object Get(string controller) {
        try {
            if(Url == "") {

                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            string url = Url + controller; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler); 
            // Reading Token here can itself make the authentication request, so the login call
            // runs before the GET and its errors surface from this line.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            using Task<System.Net.Http.HttpResponseMessage> task = client.GetAsync(url); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la llamada ha sido correcta
                return
                    Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync() // Convertimos la respuesta a cadena
                    .Result)
                     ?? throw new Exception("Llamada no retorna datos."); // Deserializamos el contenido
            } catch(HttpRequestException) {
                // The error body is deserialized so the server's own JSON message is placed after
                // the failing URL.
                throw new Exception("Ha ocurrido un error en " + url + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync().Result));
            }
        } catch(Exception) {

            throw;
        }
    }

    /// <summary>
    /// Returns the response body as raw bytes with no JSON handling, for file downloads.
    /// </summary>
    public byte[] GetFile(string controller) {
        try {
            if(Url == "") {
                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            string url = Url + controller; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            using Task<System.Net.Http.HttpResponseMessage> task = client.GetAsync(url); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try {
                task.Result.EnsureSuccessStatusCode();
                // The body is read only after the status check, so a failed call never returns
                // error text as file bytes.
                Task<byte[]> t = task.Result.Content.ReadAsByteArrayAsync();
                Task.WaitAll(t);
                return t.Result;
            } catch(HttpRequestException) {
                // On failure the body is shown as raw text, not deserialized, since a file
                // endpoint's error may not be JSON.
                string jsonResult = task.Result.Content.ReadAsStringAsync().Result;
                throw new Exception($"Ha ocurrido un error en {url}:{Environment.NewLine}{jsonResult}");
            }
        } catch(Exception) {
            throw;
        }
    }

    /// <summary>
    /// Realiza una llamada POST al controlador y método dados con los parámetros optativos suministrados.
    /// </summary>
    /// <param name="controller">Parte de la url después del segmento de la app/api</param>
    /// <param name="jsonParams">Parámetros JSON a pasar</param>
    /// <returns>Objeto dinámico recibido</returns>
    public object Post(string controller, string? jsonParams) {
        try {
            if(Url == "") {

                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            string url = Url + controller; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            // A null jsonParams sends the POST with no body at all, not an empty JSON document.
            var content =
                jsonParams == null ?
                null :
                new StringContent(jsonParams, Encoding.UTF8, "application/json"); // Construimos el contenido de la petición
            using Task<System.Net.Http.HttpResponseMessage> task = client.PostAsync(url, content); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la llamada ha sido correcta
                return
                    Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync() // Convertimos la respuesta a cadena
                    .Result)
                     ?? throw new Exception("Llamada no retorna datos."); // Deserializamos el contenido
            } catch(HttpRequestException) {
                throw new Exception("Ha ocurrido un error en " + url + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync().Result));
            }
        } catch(Exception) {

            throw;
        }
    }
    /// <summary>
    /// Realiza una llamada POST al controlador y método dados con el formulario multiparte suministrado.
    /// </summary>
    /// <param name="controller">Parte de la url después del segmento de la app/api</param>
    /// <param name="form">Contenido multiparte a enviar</param>
    /// <returns>Objeto dinámico recibido</returns>
    public object Post_MultipoartFormDataContent(string controller, MultipartFormDataContent form) {
        try {
            if(Url == "") {

                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            string url = Url + controller; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            using Task<System.Net.Http.HttpResponseMessage> task = client.PostAsync(url, form); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la llamada ha sido correcta
                return
                    Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync() // Convertimos la respuesta a cadena
                    .Result)
                     ?? throw new Exception("Llamada no retorna datos."); // Deserializamos el contenido
            } catch(HttpRequestException) {
                throw new Exception("Ha ocurrido un error en " + url + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync().Result));
            }
        } catch(Exception) {

            throw;
        }
    }

    /// <summary>
    /// Realiza una llamada GET al controlador y método dados
    /// </summary>
    /// <param name="controller">Parte de la url después del segmento de la app/api</param>
    /// <param name="listaClientId">Valor del parámetro listaClientId</param>
    /// <returns>Cadena recibida</returns>
    public string Get_str(string controller, string listaClientId) {
        try {
            if (Url == "")
            {
                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            // listaClientId is appended as it is, so it must already be valid in a query string.
            string url = Url + controller + "?listaClientId=" + listaClientId; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler
            {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            using Task<System.Net.Http.HttpResponseMessage> task = client.GetAsync(url); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try
            {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la llamada ha sido correcta
                // The body is returned as raw text; no JSON parsing is done on success.
                return task.Result.Content.ReadAsStringAsync().Result;
            }
            catch (HttpRequestException)
            {
                throw new Exception("Ha ocurrido un error en " + url + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync().Result));
            }
        } catch(Exception) {

            throw;
        }
    }

    /// <summary>
    /// Realiza una llamada PUT al controlador y método dados con los parámetros optativos suministrados.
    /// </summary>
    /// <param name="controller">Parte de la url después del segmento de la app/api</param>
    /// <param name="jsonParams">Parámetros JSON a pasar</param>
    /// <returns>Objeto dinámico recibido</returns>
    public object Put(string controller, string? jsonParams) {
        try {
            if(Url == "") {

                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            string url = Url + controller; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            // The body is labelled application/json, as in Post.
            var content =
                jsonParams == null ?
                null :
                new StringContent(jsonParams, Encoding.UTF8, "application/json"); // Construimos el contenido de la petición
            using Task<System.Net.Http.HttpResponseMessage> task = client.PutAsync(url, content); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la llamada ha sido correcta
                return
                    Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync() // Convertimos la respuesta a cadena
                    .Result)
                     ?? throw new Exception("Llamada no retorna datos."); // Deserializamos el contenido
            } catch(HttpRequestException) {
                throw new Exception("Ha ocurrido un error en " + url.Split('?')[0] + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync().Result));
            }
        } catch(Exception) {

            throw;
        }
    }

    /// <summary>
    /// Sends a DELETE and returns the response body as raw text, which is an empty string when the
    /// server sends no body.
    /// </summary>
    public string Delete(string controller)
    {
        try
        {
            if (Url == "")
            {
                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            string url = Url + controller; // Generamos la url final a llamar
            using var handler = new System.Net.Http.HttpClientHandler
            {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12

            };
            using HttpClient client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.Token); // Encabezado de autorización JWT
            using Task<System.Net.Http.HttpResponseMessage> task = client.DeleteAsync(url); // Realizamos la petición HTTP
            Task.WaitAll(task);
            try
            {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la llamada ha sido correcta
                // The body is returned without deserializing, so callers get exactly what the
                // server sent.
                return (task.Result.Content.ReadAsStringAsync().Result);

            }
            catch(HttpRequestException)
            {
                throw new Exception("Ha ocurrido un error en " + url + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(task.Result.Content.ReadAsStringAsync().Result));
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Recupera el token de la API 
    /// </summary>
    /// <returns>Token de la API</returns>
    string Token {
        get {
            // The token is fetched once per instance, on the first authorised call, and then
            // reused for every later request; nothing here clears or renews it.
            if (token == null)
            {
                token = this.RecuperarToken(); // Recuperamos el token y lo guardamos
            }
            return token;
        }
    }

    #region Clases

    /// <summary>
    /// Clase con los parámetros de checkDBConnectionParams
    /// </summary>
    public class CheckDBConnectionParams {
        /// <summary>
        /// Nombre o IP del servidor
        /// </summary>
        [Required]
        public string Server { get; set; }
        /// <summary>
        /// Nombre de la base de datos
        /// </summary>
        [Required]
        public string DataBase { get; set; }
    }

    #endregion

    #region Private

    /// <summary>
    /// Recupera el token de la API
    /// </summary>
    /// <returns>Token de la API</returns>
    string RecuperarToken() {
        try {
            if (Url == "") {

                throw new Exception("La url de la api no ha sido definida en el apartado usuarios" + Environment.NewLine + "El error es generado por un error en el backend del sistema." + Environment.NewLine + "Contacte con el desarrollador.");
            }
            using var handler = new System.Net.Http.HttpClientHandler {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual,
                SslProtocols = System.Security.Authentication.SslProtocols.Tls12
            };
            using HttpClient client = new System.Net.Http.HttpClient(handler); // Construimos el cliente HTTP
            // With SSO the second slot is left null, and the login and password go in the fifth
            // and sixth slots instead; without SSO those two slots are null.
            ParametrosAutenticacion<string?, string?, string?, int, string?, string?, bool> p = new(bil.UsuarioActual, bil.ConexionSSO ? null : bil.PwdActual, "1D1910C0-2B04-44C8-B5C9-61145BA3674A", bil.Sesion.IdDocSesion, bil.ConexionSSO ? bil.LoginActual : null, bil.ConexionSSO ? bil.PwdActual : null, bil.SeguridadWindows); // Preparamos los parámetros

            using Task<System.Net.Http.HttpResponseMessage> task = client.PostAsJsonAsync(Url + "api/authenticate/", p); // Realizamos la llamada
            // The token request is made synchronously, so the first authorised call waits for both
            // the login and its own request.
            Task.WaitAll(task); // Esperamos a que termine

            try {
                task.Result.EnsureSuccessStatusCode(); // Comprobamos que la respuesta es correcta
                string respuesta = task.Result.Content.ReadAsStringAsync().Result; // Recuperamos la respuesta
                dynamic dyn = Newtonsoft.Json.JsonConvert.DeserializeObject(respuesta); // Deserializamos los datos
                // A response without a "token" member, or with a null one, ends in the
                // authentication error below instead of returning null.
                return dyn["token"] // Recuperamos el token
                 ?? throw new Exception("No se ha podido autenticar."); // Si es nulo, error
            } catch(HttpRequestException) { //Error sí no es 2XX
                string respuesta = task.Result.Content.ReadAsStringAsync().Result;
                // The address used is added so a failed login can be traced to the configured
                // authentication URL.
                throw new Exception("No se ha podido recuperar el token:" + Environment.NewLine + Newtonsoft.Json.JsonConvert.DeserializeObject(respuesta) + Environment.NewLine + "Dirección utilizada:" + Url);
            }
        } catch(Exception) {

            throw;
        }
    }

    #endregion

}
