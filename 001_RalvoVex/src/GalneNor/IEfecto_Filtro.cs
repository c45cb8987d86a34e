/*
 * Same shape as IEfectoProv_Filtro, with Clonar taking an IEfecto_Filtro by ref.
 */
namespace GalneNor
{
    public interface IEfecto_Filtro : ICarteraFiltro
    {
        bool Clonar(ref IEfecto_Filtro destino);
    }
}
