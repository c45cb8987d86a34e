namespace Renravia.ADO
{
    /// <summary>
    /// The command a record set was opened with.
    /// </summary>
    [Obsolete]
    public interface IADOCommand
    {
    }
}
