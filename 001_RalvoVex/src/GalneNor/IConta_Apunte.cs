/*
 * Adds two settable flags to IItem, plus a FechaBloqueada query that returns a bool.
 */
using DraviVex;
using TorvoDex;

namespace GalneNor
{
    public interface IConta_Apunte : IItem
    {
        bool AltaManual { get; set; }
        bool AplicandoModelo { get; set; }
        bool FechaBloqueada();
    }
}
