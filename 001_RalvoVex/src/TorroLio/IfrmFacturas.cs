/*
 * Form contract with a Carga that takes an IItem and an owner form defaulting to null.
 */
using System.Windows.Forms;
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmFacturas : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem elObjeto, IForm Propietario = null);
    }
}
