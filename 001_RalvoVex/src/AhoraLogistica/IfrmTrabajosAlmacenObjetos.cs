/*
 * Declares a form contract whose Carga takes an object and an optional owner form.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    using RalvoVex;
    
    public interface IfrmTrabajosAlmacenObjetos : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aObjeto, DraviVex.IForm aPropietario = null);
    }
}
