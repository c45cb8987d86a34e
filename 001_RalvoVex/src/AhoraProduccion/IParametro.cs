/*
 * Holds a parameter's name and field type id, plus a read-only collection of dependent values.
 */
using DraviVex;

namespace AhoraProduccion
{


	public interface IParametro
	{

		// Propiedades
		IVB6Collection<Valor> ColDependientes
		{
			get;
		}
		int IdTipoCampo
		{
			get;
			set;
		}
		string Nombre
		{
			get;
			set;
		}
    }
}
