/*
 * Declares a form whose Carga takes only its parent form.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProyectos
{
    public interface IfrmTarea_Plantilla : IForm, IControl, IControlTraducible
    {
        bool Carga(IForm aParent);
    }
}
