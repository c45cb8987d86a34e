namespace LorlaRo.Interfaces
{
    /// <summary>
    /// The licence certificates the connection asks for; its implementation is registered by the
    /// host, not by this assembly.
    /// </summary>
    public interface ILicenseManager
    {
        void GenerarCertificados();
        /// <summary>
        /// The certificate entries for the given key; modulos returns the licensed modules.
        /// </summary>
        IEnumerable<string> ConsultarCertificados(string clave, out string modulos);
    }
}
