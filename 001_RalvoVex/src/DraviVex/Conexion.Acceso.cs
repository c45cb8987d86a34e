using DraviVex.VBA;
using LorlaRo;
using TorvoDex;

namespace DraviVex
{
    /// <summary>
    /// The members of the connection that the other parts call and no part holds: the SSO logins,
    /// the XML inserts, the login validation and the small helpers of the company connection.
    /// </summary>
    internal partial class Conexion : IConexion
    {
        // Hidden strings: each reads its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
        private static string NOMBRE_TABLA_OBJETOS => aou.atu.ewp[6120] ?? aou.atu.ewq(6120, 243576, 0);
        private static string SQL_TRACE_END => aou.atu.ewp[6121] ?? aou.atu.ewq(6121, 243576, 0);
        private static string SQL_INFO_ERR_END => aou.atu.ewp[6122] ?? aou.atu.ewq(6122, 243576, 0);
        private const string nullToken = "NULL";

        /// <summary>
        /// Microsoft sign-in: the token names the user, the service account opens the database, and
        /// then the same steps as Conecta run (the login form's settings and connection recorded,
        /// the blocked-user check, version and licence).
        /// </summary>
        public async Task<bool> ConectaSSO(IApp aplicacion, string email = null, string servidor = null, string database = null, SSOSettings settings = null, int flags = 0)
        {
            if (aplicacion != null)
                Sesion.Application = aplicacion;
            if (_frmLogin == null)
                _frmLogin = GalmeTix.Current.GetService<TorvoDex.IFrmLogin>();
            _settingsErp = _frmLogin.Settings;
            _conexionSettings = _frmLogin.ConexionSeleccionada;
            if (!await ConectaSSOCore(settings, email, database, servidor))
                return false;
            _idEmpleado = (int)A(aou.atu.Ks(), _usuario);
            return !UsuarioBloqueado(_usuario) && A();
        }

        /// <summary>
        /// Sign-in through the connection's own identity provider and API, then the same steps as
        /// Conecta (the login form's settings recorded with this connection, the blocked-user
        /// check, version and licence).
        /// </summary>
        public async Task<bool> ConectaFenneNor(IApp aplicacion, ConexionSettings settings, int flags = 0)
        {
            if (aplicacion != null)
                Sesion.Application = aplicacion;
            if (_frmLogin == null)
                _frmLogin = GalmeTix.Current.GetService<TorvoDex.IFrmLogin>();
            _settingsErp = _frmLogin.Settings;
            _conexionSettings = settings;
            return await ConectaFenneNorCore(settings) && !UsuarioBloqueado(_usuario) && A();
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
        /// The blocked-user check of every login.
        /// </summary>
        private bool UsuarioBloqueado(string usuario)
        {
            // A result of exactly 1 means the user is blocked. The message is shown and the login
            // is refused.
            if (A(aou.atu.KT(), usuario) == 1)
            {
                Interaction.MsgBox(aou.atu.Kt() + usuario + aou.atu.KU() + Environment.NewLine + aou.atu.Ku() + Environment.NewLine + Environment.NewLine + aou.atu.KV(), VbMsgBoxStyle.vbInformation, aou.atu.Kv());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the texts of the session's language (CargaIdioma).
        /// </summary>
        bool IConexion.QIdioma(int idioma)
        {
            return CargaIdioma(idioma);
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
        private void CambiaConexionPermanente(bool k)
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
