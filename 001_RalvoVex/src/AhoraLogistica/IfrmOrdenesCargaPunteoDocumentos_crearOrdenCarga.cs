/*
 * Declares a form contract that Carga loads with an object, and whose GetOrdenCarga returns an
 * item.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    using RalvoVex;

    public interface IfrmOrdenesCargaPunteoDocumentos_crearOrdenCarga : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aObjeto, DraviVex.IForm aPropietario = null);

        IItem GetOrdenCarga();
    }
}
