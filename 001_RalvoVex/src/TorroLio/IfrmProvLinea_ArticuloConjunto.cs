/*
 * Same Carga signature as IfrmLinea_ArticuloConjunto: an IItem plus a required owner form.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmProvLinea_ArticuloConjunto : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aObj, IForm aPropietario);

    }
}
