/*
 * Event data with one integer ColIndex, copied as given from the constructor and left writable for
 * any handler.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridAfterColUpdateEventArgs : System.EventArgs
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
		public GridAfterColUpdateEventArgs(int colindex)
		{
			ColIndex = colindex;
		}
	}
}
