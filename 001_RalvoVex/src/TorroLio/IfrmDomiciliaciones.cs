/*
 * Form contract whose Carga takes an IItem and an optional owner form.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmDomiciliaciones : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aObjeto, IForm aPropietario = null);
    }
}
