/*
 * Contract that joins IItem, INotas and IProveedorAsociado, so every implementation also exposes a
 * Proveedor item. Its members return related collections through Albaranes, Anticipos and
 * Facturas. It offers GenerarAlbaran, GenerarFactura, GenerarOrdenDeCarga and
 * GenerarOrdenDeRecepcion. It marks and unmarks albarán and factura, and provides Ver methods that
 * each take an optional owner.
 */
using System;
using DraviVex;
using TorvoDex;
using TelmeTro;

namespace TorroLio
{
    public interface IPedidoProv : IItem, INotas, IProveedorAsociado
    {
        bool AgregarAlbaran();
        bool Albaran_EliminarDe();

        /// <summary>
        /// aCuales defaults to 0 and aLoad to true; Facturas uses the same defaults.
        /// </summary>
        IColecciones Albaranes(int aCuales = 0, bool aLoad = true);
        /// <summary>
        /// aLoad defaults to true, and aIdEstado is an optional Valor that is null by default.
        /// </summary>
        IColecciones Anticipos(bool aLoad = true, Valor aIdEstado = null);

        bool AnularLineasPtes();

        int AsociarAOrdenCarga(Object aPropietario = null);
        int AsociarAOrdenRecepcion(Object aPropietario = null);
        bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);

        string Caption { get; }
        void Confirmar();

        bool CopiaNotas(string IdArticulo, bool Verbose = false, bool Restric = false);

        bool CrearAnticipo(IForm aPropietario);

        IfrmPedidosProv DamePantalla { get; }

        decimal DamePortes();
        void DameUbicaciones();

        bool DesmarcarAlbaran();
        bool DesmarcarFactura();

        bool EnEstado(int MayorQue);

        IColecciones Facturas(int aCuales = 0, bool aLoad = true);

        bool Firmado { get; set; }

        /// <summary>
        /// aNumAlbaran is passed by ref. The remaining parameters are optional: aVerbose defaults
        /// to true, and the Valor and collection arguments default to null.
        /// </summary>
        bool GenerarAlbaran(ref Valor aNumAlbaran, Valor aSerie = null, Valor aFecha = null, string aDescrip = "", bool aVerbose = true, IVB6Collection<Valor> aDatosAlb = null);
        int GenerarAlbaranEx();
        /// <summary>
        /// Unlike GenerarAlbaran, every parameter is required here, and aIdFactura is passed by
        /// ref.
        /// </summary>
        bool GenerarFactura(bool aTranActiva, string aCaption, bool aConfirmar, Valor aFecha, ref int aIdFactura);
        int GenerarFacturaEx();
        int GenerarOrdenDeCarga(Object aPropietario = null);
        int GenerarOrdenDeRecepcion(IForm aPropietario = null);

        bool HayLineas(int Estado, string Condicion = "");
        int IdLista { get; }

        bool InsertarPlantilla();

        bool Liberar();

        bool MarcarAlbaran();
        bool MarcarFactura();

        int NumLineas();

        bool PermisoFirmados();

        void RefrescarEstadoLineas();

        /// <summary>
        /// aResultado is passed by ref and comes alongside the returned Valor array.
        /// </summary>
        Valor[] SolicitarDatosAlbaran(Valor aDescrip, Valor aFecha, IForm aPropietario, ref bool aResultado);
        bool SolicitarDatos_Factura(bool aDatosAlbaran, Valor[] a, IItem aDatosFactura, Valor aFecha = null);

        bool TieneLineas();

        string UsuarioObj();

        void VerAlbaranes(IForm Propietario = null);
        void VerAnticipos(IForm aPropietario = null, Valor aIdEstado = null);

        void VerFacturas(IForm Propietario = null);

        void VerOrdenesCarga(IForm aPropietario = null);
        void VerOrdenesRecepcion(IForm aPropietario = null);
    }
}
