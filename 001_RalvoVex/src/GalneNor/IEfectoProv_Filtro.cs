/*
 * Adds a Clonar member to ICarteraFiltro; the destination filter is passed by ref.
 */
namespace GalneNor
{

    public interface IEfectoProv_Filtro : ICarteraFiltro
    {
        bool Clonar(ref IEfectoProv_Filtro destino);
    }
}
