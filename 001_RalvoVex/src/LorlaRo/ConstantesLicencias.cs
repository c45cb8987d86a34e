using System.Text.Json;
using TorvoDex;

namespace LorlaRo
{
    /// <summary>
    /// What the licence check compares against: the product names (hidden texts: each constant
    /// holds its own name) and the values the connection reports.
    /// </summary>
    public static class ConstantesLicencias
    {
        public const string VERSION_NOMBRE = nameof(VERSION_NOMBRE);
        public const string PRODUCTO_NOMBRE = nameof(PRODUCTO_NOMBRE);
        public const string SETTINGS_NAME = nameof(SETTINGS_NAME);

        /// <summary>
        /// The installation version recorded in the database parameters.
        /// </summary>
        public static string VERSION_INSTALACION(this IConexion conexion)
        {
            return (string)conexion.Sesion.ParametroValor("VERSION_INSTALACION");
        }

        /// <summary>
        /// The base version of the database, major.minor, as ConexionValida compares it.
        /// </summary>
        public static string VERSION_PRODUCTO(this IConexion conexion)
        {
            return (string)conexion.Sesion.ParametroValor("VERSION_MAJOR") + "." + (string)conexion.Sesion.ParametroValor("VERSION_MINOR");
        }

        /// <summary>
        /// The client's identity in the shape the licence stores it (ClaveLicencia): the server, the
        /// database and the user of this connection, and the host and system user it runs on.
        /// </summary>
        public static string ID_CLIENTE(this IConexion conexion)
        {
            return JsonSerializer.Serialize(new Dictionary<string, string>
            {
                ["Server"] = conexion.SRVActual,
                ["DB"] = conexion.BDAActual,
                ["User"] = conexion.UsuarioActual,
                ["HOSTID"] = Environment.MachineName,
                ["HOSTKEA"] = Environment.UserName
            });
        }
    }
}
