/*
 * Event data holding one column index, stored from the constructor without checks and writable
 * afterwards.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridButtonClickEventArgs : System.EventArgs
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
		public GridButtonClickEventArgs(int colindex)
		{
			ColIndex = colindex;
		}
	}
}
