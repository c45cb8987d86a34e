/*
 * Declares a form loaded for a supplier id, with an optional owner.
 */
using DraviVex;
using RalvoVex;

namespace AhoraSWIN
{
    public interface IfrmSWIN_Proveedores : IForm, IControl, IControlTraducible
    {

        // Métodos
        bool Carga(string aIdProveedor, IForm aPropietario = null);
    }
}
