/*
 * Declares a warehouse-job contract with cancel and plan operations, both returning a bool.
 */
namespace AhoraLogistica
{
    using TorvoDex;
    
    public interface ITrabajo_Almacen : IItem, IItemColeccion, ICapturador
    {
        bool Anular();

        bool Planificar();
    }
}
