/*
 * Declares the reception-order form contract. Carga takes an IOrden_Recepcion, an optional owner
 * and a mode flag and returns a bool. The remaining void methods cover packages, delivery notes,
 * automatic association, location refresh and assignment views.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    using RalvoVex;
    
    public interface IfrmOrden_Recepcion : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(AhoraLogistica.IOrden_Recepcion elObjeto, object aPropietario = null, bool aMode = false);

        void InicializarControles();

        void CargaBulto(int aIdBulto);

        void VerAlbaranTransporte();

        void GenerarBultosRecep();

        void AsociarAuto();

        void GenerarAlbaranes();

        void VerAsignacionBultos();

        void GenerarBultos();

        void VerBulto(int aIdBulto);

        void RefrescarUbicaciones();
    }
}
