using System.Reflection;
using DraviVex;
using Microsoft.Extensions.DependencyInjection;

namespace TorvoDex
{
    /// <summary>
    /// Hands a library the connection: the shared one through Conexion, or a new instance of the same
    /// connection class through NuevaConexion. Libreria is the name of the library holding this class.
    /// </summary>
    public class ConexionCarga : IConexionCarga
    {
        private IConexion conexion;

        public ConexionCarga(IConexion conexion)
        {
            this.conexion = conexion;
        }

        public IConexion Conexion
        {
            get => conexion;
            set => conexion = value;
        }

        public string Libreria => typeof(ConexionCarga).Assembly.GetName().Name;

        /// <summary>
        /// Built by the container, so it gets the same services as the shared one; it is not
        /// connected until its caller connects it.
        /// </summary>
        public IConexion NuevaConexion =>
            (IConexion)ActivatorUtilities.CreateInstance(GalmeTix.Current.GetService<System.IServiceProvider>(), conexion.GetType());
    }
}
