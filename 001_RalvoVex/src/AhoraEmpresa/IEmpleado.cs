/*
 * Extends IItem with one read-only property exposing an IEnvios_Mail_Empleado object.
 */
using TorvoDex;

namespace AhoraEmpresa
{
    /* Empleado */
    public interface IEmpleado : IItem
    {
        IEnvios_Mail_Empleado EnviosMail { get; }
    }
}
