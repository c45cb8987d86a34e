/*
 * Declares the contract for a shipping-note line. It exposes read-only links to its parent
 * IAlbaran_Envio, its article, its presentation and an order item. It also offers operations for
 * packaging, locations, price recalculation and quantity adjustment or conversion between units.
 */
namespace AhoraLogistica
{
    using DraviVex;
    using ZalroVik;
    using TorvoDex;

    public interface IAlbaran_Envio_Linea : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {
        void ActualizaEmbalaje();

        void ActualizarCantidadesEmbalaje();

        IAlbaran_Envio Albaran_Envio
        {
            get;
        }

        IItem Articulo
        {
            get;
        }

        /// <summary>
        /// aUpdate defaults to false when omitted.
        /// </summary>
        AhoraLogistica.IAlbaran_Envio_Linea Clone(bool aUpdate = false);

        bool ComprobarUbicaciones(bool aTranActiva);

        IAlbaran_Envio DameAlbaranEnvio();

        void DameUbicaciones();

        bool EnCambioUd
        {
            get;
        }

        bool EsExacta();

        decimal getCantidadAjustada(decimal aValor_por_Ajustar);

        decimal getCantidadPresentacionAjustada(decimal aValor_por_Ajustar);

        /// <summary>
        /// X is passed by reference, so the call can change the caller's variable as well as
        /// returning a Valor; aPropiedad_Llama defaults to an empty string.
        /// </summary>
        Valor getConvertirCantidad_Unidades(IItem aArticulo, ref decimal X, string aUnidadDesde, string aUnidadHasta, string aPropiedad_Llama = "");

        IItem PedidoGestAlbEnvio
        {
            get;
        }

        IPresentacion Presentacion
        {
            get;
        }

        void RecalculaPreciosPres();

        void RecalculaPresentacion(string aIdUd);
    }
}
