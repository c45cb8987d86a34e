/*
 * Adds a bool cost calculation and a void location lookup to the base contracts.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IProduccion_Parte : IItem, IItemColeccion, ICapturador
	{

		// Métodos
		bool CalculoCostesMO();
		void DameUbicaciones();
    }
}
