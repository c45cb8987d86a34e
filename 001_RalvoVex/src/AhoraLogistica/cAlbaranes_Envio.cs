/*
 * Declares the shipping-note state numbers and the shipping-note contract. That contract exposes
 * origin and destination warehouses as settable ints and links to an origin note and derived
 * notes. Its operations cover update and reversal, posting and reversal, location checks, cloning,
 * cross-docking, requests, and the creation and viewing of load and reception orders.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    using LorlaRo;
    using DraviVex;
    using ZalroVik;
    using static AhoraLogistica.AlbaranEnvioEstados;

    /// <summary>
    /// The states are numbered 0 to 4, and the using static directive lets this file name them
    /// without the enum prefix.
    /// </summary>
    public enum AlbaranEnvioEstados
    {
        EAlbaranEnvioGenerado = 0,
        EAlbaranEnvioPendienteActualizar = 1,
        EAlbaranEnvioActualizado = 2,
        EAlbaranEnvioRevisado = 3,
        EAlbaranEnvioAnulado = 4
    }

    public interface IAlbaran_Envio : IItem, IItemColeccion, ICapturador
    {
        /// <summary>
        /// aRevisado defaults to false and aTrans to true.
        /// </summary>
        bool Actualizar(bool aRevisado = false, bool aTrans = true);

        IColecciones AlbaranesDerivados();

        IAlbaran_Envio AlbaranOrigen();

        int AlmacenDestino { get; set; }

        int AlmacenOrigen { get; set; }

        int AsociarAOrdenRecepcion(object aPropietario = null);

        void AsociarOrdenCarga(DraviVex.IForm aPropietario = null);

        bool BuscarStockUbicaciones();

        IAlbaran_Envio Clone(bool aUpdate = false);

        bool ComprobarUbicaciones();

        bool Contabilizar();

        void DameUbicaciones();

        bool Desactualizar();

        bool DesContabilizar();

        string Estado_Descrip();

        IAlbaran_Envio GeneraAlbaranDerivado();

        bool GenerarEnvioCrossDocking();

        void GenerarOrdenCarga(DraviVex.IForm aPropietario = null);

        int GenerarOrdenDeRecepcion(object aPropietario = null);

        /// <summary>
        /// All four parameters are optional: the three Valor arguments default to null and
        /// aTransaccionIniciada to false.
        /// </summary>
        bool GenerarSolicitud(Valor aIdArea = null, Valor aFecha = null, Valor aHora = null, bool aTransaccionIniciada = false);

        void VerOrdenesCarga(DraviVex.IForm aPropietario = null);
        
        void VerOrdenesRecepcion(DraviVex.IForm aPropietario = null);
    }
}
