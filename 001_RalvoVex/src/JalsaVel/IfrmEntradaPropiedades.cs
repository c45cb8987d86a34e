/*
 * Declares a form that Carga loads with an item, an owner form and an optional quantity field
 * name.
 */
using JalsaVel;
using DraviVex;
using TorvoDex;

namespace JalsaVel
{
	public interface IfrmEntradaPropiedades : IForm
	{
		public bool Carga(IItem aObjeto, IForm aPropietario, string aCampoCantidad = "");
	}
}
