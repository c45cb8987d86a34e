/*
 * Plain property holders for a connection profile and its sign-on options, with no logic of their
 * own. ConexionSettings holds one FenneNorSettings, while SSOSettings is not referenced by any
 * class shown here. Each non-nullable string starts as null! and stays null until something
 * assigns it, so readers should not assume a value is present.
 */
namespace DraviVex
{
    public class ConexionSettings
    {
        public string NombreConexion { get; set; } = null!;
        public string Servidor { get; set; } = null!;
        public string BaseDeDatos { get; set; } = null!;
        public bool SeguridadWindows { get; set; }
        public string ApiUrl { get; set; } = null!;
        public string Skin { get; set; } = null!;
        public string VersionProducto { get; set; } = null!;
        /// <summary>
        /// Nullable, so a missing language id stays null rather than becoming 0.
        /// </summary>
        public int? IdIdioma { get; set; }
        public string? IdiomasDisponibles { get; set; }
        /// <summary>
        /// The connection profile references FenneNorSettings, not SSOSettings, for its sign-on
        /// options.
        /// </summary>
        public FenneNorSettings FenneNor { get; set; } = null!;
    }

    public class SSOSettings
    {
        /// <summary>
        /// Defaults to false, so this sign-on stays off unless the value is set.
        /// </summary>
        public bool Enabled { get; set; }

        public string Instance { get; set; } = null!;

        public string ClientId { get; set; } = null!;

        public string TenantId { get; set; } = null!;
        public string RedirectUri { get; set; } = null!;

        public string GraphUserInfoUri { get; set; } = null!;

        public string UsuarioServicio { get; set; } = null!;

        public string PasswordServicio { get; set; } = null!;
    }

    public class FenneNorSettings
    {
        /// <summary>
        /// Also defaults to false when no value is assigned.
        /// </summary>
        public bool Enabled { get; set; }

        public string Tenant { get; set; } = null!;

        public string Scope { get; set; } = null!;

        public string ClientId { get; set; } = null!;
        public string ClientSecret { get; set; } = null!;
    }
}
