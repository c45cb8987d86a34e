/*
 * Extends IItem with one parameterless Edita method that returns nothing.
 */
using TorvoDex;

namespace DrariNo
{
    public interface IDocVersion : IItem
    {
        void Edita();
    }
}
