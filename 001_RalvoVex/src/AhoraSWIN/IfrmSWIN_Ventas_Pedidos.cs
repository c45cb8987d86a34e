/*
 * Declares a form loaded with an owner and optional order and albaran ids.
 */
using DraviVex;
using RalvoVex;

namespace AhoraSWIN
{
    public interface IfrmSWIN_Ventas_Pedidos : IForm, IControl, IControlTraducible
    {
        // Métodos
        bool Carga(IForm aPropietario, int aPedido = 0, int aAlbaran = 0);
    }
}
