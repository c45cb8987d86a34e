/*
 * Declares a contract that ties one IOferta_Pro_Linea to one IOferta_Pro_Proveedor and can
 * recalculate itself.
 */
using TorvoDex;
using TorroLio;

namespace AhoraOfertas;

public interface IOferta_Pro_LineaPro : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    void RecalculaLinea();
    public IOferta_Pro_Linea Linea { get; }
    public IOferta_Pro_Proveedor Proveedor { get; }
    #endregion

}
