using DraviVex;

namespace AhoraTPV
{
    // Interface de la Entidad ICaja
    public interface ICaja : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Caja
        
        DraviVex.IForm FrmPropietario { get; }
    }
}
