/*
 * Form contract whose Carga takes an item and an owner form, both required.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmAsistentePedidos : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aObjeto, IForm aPropietario);
    }
}
