/*
 * Declares a form that loads an item for an owner, with an optional aIncrustado flag, and can
 * position itself on an operation id.
 */
using DraviVex;
using RalvoVex;
using TorvoDex;

namespace AhoraProduccion
{
    public interface IfrmFaseIncrustado : IForm, IControl, IControlTraducible
    {
        bool Carga(IItem elObjeto, IForm aPropietario, bool aIncrustado = false);
        void PosicionarOperacion(string aIdOper);
    }
}
