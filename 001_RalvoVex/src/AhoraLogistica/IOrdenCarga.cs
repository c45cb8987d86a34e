/*
 * Declares a load-order contract covering cancellation of shipments and shipping notes, stock and
 * location lookup, line release and warehouse-job generation.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    using DraviVex;

    public interface IOrdenCarga : IItem, IItemColeccion, ICapturador
    {
        bool AnulaAlbaranEnvio(int aIdEnvio, bool aObraplanta, string aIdCliente, int aIdContacto, ref string aError);

        bool AnulaEnvio(int aIdCOntrato, int aIdEnvio, bool aObraplanta, string aIdCliente, int aIdContacto);

        void Anular();

        bool BuscarStockUbicaciones();

        /// <summary>
        /// aAnyo is passed by reference, so the call can hand back a year along with the returned
        /// number.
        /// </summary>
        int DameNumOrdenCarga(int aSerie, System.DateTime aFecha, ref int aAnyo);

        bool DesActualizarAlbaranes();

        bool DesasignarLineas(IVB6Collection<Valor> aColLineas);

        bool Deshacer_Envio(int aIdCOntrato);

        /// <summary>
        /// aIdDocsUbic defaults to an empty string; the four bool flags have no defaults and must
        /// always be given.
        /// </summary>
        bool GeneraTrabajosAlmacen(bool aGeneraBultos, bool aGeneraPicking, bool aAgrupaCliProv, bool aAgrupaDoc, string aIdDocsUbic = "");
    }
}
