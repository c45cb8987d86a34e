/*
 * Declares a tree assistant form that exposes OK and the selected ICntTreeNode as read-only
 * properties.
 */
using JalsaVel;
using DraviVex;
using RalvoVex;

namespace JalsaVel
{
	public interface IfrmAsistenteArbol : IForm
	{
		public void Carga(IForm aPropietario);

		public bool OK
		{
			get;
		}

		public ICntTreeNode NodoSeleccionado
		{
			get;
		}
	}
}
