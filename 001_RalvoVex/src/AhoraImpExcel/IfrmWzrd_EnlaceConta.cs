/*
 * Declares the form contract for a wizard, joining the form, control and translatable-control
 * contracts and re-declaring Carga with `new`.
 */
#pragma warning disable 1591


namespace AhoraImpExcel
{
    using RalvoVex;
    
    public interface IfrmWzrd_EnlaceConta : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        new void Carga(DraviVex.IForm aPropietario = null, bool aModal = false);
    }
}
#pragma warning restore 1591
