/*
 * Exposes the article and presentation of a step input and three recalculations. One of them takes
 * the old and the new unit type ids.
 */
using DraviVex;
using TorvoDex;
using ZalroVik;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOperacion_Paso_Entrada : IItem, IItemColeccion, ICapturador
	{

		// Propiedades y métodos
		IItem Articulo
		{
			get;
		}
		IPresentacion Presentacion
		{
			get;
		}
		void RecalcularCantidadStock(decimal aCantidadPresNew, string aIdTipoUnidad);
		void RecalcularIdTipoUnidad(string aIdTipoUnidadOld, string aIdTipoUnidadNew);
		void RecalculaUnidadesStock();
	}
}
