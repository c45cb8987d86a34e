/*
 * Declares a dialog contract whose Carga takes warehouse, location and the all-levels flag by
 * reference, so it can return the chosen values to the caller.
 */
namespace AhoraLogistica
{
    using DraviVex;
    using RalvoVex;
    
    public interface IfrmDlg_AlmacenUbicacion : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(ref DraviVex.Valor aIdAlmacen, ref string aIdUbicacion, DraviVex.IForm aPropietario, bool aMuestraNiveles, ref bool aTodosLosNiveles, bool aObligatorio = true, bool aObligaDelegacion = false, int aIdTipoZona = -1);
    }
}
