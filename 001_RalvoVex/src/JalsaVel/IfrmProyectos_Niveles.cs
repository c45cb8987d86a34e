/*
 * Declares a form that Carga loads from an IColecciones object and collection names; the chosen
 * IItem is exposed as Seleccionado.
 */
using JalsaVel;
using DraviVex;
using TorvoDex;

namespace JalsaVel
{
	 
	public interface IfrmProyectos_Niveles : IForm
	{
		public bool Carga(IColecciones elObjeto, string aSubCol, string aColSel, IItemColeccion aObjSel, string aWheSel = "");

		 
		public IItem Seleccionado
		{
			get;
		}
	}
}
