/*
 * Declares a header contract that adds INotas, a Genera_Pedido that returns an IItem, and a
 * read-only EstadoOferta string.
 */
using TorvoDex;
using TorroLio;
using DraviVex;

namespace AhoraOfertas;

public interface IOferta_Pro_Cabecera : IItem, IItemColeccion, ICapturador, INotas
{
    #region Functions
    public IItem Genera_Pedido();
    #endregion
    #region Properties 
    public string EstadoOferta { get; }
    #endregion

}
