/*
 * Contract for the Solicitud entity. It joins the shared item, collection and capturador contracts
 * with operations of its own: confirm, unconfirm and void; attach and detach a document or an
 * offer; generate a document, an offer, a return albarán or child requests; and open the related
 * forms. ActualizaIdMaquinaPadre takes its error text by ref, so the callee may replace the
 * caller's string.
 */
using DraviVex;

namespace AhoraSolicitud
{
    // Interface de la Entidad ISolicitud
    public interface ISolicitud : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Solicitud
        
        bool ActualizaIdMaquinaPadre(ref string aErrorString);
        bool Anular();
        int AñadeConjuntosALinea(int aIdLinea);
        void AsociarDocumento();
        void AsociarOferta();
        string Caption { get; }
        string ColeccionDocumento();
        bool Confirmar();
        bool DesasignarDocumento();
        bool DesasignarOferta();
        bool Desconfirmar();
        TorvoDex.IItem DocumentoAsociado();
        void GenerarAlbaranDevolucion();
        void GenerarDocumento();
        void GenerarOferta();
        void GeneraSolicitudesHijas();
        void MarcarPlanificar();
        int TipoTrabajo { get; }

        string UsuarioObj();
        /// <summary>
        /// Each Ver method's owner form is optional and defaults to null.
        /// </summary>
        void VerAlbaran(IForm aPropietario = null);
        void VerDocumento(IForm aPropietario = null);
        void VerOferta(IForm aPropietario = null);
    }
}
