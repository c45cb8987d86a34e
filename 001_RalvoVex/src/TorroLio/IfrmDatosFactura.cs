/*
 * Form contract whose Carga takes an IItem and two flags that both default to true.
 */
using DraviVex;
using RalvoVex;
using TorvoDex;


namespace TorroLio
{
    public interface IfrmDatosFactura : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IItem aDatos, bool aDatos_Actualizar = true, bool aMostrarClienteCambio = true);
    }
}
