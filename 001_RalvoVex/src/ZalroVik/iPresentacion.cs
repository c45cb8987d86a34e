/*
 * Declares the presentation contract for units of measure. It exposes stock and secondary unit
 * names and a double-unit flag, checks whether a formula exists or is exact between two units, and
 * evaluates quantities for an IArticulo.
 */
namespace ZalroVik
{
    using TorroLio;
    using TorvoDex;
    using DraviVex;

    public interface IPresentacion : IItem, IItemColeccion, ICapturador
    {
        bool DobleUnidad
        {
            get;
        }

        bool EsExacta(string aDesde, string aHasta);

        /// <summary>
        /// Takes the quantity before the source and target units and returns a decimal, while
        /// EvalSecundaria returns a Valor.
        /// </summary>
        decimal Eval(IArticulo aArticulo, decimal X, string aUnidadDesde, string aUnidadHasta);

        Valor EvalSecundaria(IArticulo aArticulo, decimal X);

        bool ExisteFormula(string aDesde, string aHasta);

        string UnidadSecundaria
        {
            get;
        }

        string UnidadStock
        {
            get;
        }
    }
}
