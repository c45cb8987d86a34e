/*
 * Contract on IItem whose six members each return a bool and pass error text back through a ref
 * string; GenerarServiciosAuxiliares also passes an id by ref.
 */
using TorvoDex;

namespace TorroLio
{
    public interface IServicio_Gruas : IItem
    {
        bool CambiarEstado(int aNuevoEstado, ref string aError);
        bool GenerarContrato(ref string aError);
        bool GenerarOferta(ref string aError);
        bool GenerarParte(ref string aError);
        bool GenerarPermisos(ref string aError);
        bool GenerarServiciosAuxiliares(ref int aIdServicioAux, ref string aError);
    }
}
