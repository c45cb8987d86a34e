/*
 * Declares a form that loads an IItemColeccion, with an optional owner and modal flag, and can
 * refresh its data and its state.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProduccion
{
    public interface IfrmBonosCont_SinPasos : IForm, IControl, IControlTraducible
    {
        // Métodos
        void Actualizar();
        bool Carga(TorvoDex.IItemColeccion elObjeto, IForm aPropietario = null, bool aModal = false);
        void RefrescarEstado();
    }
}
