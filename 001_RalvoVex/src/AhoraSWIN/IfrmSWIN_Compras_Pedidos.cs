/*
 * Declares a form loaded with an owner, optional order and albaran ids, and an outside-filter
 * flag.
 */
using DraviVex;
using RalvoVex;

namespace AhoraSWIN
{
    public interface IfrmSWIN_Compras_Pedidos : IForm, IControl, IControlTraducible
    {

        // Métodos
		bool Carga(IForm aPropietario, int aPedido = 0, int aAlbaran = 0, bool aFiltradoDesdePantallaExterior = false);
    }
}
