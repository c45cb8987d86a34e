/*
 * Event data holding one column index, set by the constructor and writable afterwards, with no
 * range check applied.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridAfterColEditEventArgs : System.EventArgs
	{
		private int colIndex;
		public int ColIndex
		{
			get
			{
				return colIndex;
			}
			set
			{
				colIndex = value;
			}
		}
		public GridAfterColEditEventArgs(int colindex)
		{
			ColIndex = colindex;
		}
	}
}
