/*
 * Declares the delegate that handlers of Articulo_Maquina property-change events must match.
 */
namespace TorroLio
{
	public delegate void Articulo_MaquinaPropertyChangeEventHandler(object sender, Articulo_MaquinaPropertyChangeEventArgs args);
}
