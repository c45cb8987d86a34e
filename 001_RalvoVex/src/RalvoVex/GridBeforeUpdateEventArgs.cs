/*
 * Event data carrying only an integer Cancel, taken from the constructor and writable by whichever
 * handler receives it.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridBeforeUpdateEventArgs : System.EventArgs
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
		public GridBeforeUpdateEventArgs(int cancel)
		{
			Cancel = cancel;
		}
	}
}
