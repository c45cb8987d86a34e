namespace RalvoVex
{
    /// <summary>
    /// Alert pop-up control of the screens (CntPopup).
    /// </summary>
    public interface ICntPopup
    {
    }
}
