/*
 * Event data with a column index and an integer Cancel, both passed to the constructor and both
 * writable, so a handler can change either.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridColResizeEventArgs : System.EventArgs
	{
		private int colIndex;
		private int cancel;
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
		public int Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				cancel = value;
			}
		}
		public GridColResizeEventArgs(int colindex, int cancel)
		{
			ColIndex = colindex;
			Cancel = cancel;
		}
	}
}
