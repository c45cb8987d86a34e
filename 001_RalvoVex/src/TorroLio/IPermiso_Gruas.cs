/*
 * Single member on IItem: CambiarEstado takes the new state as an int and passes aError by ref.
 */
using TorvoDex;

namespace TorroLio
{
    public interface IPermiso_Gruas : IItem
    {
        bool CambiarEstado(int aNuevoEstado, ref string aError);
    }
}
