namespace DraviVex
{
    /// <summary>
    /// The columns of a combo shown inside a grid, looked up by position or by field name.
    /// </summary>
    public interface ICntGridUsuarioComboColumns : IVB6Collection<ICntGridUsuarioComboColumn>
    {
    }
}
