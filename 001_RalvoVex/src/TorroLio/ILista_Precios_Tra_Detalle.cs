namespace TorroLio
{
    /// <summary>
    /// Detail of a transport price list line (ILista_Precios_Tra_Linea.Detalle); its implementation comes
    /// from an add-on.
    /// </summary>
    public interface ILista_Precios_Tra_Detalle
    {
    }
}
