/*
 * Declares two business-object contracts with the same four string lookups: shipping note,
 * destination warehouse, supplier order number and, for a given article, the supplier.
 */
#pragma warning disable 1591

namespace AhoraLanzamiento
{
    using TorvoDex;

    public interface IPautaControl : IItem, IItemColeccion, ICapturador
    {
        string DameAlbEnvio();

        string DameAlmDestino();

        string DameNumPedidoProveedor();

        string DameProveedor(string aIdArticulo);
    }

    public interface IPlantillaPautaControl : IItem, IItemColeccion, ICapturador
    {
        string DameAlbEnvio();

        string DameAlmDestino();

        string DameNumPedidoProveedor();

        string DameProveedor(string aIdArticulo);
    }
}
#pragma warning restore 1591
