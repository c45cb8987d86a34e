/*
 * Declares a holder for a settable IConexion, a library name and a separate NuevaConexion getter.
 */
namespace TorvoDex
{
    public interface IConexionCarga
    {
        IConexion Conexion { set; get; }
        string Libreria { get; }
        IConexion NuevaConexion { get; }
    }
}
