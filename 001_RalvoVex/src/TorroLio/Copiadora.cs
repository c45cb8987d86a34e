/*
 * Declares the delegate that handlers of Copiadora property-change events must match.
 */
namespace TorroLio
{
	public delegate void CopiadoraPropertyChangeEventHandler(object sender, CopiadoraPropertyChangeEventArgs args);
}
