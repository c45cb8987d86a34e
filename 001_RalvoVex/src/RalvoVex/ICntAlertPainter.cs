namespace RalvoVex
{
    /// <summary>
    /// Painter of a CntPopup alert window (CntAlertPainter), which fills the alert's background colour.
    /// </summary>
    public interface ICntAlertPainter
    {
    }
}
