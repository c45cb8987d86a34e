/*
 * Single member VerApuntes, whose owner form is optional and defaults to null.
 */
using DraviVex;

namespace GalneNor
{
    public interface IApuntesAsociados
    {
        void VerApuntes(IForm propietario = null);
    }
}
