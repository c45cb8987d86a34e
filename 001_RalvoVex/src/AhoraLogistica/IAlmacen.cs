/*
 * Declares a warehouse contract with four read-only flags: lots, serial numbers, stock properties
 * and locations.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    
    public interface IAlmacen : IItem, IItemColeccion, ICapturador
    {
        bool Lotes
        {
            get; }

        bool NSerie
        {
            get; }

        bool StockPropiedades
        {
            get; }

        bool Ubicaciones
        {
            get; }
    }
}
