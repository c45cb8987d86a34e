/*
 * Adds two piece operations, each taking the piece as a string and returning a bool.
 */
using TorvoDex;

namespace AhoraProduccion
{


	public interface IModelo : IItem, IItemColeccion, ICapturador
	{

		// Propiedades y métodos
		bool AñadePieza(string aPieza);
		bool EliminaPieza(string aPieza);
	}
}
