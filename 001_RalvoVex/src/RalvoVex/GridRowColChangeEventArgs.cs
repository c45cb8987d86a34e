/*
 * Event data with a DraviVex.Valor LastRow and an integer LastCol; both come from the constructor
 * in that order and stay writable.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridRowColChangeEventArgs : System.EventArgs
	{
		private DraviVex.Valor lastRow;
		private int lastCol;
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
		public int LastCol
		{
			get
			{
				return lastCol;
			}
			set
			{
				lastCol = value;
			}
		}
		public GridRowColChangeEventArgs(DraviVex.Valor lastrow, int lastcol)
		{
			LastRow = lastrow;
			LastCol = lastcol;
		}
	}
}
