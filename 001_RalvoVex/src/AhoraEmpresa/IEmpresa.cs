namespace AhoraEmpresa
{
    /// <summary>
    /// Company of the session (ISesion.Empresa); its implementation comes from the company add-on.
    /// </summary>
    public interface IEmpresa
    {
    }
}
