namespace RalvoVex
{
    /// <summary>
    /// Pop-up window of a CntPopup alert (CntAlertForm), which paints through CntAlertPainter.
    /// </summary>
    public interface ICntAlertForm
    {
    }
}
