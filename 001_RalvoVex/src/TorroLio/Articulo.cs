/*
 * Declares the delegate that handlers of Articulo property-change events must match.
 */
namespace TorroLio
{
	public delegate void ArticuloPropertyChangeEventHandler(object sender, ArticuloPropertyChangeEventArgs args);
}
