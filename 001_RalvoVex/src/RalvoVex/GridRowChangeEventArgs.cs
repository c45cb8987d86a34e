/*
 * Event data holding two DraviVex.Valor values, LastRow and CurrentRow, taken in that order by the
 * constructor and writable afterwards.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridRowChangeEventArgs : System.EventArgs
	{
		private DraviVex.Valor lastRow;
		private DraviVex.Valor currentRow;
		public DraviVex.Valor LastRow
		{
			get
			{
				return lastRow;
			}
			set
			{
				lastRow = value;
			}
		}
		public DraviVex.Valor CurrentRow
		{
			get
			{
				return currentRow;
			}
			set
			{
				currentRow = value;
			}
		}
		public GridRowChangeEventArgs(DraviVex.Valor lastrow, DraviVex.Valor currentrow)
		{
			LastRow = lastrow;
			CurrentRow = currentrow;
		}
	}
}
