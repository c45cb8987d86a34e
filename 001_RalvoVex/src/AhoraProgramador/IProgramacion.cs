/*
 * Adds a method that returns the process as an IItemColeccion.
 */
using TorvoDex;
using AhoraProduccion;

namespace AhoraProgramador
{
    public interface IProgramacion : IItem, IItemColeccion, ICapturador
    {
        // Métodos
        IItemColeccion dameProceso();
    }
}
