/*
 * Event data holding one column index, set by the constructor without a range check and writable
 * afterwards.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridHeadClickEventArgs : System.EventArgs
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
		public GridHeadClickEventArgs(int colindex)
		{
			ColIndex = colindex;
		}
	}
}
