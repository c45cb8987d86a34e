/*
 * Declares a contract tied to an IOferta_Pro_Cabecera. Its Genera_Pedido passes text back through
 * ref aMsg, and every argument after aListaIdDocs is an optional nullable Valor that defaults to
 * null.
 */
using TorvoDex;
using DraviVex;

namespace AhoraOfertas;

public interface IOferta_Pro_Proveedor : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    public IItem Genera_Pedido(ref string aMsg, string aListaIdDocs, Valor? aIdSerie = null, Valor? aDescrip = null, Valor? aPedProv = null, Valor? aFecha = null, Valor? aFecEnt = null, Valor? aFecEntMax = null, Valor? aIdTrans = null, Valor? aObserv = null);
    #endregion
    #region Properties 
    public IOferta_Pro_Cabecera Oferta { get; }
    #endregion

}
