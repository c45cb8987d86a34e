/*
 * Links an article line to its order, order phase, escandallo and presentation. The escandallo and
 * the order phase are methods; the others are read-only properties.
 */
using DraviVex;
using TorvoDex;
using ZalroVik;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOrden_Fase_Articulo : IItem, IItemColeccion, ICapturador
	{

		IItem Articulo
		{
			get;
		}
		IEscandallo Escandallo();
		IOrden Orden
		{
			get;
		}
		IOrden_Fase Orden_Fase();
		IPresentacion Presentacion
		{
			get;
		}
		void RecalculaUnidadesStock();
	}
}
