/*
 * Declares a notes form keyed by table, field and value. The numeric defaults are -1, and the
 * field to update defaults to Notas.
 */
using JalsaVel;
using DraviVex;


namespace JalsaVel
{
	public interface IfrmNotas : IForm
	{
		public void Carga(string Tabla, string Campo, Valor Valor, Valor Ejercicio = null, string Texto = "", decimal Revision = -1.0m, string campo2 = "", Valor valor2 = null, int aIdContacto = -1, string aTablaHistorico = "", string aCampoActualizar = "Notas", IForm aPropietario = null);
	}
}
