/*
 * Adds a location check that takes a transaction flag, a location lookup, and a read-only owning
 * IProduccion_Parte.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IProduccion_Parte_MA : IItem, IItemColeccion, ICapturador
	{

		// Propiedades y métodos
		bool ComprobarUbicaciones(bool aTranActiva);
		void DameUbicaciones();
		IProduccion_Parte Parte
		{
			get;
		}
	}
}
