/*
 * Adds a read-only IFase property to the item, collection and capture contracts.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IFase_Maquina : IItem, IItemColeccion, ICapturador
	{

		// Propieadades
		IFase Fase
		{
			get;
		}

	}
}
