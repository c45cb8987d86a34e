namespace AhoraEmpresa
{
    /// <summary>
    /// Mail sends of an employee (IEmpleado.EnviosMail); its implementation comes from the company add-on.
    /// </summary>
    public interface IEnvios_Mail_Empleado
    {
    }
}
