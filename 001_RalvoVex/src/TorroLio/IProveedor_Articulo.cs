/*
 * Read-only contract on IItem exposing two int list values and two decimal prices.
 */
using TorvoDex;

namespace TorroLio
{
    public interface IProveedor_Articulo : IItem
    {
        int IdLista { get; }
        int Lista { get; }
        decimal Precio { get; }
        decimal Precio_Euros { get; }
 
    }
}
