/*
 * Form contract: Asignar takes a TModoPedido and an SQL string, and Carga takes an IPedidoProv
 * with the owner and modal arguments optional.
 */
using System.Windows.Forms;
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmPedidosProv : IForm, DraviVex.IControl, IControlTraducible
    {
        void Asignar(TModoPedido Modo, string sql);

        bool Carga(IPedidoProv elObjeto, IForm Propietario = null, bool aModal = false);
    }
}
