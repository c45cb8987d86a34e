/*
 * Declares a form whose Carga takes the same arguments as IfrmSWIN_Compras_Albaranes.
 */
using DraviVex;
using RalvoVex;

namespace AhoraSWIN
{
    public interface IfrmSWIN_Ventas_Albaranes : IForm, IControl, IControlTraducible
    {

        // Métodos
		bool Carga(IForm aPropietario, int aAlbaran = 0, int aPedido = 0, int aLineaPedido = 0, bool aAsignacionMasivaAlbaranes = false);
    }
}
