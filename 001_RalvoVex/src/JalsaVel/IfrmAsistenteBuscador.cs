/*
 * Declares a search assistant with two Carga overloads, both returning a bool and passing the
 * picked value back through ref aValor. The second overload adds preselected values and a
 * multiple-selection flag.
 */
using JalsaVel;
using DraviVex;
using TorvoDex;

namespace JalsaVel
{
	 
	public interface IFrmAsistenteBuscador : IForm
	{
		 
		public bool Carga(IItem aBuscador, ref Valor aValor, IForm aPropietario = null, string aFiltroRegistros = "", string aColumnaDevuelta = "");

		 
		public bool Carga(IItem aBuscador, ref Valor aValor, IForm aPropietario = null, string aFiltroRegistros = "", string aColumnaDevuelta = "", string aValoresSeleccionados = "", bool aSelectorMultiple = false);

		public string NombreForm
		{
			get;
			set;
		}
	}
}
