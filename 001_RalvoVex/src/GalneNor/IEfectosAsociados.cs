/*
 * Single member VerEfectos, whose owner form is optional and defaults to null.
 */
using DraviVex;

namespace GalneNor
{
    public interface IEfectosAsociados
    {
        void VerEfectos(IForm propietario = null);
    }
}
