using System.Data;

namespace TorvoDex
{
    /// <summary>
    /// Gives the processes available for an object type in a given state.
    /// </summary>
    public interface IEntorno
    {
        DataView Procesos(string tipo, int estado);
    }
}
