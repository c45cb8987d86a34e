/*
 * Contract on IItem whose DamePedido returns the IPedidoProv. It exposes an IArticulo and an
 * IPresentacion. Its marking members cover albarán, factura, devolución and no-facturable. A
 * settable PrecioTarifa comes with the PrecioTarifaInicializado flag, and unit-conversion helpers
 * take the article and unit names.
 */
using DraviVex;
using TorvoDex;
using TelmeTro;
using ZalroVik;

namespace TorroLio
{
    public interface IPedidoProv_Linea : IItem
    {        
        void ActualizarCantidadesEmbalaje();
        bool Albaran_AgregarA();
        bool Albaran_EliminarDe();
        /// <summary>
        /// Both partial quantities default to 0 when they are not given.
        /// </summary>
        bool Albaran_Marcar(decimal aCantidadParcial = 0, decimal aUnidadesStockParcial = 0);
        bool Anular(bool pVerboso = true);

        IArticulo Articulo { get; }

        void CalularEmbalajeBultos(string aIdArticulo, decimal aCantidad, string aIdEmbalaje);

        void CompruebaUbicaciones();
        /// <summary>
        /// Only the owner form is optional; the caption and both marking quantities are required.
        /// </summary>
        bool crearMarcadoLineasUbic(string aCaption, decimal aCantidadMarcaje,decimal aUnidadesStockMarcaje,IForm aPropietario = null);

        IPedidoProv DamePedido();
        void DameUbicaciones();

        bool Dev_Desmarcar();
        bool Dev_Marcar();

        bool EsExacta();

        /// <summary>
        /// Asocia a una factura ya existente un determinado pedido proveedor
        /// </summary>
        bool Factura_AgregarA();
        bool Factura_Marcar();

        decimal getCantidadPresentacionAjustada(decimal aValor_por_Ajustar);
        /// <summary>
        /// x is passed by ref, so the conversion can change it, and aPropiedad_Llama is optional.
        /// </summary>
        Valor getConvertirCantidad_Unidades(IArticulo aArticulo, ref decimal x, string aUnidadDesde, string aUnidadHasta, string aPropiedad_Llama = "");

        bool NoFacturable_Desmarcar();
        bool NoFacturable_Marcar();

        IItem PedidoGestProv { get; }

        decimal PrecioTarifa { get; set; }
        bool PrecioTarifaInicializado { get; set; }

        IPresentacion Presentacion { get; }

        void RecalculaPreciosPres();

        void RecalculaPresentacion(string aIdUd);
        void RecalcularDatosPresentacion(string aUnidad, bool aUpdate);
        bool Recuperar();

        /// <summary>
        /// aMostrarMovAlm defaults to true and the other two flags to false; IPedido_Linea.Update
        /// adds a fourth flag, aVerbose.
        /// </summary>
        bool Update(bool PantallaError = false, bool refrescar = false, bool aMostrarMovAlm = true);

        void RecuperarPrecio();
    }
}
