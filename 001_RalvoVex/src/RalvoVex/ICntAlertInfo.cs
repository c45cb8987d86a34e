namespace RalvoVex
{
    /// <summary>
    /// Content of a CntPopup alert (CntAlertInfo): caption, text, image, tag and background colour.
    /// </summary>
    public interface ICntAlertInfo
    {
    }
}
