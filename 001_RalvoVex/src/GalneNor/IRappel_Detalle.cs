namespace GalneNor
{
    /// <summary>
    /// Detail of a rappel line (IRappel_Linea.Detalle); its implementation comes from an add-on.
    /// </summary>
    public interface IRappel_Detalle
    {
    }
}
