using DraviVex;
using TorvoDex;

namespace RalvoVex
{
    /// <summary>
    /// Torrent mode of the forms, switched on and off per form from the object link's developer
    /// menu (EnlaceObjetos, "VSITorrente ON/OFF").
    /// </summary>
    internal static class TorrenteForm
    {
        private static readonly HashSet<IForm> activos = new HashSet<IForm>();

        public static void Activar(IConexion conexion, IForm formulario)
        {
            if (formulario != null)
            {
                activos.Add(formulario);
            }
        }

        public static void Desactivar(IConexion conexion, IForm formulario)
        {
            if (formulario != null)
            {
                activos.Remove(formulario);
            }
        }

        public static bool Activo(IForm formulario) => formulario != null && activos.Contains(formulario);
    }
}
