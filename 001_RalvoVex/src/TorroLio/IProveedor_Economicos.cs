/*
 * Same Update signature and defaults as IProveedor_Comerciales.
 */
using TorvoDex;

namespace TorroLio
{
    public interface IProveedor_Economicos : IItem
    {
        bool Update(bool PantallaError = false, bool refrescar = true, bool aErrorIgnorado = false);
    }
}
