/*
 * Declares a form loaded from an ITarea, with optional parent, modal, cost and new-form flags.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProyectos
{
    public interface IfrmTarea : IForm, IControl, IControlTraducible
    {
		bool Carga(ITarea elObjeto, IForm aParent = null, bool aModal = false, bool aCostes = false, bool aFormNuevo = false);
    }
}
