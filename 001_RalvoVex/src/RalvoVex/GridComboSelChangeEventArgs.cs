/*
 * Event data naming the column by string (ACol) rather than by index, plus two DraviVex.Valor
 * values, AVal and ABkm, all writable.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridComboSelChangeEventArgs : System.EventArgs
	{
		private string aCol;
		private DraviVex.Valor aVal;
		private DraviVex.Valor aBkm;
		public string ACol
		{
			get
			{
				return aCol;
			}
			set
			{
				aCol = value;
			}
		}
		public DraviVex.Valor AVal
		{
			get
			{
				return aVal;
			}
			set
			{
				aVal = value;
			}
		}
		public DraviVex.Valor ABkm
		{
			get
			{
				return aBkm;
			}
			set
			{
				aBkm = value;
			}
		}
		/// <summary>
		/// Arguments are stored exactly as given, so a null ACol stays null.
		/// </summary>
		public GridComboSelChangeEventArgs(string acol, DraviVex.Valor aval, DraviVex.Valor abkm)
		{
			ACol = acol;
			AVal = aval;
			ABkm = abkm;
		}
	}
}
