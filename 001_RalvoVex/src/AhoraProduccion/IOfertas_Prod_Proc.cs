/*
 * Adds subprocess creation that returns this same interface, so subprocesses can nest, and
 * reordering among siblings.
 */
using TorvoDex;
using AhoraProduccion;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOfertas_Prod_Proc : IItem, IItemColeccion, ICapturador
    {

		// Métodos
		IOfertas_Prod_Proc AddSubProceso(string aCaption = "");
		void ReordenarHermanos();
    }
}
