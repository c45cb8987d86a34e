using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The panels of a status bar.
    /// </summary>
    public interface ICntStatusPanelCollection : IVB6Collection<ICntStatusPanel>
    {
    }
}
