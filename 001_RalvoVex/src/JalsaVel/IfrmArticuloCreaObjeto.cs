/*
 * Declares a form that Carga loads from a definition string and a create flag; OK and the object,
 * table and filter values are exposed as read-only properties.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	public interface IfrmArticuloCreaObjeto : IForm
	{
		public string NombreObjeto
		{
			get;
		}

		public string NombreTabla
		{
			get;
		}

		public int FiltroArticulo
		{
			get;
		}

		public bool OK
		{
			get;
		}

		public bool Carga(string aDefinicion, bool aCrear, string aObjeto = "", string aTabla = "", int aFiltro = 0);
	}
}
