using DraviVex;

namespace AhoraTPV
{
    // Interface de la Entidad ITicket
    public interface ITicket : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Ticket
        
        bool VisualizarPrevio { set; }
    }
}
