using

 TorvoDex;

namespace TorroLio
{
    /// <summary> Interfaz cheta, para no usar seguido el cast explícito y poder recibir
    /// como argumento de método tanto IItemColeccion de cliente como de proveedor.
    /// </summary>
    public interface IProveedorAsociado
    {
        /// <summary>
        /// Read-only; lets methods take either a client or a supplier collection item without an
        /// explicit cast.
        /// </summary>
        IItemColeccion Proveedor { get;}
    }
}
