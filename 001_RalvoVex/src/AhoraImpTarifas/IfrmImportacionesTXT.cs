/*
 * Declares a text-import form contract whose Carga hides the inherited one, adding a
 * reconciliation flag that the read-only getImportacionConciliacion also exposes.
 */
namespace AhoraImpTarifas
{
    using RalvoVex;
    
    public interface IfrmImportacionesTXT : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        bool getImportacionConciliacion
        {
            get; }

        new bool Carga(DraviVex.IForm aPropietario = null, bool aModal = false, bool aImportacionConciliacion = false);
    }
}
