/*
 * Declares a package-assignment form contract exposing a read-only IdDocUbic.
 */
namespace AhoraLogistica
{
    using RalvoVex;
    
    public interface IfrmOrden_Carga_AsignarBultos : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        int IdDocUbic
        {
            get; }
    }
}
