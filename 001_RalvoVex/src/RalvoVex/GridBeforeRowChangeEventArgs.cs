/*
 * Event data holding just an integer Cancel, copied from the constructor and writable afterwards
 * by a handler.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridBeforeRowChangeEventArgs : System.EventArgs
	{
		private int cancel;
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
		public GridBeforeRowChangeEventArgs(int cancel)
		{
			Cancel = cancel;
		}
	}
}
