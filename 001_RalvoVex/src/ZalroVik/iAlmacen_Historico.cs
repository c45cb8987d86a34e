/*
 * Declares a warehouse-history contract whose Update takes three flags; aTrans defaults to true.
 */
namespace ZalroVik
{
    using TorvoDex;
    
    public interface IAlmacen_Historico : IItem, IItemColeccion, ICapturador
    {
        bool Update(bool PantallaError = false, bool refrescar = true, bool aTrans = true);
    }
}
