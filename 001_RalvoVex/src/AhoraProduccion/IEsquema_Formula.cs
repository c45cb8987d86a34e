/*
 * Exposes a formula with its element id, parent element id and parameter flag as get-only
 * properties. EstableceFormula takes all four values together, with the formula passed by ref.
 */
using AhoraProduccion;
using DraviVex;

namespace AhoraProduccion
{
	public interface IEsquema_Formula
	{

		// Propiedades
		IVB6Collection<Valor> CamposEsquema
		{
			get;
		}
		IVB6Collection<Valor> CamposFormula
		{
			get;
		}
		bool EsParametro
		{
			get;
		}
		void EstableceFormula(ref string aFormula, int aIdElemento, int aIdElementoPadre, bool aEsParametro);
		string Formula
		{
			get;
		}
		int IdElemento
		{
			get;
		}
		int IdElementoPadre
		{
			get;
		}
    }
}
