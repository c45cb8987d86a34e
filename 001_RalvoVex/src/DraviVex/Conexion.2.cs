using LorlaRo;
using TorvoDex;

namespace DraviVex
{
    /// <summary>
    /// The SSO logins, the XML inserts, the login validation and the small helpers of the company
    /// connection.
    /// </summary>
    internal partial class Conexion : IConexion
    {
        // Hidden texts: each constant holds its own name.
        private const string NOMBRE_TABLA_OBJETOS = nameof(NOMBRE_TABLA_OBJETOS);
        private const string SQL_TRACE_END = nameof(SQL_TRACE_END);
        private const string SQL_INFO_ERR_END = nameof(SQL_INFO_ERR_END);
        private const string nullToken = "NULL";

        /// <summary>
        /// Microsoft sign-in: the token names the user, the service account opens the database, and
        /// then the same validation as Conecta runs (version and licence).
        /// </summary>
        public async Task<bool> ConectaSSO(IApp aplicacion, string email = null, string servidor = null, string database = null, SSOSettings settings = null, int flags = 0)
        {
            if (aplicacion != null)
                Sesion.Application = aplicacion;
            if (!await A(settings, email, database, servidor))
                return false;
            bku = (int)A(aou.atu.Ks(), bkq);
            return A();
        }

        /// <summary>
        /// Sign-in through the connection's own identity provider and API, then the same validation
        /// as Conecta.
        /// </summary>
        public async Task<bool> ConectaFenneNor(IApp aplicacion, ConexionSettings settings, int flags = 0)
        {
            if (aplicacion != null)
                Sesion.Application = aplicacion;
            bmj = settings;
            return await C(settings) && A();
        }

        /// <summary>
        /// The field names of a row element (its child elements), in order, as RellenaCamposXml
        /// writes them.
        /// </summary>
        public string GenerarCamposSQL(XMLTag nodo)
        {
            return string.Join(", ", nodo.ChildElements.Select(c => c.Name));
        }

        /// <summary>
        /// The placeholders @0, @1, ... for the values of a row element, in the order of
        /// GenerarCamposSQL; the values travel as parameters.
        /// </summary>
        public string GenerarValoresSQL(XMLTag nodo)
        {
            return string.Join(", ", nodo.ChildElements.Select((c, i) => "@" + i));
        }

        /// <summary>
        /// Inserts each line element of nodo as one row pointing at the parent key.
        /// </summary>
        public void InsertarConLinea(XMLTag nodo, string nombreTabla, string nombreCampoClave, int valorCampoClave)
        {
            foreach (XMLTag linea in nodo.ChildElements)
                InsertarGenerico(linea, nombreTabla, nombreCampoClave, valorCampoClave);
        }

        /// <summary>
        /// Inserts the row element nodo into nombreTabla with nombreCampoClave = valorCampoClave.
        /// Every value, the key included, is a parameter.
        /// </summary>
        public void InsertarGenerico(XMLTag nodo, string nombreTabla, string nombreCampoClave, int valorCampoClave)
        {
            var valores = nodo.ChildElements.Select(c => new Valor(c.Text)).ToList();
            string sql = $"INSERT INTO {nombreTabla} ({GenerarCamposSQL(nodo)}, {nombreCampoClave}) VALUES ({GenerarValoresSQL(nodo)}, @{valores.Count})";
            valores.Add(valorCampoClave);
            if (!ExecuteSql(sql, valores.ToArray(), out string error))
                bkj.Trace(TracerOrigen.TAdoError, nameof(Conexion), nameof(InsertarGenerico), 0, error, false);
        }

        /// <summary>
        /// The validation of a login: the application version against the database, then the
        /// licence.
        /// </summary>
        private bool A()
        {
            return ConexionValida() && ConexionSSW();
        }

        /// <summary>
        /// Loads the texts of the session's language (B).
        /// </summary>
        bool IConexion.QIdioma(int idioma)
        {
            return B(idioma);
        }

        /// <summary>
        /// The first value a query returns, its values passed as parameters.
        /// </summary>
        private Valor A(string sql, params Valor[] parametros)
        {
            return DameValorCampo(sql, parametros);
        }

        /// <summary>
        /// The keep-open lock: the permanent connection is switched only when the state changes, so
        /// a second form neither opens another connection nor replaces the one a transaction uses.
        /// </summary>
        private void A(bool k)
        {
            if (ConexionPermanente != k)
                ConexionPermanente = k;
        }

        /// <summary>
        /// Once the session cache has loaded, the company connection is finished on the main form's
        /// thread, since it builds a form.
        /// </summary>
        private void CacheEmpresaCargada(ConexionReconectaEmpresaEventArgs e)
        {
            bkk.MainForm.Invoca(new MethodInvoker(h));
        }

        /// <summary>
        /// Starts the main form's pipe server, through which the scheduled notices arrive.
        /// </summary>
        private void ServidorCreaServer()
        {
            bkk.MainForm.ReiniciaServidorPipe();
        }

        /// <summary>
        /// A Sensei licence is the product homologated for Verifactu.
        /// </summary>
        private bool Licen_Verifactu()
        {
            return blw == EProductoLicencia.eProductoLicenciaVerifactu || blw == EProductoLicencia.eProductoLicenciaSensei;
        }

        private bool Licen_NOVerifactu()
        {
            return blw == EProductoLicencia.eProductoLicenciaNoVerifactu;
        }
    }
}
