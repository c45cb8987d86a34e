/*
 * Form contract whose Carga has both arguments optional: the item collection defaults to null, and
 * the action string is also optional.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmFacturacionPrevisiones : IForm, DraviVex.IControl, IControlTraducible
    {
        void Carga(IItemColeccion aObj = null, string aAccion = "");

    }
}
