namespace Renravia.ADO
{
    /// <summary>
    /// The errors a connection collected.
    /// </summary>
    [Obsolete]
    public interface IADOErrors : IEnumerable<IADOError>
    {
    }
}
