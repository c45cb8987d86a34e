/*
 * Declares a package contract in which every operation returns a bool. The operations cover
 * assigning to and releasing from an object document, changing location, dismantling, holding,
 * rejecting, freeing and cancelling, plus a parent-package check.
 */
using TorvoDex;
using DraviVex;

namespace AhoraLogistica
{
    using DraviVex;
    using TorvoDex;

    public interface IBulto : IItem, IItemColeccion, ICapturador
    {
        bool Anular();

        bool Asignar(string aObjeto, int aIdDocObjeto);

        bool CambiarUbicacion(object aPropietario = null);

        bool Desasignar(string aObjeto, int aIdDocObjeto);

        bool DesasignarCompleto(string aObjeto, int aIdDocObjeto);

        bool Desmontar(object aPropietario = null);

        bool EsBultoPadre();

        bool Liberar();

        bool Rechazar(DraviVex.IForm aPropietario = null);

        bool Retener(DraviVex.IForm aPropietario = null);
    }
}
