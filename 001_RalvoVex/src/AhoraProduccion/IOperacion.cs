/*
 * Adds a read-only owning IFase, plus an image viewer whose form and close-button arguments are
 * optional.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOperacion : IItem, IItemColeccion, ICapturador
	{

		// Propieadades
		IFase Fase
		{
			get;
		}

		void VerImagenes(IForm aFrm = null, bool aMostrarCerrar = false);

	}
}
