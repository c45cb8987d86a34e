/*
 * Adds a method, not a property, that returns the phase as an IFase.
 */
using DraviVex;
using TorvoDex;
using ZalroVik;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOrden_Fase : IItem, IItemColeccion, ICapturador
	{
		IFase Fase();
	}
}
