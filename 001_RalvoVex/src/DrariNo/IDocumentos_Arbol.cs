/*
 * Extends IItem with one parameterless ModificaDescripcion method that returns nothing.
 */
using TorvoDex;

namespace DrariNo
{
    public interface IDocumentos_Arbol : IItem
    {
        void ModificaDescripcion();
    }
}
