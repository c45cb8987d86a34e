/*
 * Adds a read-only IProduccion_Parte property to the item, collection and capture contracts.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOrden_Parte : IItem, IItemColeccion, ICapturador
	{

		// Propieadades
		IProduccion_Parte Parte
		{
			get;
		}
	}
}
