/*
 * Declares a form loaded from an IFase, with an optional owner and modal flag.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProduccion
{
    public interface IfrmEscandallo : IForm, IControl, IControlTraducible
    {
        // Métodos
		void Carga(IFase aFase, IForm aPropietario = null, bool aModal = false);
    }
}
