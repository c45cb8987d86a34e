/*
 * Declares a date and time dialog loaded by Carga; its results are read back separately, as a
 * DateTime from Fecha and a string from Hora.
 */
using System;

using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	 
	public interface IfrmDlg_FechaHora : IForm
	{
		public bool Carga(Valor aFecha, string Ahora, IForm aPropietario = null);

		public System.DateTime Fecha();

        public string Hora();

        public string NombreForm
		{
			get; set;
		}

	}
}
