/*
 * Two bool queries, each taking aIdArticulo as a string.
 */
using TorvoDex;
using ZalroVik;
using DraviVex;


namespace TorroLio
{
    public interface IUtilCompartida
    {
        bool Articulo_ConConjuntosVenta(string aIdArticulo);
        bool Articulo_ConConjuntosCompra(string aIdArticulo);
    }
}
