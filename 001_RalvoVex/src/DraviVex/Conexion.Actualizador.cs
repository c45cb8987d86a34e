using DraviVex.Interfaces;

namespace DraviVex
{
    /// <summary>
    /// The update screen tells the connection that the database now holds another version. The
    /// connection answers as its version check does when the database is ahead of the program: it
    /// hands the version to EjecutarPaqueteActualizacion, which clears the version kept in the
    /// connection profile and, for a version that came without a notice, closes the session, starts
    /// that version's update package and ends the program.
    /// </summary>
    internal partial class Conexion : IActualizadorVersion
    {
        public void CambiaVersion(Version version, bool sinAviso) => EjecutarPaqueteActualizacion(version, sinAviso);
    }
}
