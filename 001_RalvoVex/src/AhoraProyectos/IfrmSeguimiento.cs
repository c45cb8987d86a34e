/*
 * Declares a form loaded from an ISeguimiento, with an optional parent and modal flag.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProyectos
{
    public interface IfrmSeguimiento : IForm, IControl, IControlTraducible
    {
        // Métodos
		bool Carga(ISeguimiento elObjeto, IForm aParent = null, bool aModal = false);
    }
}
