/*
 * Adds a read-only IFase property to the item, collection and capture contracts.
 */
using TorvoDex;

namespace AhoraProduccion
{


	public interface ITransporte : IItem, IItemColeccion, ICapturador
	{

		// Propieadades
		IFase Fase
		{
			get;
		}

    }
}
