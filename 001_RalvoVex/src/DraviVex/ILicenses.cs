namespace DraviVex
{
    /// <summary>
    /// The VB6 Licenses collection of the global object; callers only pass it on.
    /// </summary>
    public interface ILicenses
    {
    }
}
