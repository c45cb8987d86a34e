/*
 * Declares an alert form; Ver and Mostrar both return a bool and take optional button captions.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	public interface IfrmAlerta : IForm
	{
		public bool Ver(string aMsg, string aCaption_Aceptar = "", string aCaption_Cancelar = "");

		public bool Mostrar(string aMsg, int aNivelAlerta, string aCaption_Aceptar = "");
	}
}
