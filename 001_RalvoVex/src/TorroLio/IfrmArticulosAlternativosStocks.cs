/*
 * Form contract: Carga takes the context with aUnidadesStock optional and defaulting to 0, and
 * GetObjeto and GetIdDocObjeto return a string and an int.
 */
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmArticulosAlternativosStocks : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(IForm aPropietario, int aIdPedido, string aIdArticulo, string aIdAlmacen, decimal aCantidad, int aIdDocLinea, decimal aUnidadesStock = 0);
        string GetObjeto();
        int GetIdDocObjeto();
    }
}
