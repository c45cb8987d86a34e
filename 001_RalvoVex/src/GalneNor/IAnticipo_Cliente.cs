/*
 * Extends IAnticipo_Comun with a single member, Anular, which takes errores by ref and has verbose
 * defaulting to true.
 */
namespace GalneNor
{
    public interface IAnticipo_Cliente : IAnticipo_Comun
    {
        bool Anular(ref string errores, bool verbose = true);
    }
}
