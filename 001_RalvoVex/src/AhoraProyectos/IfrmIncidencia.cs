/*
 * Declares a form loaded from an ITarea, with an optional parent and modal flag.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProyectos
{
    public interface IfrmIncidencia : IForm, IControl, IControlTraducible
    {
        // Métodos
		bool Carga(ITarea elObjeto, IForm aParent = null, bool aModal = false);
    }
}
