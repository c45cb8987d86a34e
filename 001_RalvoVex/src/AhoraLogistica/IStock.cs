/*
 * Declares a stock contract that adds one lookup returning the warehouse name.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    
    public interface IStock : IItem, IItemColeccion, ICapturador
    {
        string DameNombreAlmacen();
    }
}
