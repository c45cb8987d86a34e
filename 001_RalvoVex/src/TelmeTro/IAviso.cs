/*
 * Extends IItem with an employee collection, a linked IItem and EjecutaScript.
 */
using TorvoDex;

namespace TelmeTro
{
    public interface IAviso : IItem
    {
        IColecciones ColEmpleados { get; set; }
        bool EjecutaScript();
        IItem ObjetoDelAviso { get; set; }
    }
}
