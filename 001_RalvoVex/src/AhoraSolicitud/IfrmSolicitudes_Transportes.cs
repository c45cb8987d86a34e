/*
 * Form contract: Carga takes an optional owner form and a reception flag, and Aceptar is
 * read-only.
 */
using DraviVex;
using RalvoVex;

namespace AhoraSolicitud
{
    public interface IfrmSolicitudes_Transportes : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
    {

        // Métodos específicos del form frmSolicitudes_Transportes
        
        void Carga(DraviVex.IForm aPropietario = null, bool aEsRecepcion = false);
        bool Aceptar { get; }
    }
}
