/*
 * Form contract whose Carga takes an IItem and an owner form, both required.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmLinea_ArticuloConjunto : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aObj, IForm aPropietario);

    }
}
