/*
 * Filter contract with an indexer that reads and writes a Valor for each property name. Sql and
 * Where return the filter as text. A parameterised form is also held, as SQLParametrizada together
 * with its Valor array of parameters, and filters can be saved to and loaded from a store by id.
 */
using DraviVex;
using TorvoDex;

namespace GalneNor
{


    public interface ICarteraFiltro
    {

        Valor this[string propiedad] { get; set; }
        bool Filtrado { get; set; }
        string Descrip { get; set; }

        int IdFiltroGuardado { get; set; }

        string DescripFiltroGuardado { get; set; }

        bool CargaDesdeEfecto(IItemColeccion origen);

        bool Show(IForm propietario = null);

        void Limpiar();

        string Sql();

        string SQLParametrizada { get; set; }
        Valor[] SQLParametros { get; set; }

        string Where();


        /// <summary>
        /// aIdFiltro is optional and defaults to null, and the result comes back as an int.
        /// </summary>
        int GuardarFiltroBD(Valor aIdFiltro = null);

        bool CargarFiltroBD(int idFiltro);

        bool EliminaFiltroBD();

        bool PredeterminadoFiltroBD();

        ICampoClaveCollection ColCampos { get; }

    }
}
