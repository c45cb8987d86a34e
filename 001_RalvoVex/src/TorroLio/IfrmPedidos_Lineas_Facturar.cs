/*
 * Form contract with one Carga variant for each line type, IPedido_Linea or IPedidoProv_Linea,
 * plus a Traspasar that passes error text by ref and a settable pLineaDestino item.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmPedidos_Lineas_Facturar : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga_Lineas(IPedido_Linea aLineaOrigen, decimal aCantidadDestino, IForm aPropietario);
        bool Carga_LineasProv(IPedidoProv_Linea aLineaOrigen, decimal aCantidadDestino, IForm aPropietario);

        bool Traspasar(ref string lError);
        IItem pLineaDestino { get; set; }
    }
}
