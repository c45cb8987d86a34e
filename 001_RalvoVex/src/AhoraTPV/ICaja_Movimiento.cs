using DraviVex;

namespace AhoraTPV
{
    // Interface de la Entidad ICaja_Movimiento
    public interface ICaja_Movimiento : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Caja_Movimiento
        
        void Comprobaciones();
    }
}
