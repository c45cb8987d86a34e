/*
 * Declares a form that Carga loads with an object type string and a document id.
 */
using JalsaVel;
using DraviVex;
using TorroLio;

namespace JalsaVel
{
	public interface IfrmAsignarGrupos : IForm
	{
		public void Carga(string aTipoObjeto, int aIdDoc, bool aModoFunc_Form = true, IForm aPropietario = null);
	}
}
