/*
 * Event data with a string APropiedad, a DraviVex.Valor AValor, a DraviVex.IXArrayDB AArray and an
 * integer ARow. All four are copied from the constructor in that order, and each can be reassigned
 * by a handler.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class PropiedadValorEventArgs : System.EventArgs
	{
		private string aPropiedad;
		private DraviVex.Valor aValor;
		private DraviVex.IXArrayDB aArray;
		private int aRow;
		public string APropiedad
		{
			get
			{
				return aPropiedad;
			}
			set
			{
				aPropiedad = value;
			}
		}
		public DraviVex.Valor AValor
		{
			get
			{
				return aValor;
			}
			set
			{
				aValor = value;
			}
		}
		public DraviVex.IXArrayDB AArray
		{
			get
			{
				return aArray;
			}
			set
			{
				aArray = value;
			}
		}
		public int ARow
		{
			get
			{
				return aRow;
			}
			set
			{
				aRow = value;
			}
		}
		public PropiedadValorEventArgs(string apropiedad, DraviVex.Valor avalor, DraviVex.IXArrayDB aarray, int arow)
		{
			APropiedad = apropiedad;
			AValor = avalor;
			AArray = aarray;
			ARow = arow;
		}
	}
}
