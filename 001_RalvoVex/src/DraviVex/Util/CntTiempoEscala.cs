namespace DraviVex.Util
{
    /// <summary>
    /// Time scale data-entry control (RalvoVex.ICntTiempoEscala describes its surface). Like the
    /// other data-entry controls it is a leaf: the form does not list its inner editor parts.
    /// </summary>
    public class CntTiempoEscala : DevExpress.XtraEditors.XtraUserControl
    {
    }
}
