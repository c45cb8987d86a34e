namespace AhoraSolicitud
{
    /// <summary>
    /// Purchase request, returned by ISolicitud_Compra_Lineas.DameSolicitud; its implementation comes from
    /// the requests add-on.
    /// </summary>
    public interface ISolicitud_Compra
    {
    }
}
