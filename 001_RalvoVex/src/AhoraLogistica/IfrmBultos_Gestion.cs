/*
 * Declares the package management form contract, which adds only a Filtrar operation.
 */
namespace AhoraLogistica
{
    using RalvoVex;
    
    public interface IfrmBultos_Gestion : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        void Filtrar();
    }
}
