/*
 * Declares a line contract that recalculates its lines and links to its IOferta_Pro_Cabecera and
 * to an optional IPedidoProv.
 */
using TorvoDex;
using TorroLio;

namespace AhoraOfertas;

public interface IOferta_Pro_Linea : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    void RecalculaLineas();
    public IOferta_Pro_Cabecera Oferta { get; }
    public IPedidoProv? Pedido { get; }
    #endregion

}
