/*
 * Declares a parte-type item that raises PropertyChange, together with the delegate type for that
 * event.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IProduccion_Partes_Tipo : IItem, IItemColeccion, ICapturador
	{

		// Evento
		event Produccion_Partes_TipoPropertyChangeEventHandler PropertyChange;

	}

	/// <summary>
	/// Handlers receive the sender and a typed args object.
	/// </summary>
	public delegate void Produccion_Partes_TipoPropertyChangeEventHandler(object sender, Produccion_Partes_TipoPropertyChangeEventArgs args);
}
