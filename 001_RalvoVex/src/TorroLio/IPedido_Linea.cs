/*
 * Contract on IItem whose DamePedido returns an IPedido and whose DameAlbaran returns an IAlbaran.
 * It shares most marking and conversion members with IPedidoProv_Linea. It adds Desmarcar
 * counterparts for albarán and factura, and three settable flags: NoMostrarMensajesRiesgos,
 * VerDefProd and NoMostrarAvisoPrecioCambioCantidad.
 */
using DraviVex;
using TorvoDex;
using TelmeTro;
using ZalroVik;

namespace TorroLio
{
    public interface IPedido_Linea : IItem
    {
        /// <summary>
        /// aIdAlbaran defaults to -1 and aTransaccionAbierta to false, whereas the
        /// IPedidoProv_Linea version takes no arguments.
        /// </summary>
        bool Albaran_AgregarA(int aIdAlbaran = -1, bool aTransaccionAbierta = false);
        bool Albaran_Desmarcar();
        bool Albaran_EliminarDe();
        bool Albaran_Marcar(decimal aCantidadParcial = 0, decimal aUnidadesStockParcial = 0);
        bool Anular(bool pVerboso = true);

        IArticulo Articulo { get; }

        /// <summary>
        /// The target line is passed by ref.
        /// </summary>
        bool Clone(ref IPedido_Linea aIdLinea);

        bool crearMarcadoLineasUbic(string aCaption, decimal aCantidadMarcaje, decimal aUnidadesStockMarcaje, IForm aPropietario = null);

        IAlbaran DameAlbaran();
        IPedido DamePedido();

        bool EsExacta();

        bool Factura_AgregarA();
        bool Factura_Desmarcar();
        bool Factura_Marcar();

        bool GenerarParte(ref Valor aIdParte);

        decimal getCantidadPresentacionAjustada(decimal aValor_por_Ajustar);
        Valor getConvertirCantidad_Unidades(IArticulo aArticulo, ref decimal x, string aUnidadDesde, string aUnidadHasta, string aPropiedad_Llama = "");

        bool NoFacturable_Desmarcar();
        bool NoFacturable_Marcar();

        void NoModificarPrecio();

        bool NoMostrarMensajesRiesgos { get; set; }

        void NoPreguntarCambioPrecio();

        IPresentacion Presentacion { get; }

        void RecalculaPresentacion(string aIdUd);

        bool Recuperar();

        /// <summary>
        /// Takes the price, quantity, discount and IVA id as arguments and returns a decimal.
        /// </summary>
        decimal TotalLineaIVA(decimal aPrecio_Euro, decimal aCantidad, decimal aDescuento, int aIdIva);

        void UnidadPresentacion_Conjuntos();

        /// <summary>
        /// All four flags are optional: PantallaError and refrescar default to false,
        /// aMostrarMovAlm and aVerbose to true.
        /// </summary>
        bool Update(bool PantallaError = false, bool refrescar = false, bool aMostrarMovAlm = true, bool aVerbose = true);

        bool VerDefProd { get; set; }

        bool NoMostrarAvisoPrecioCambioCantidad { get; set; }
        void ActualizaDescuento();
    }
}
