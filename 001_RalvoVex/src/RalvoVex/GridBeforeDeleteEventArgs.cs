/*
 * Event data holding only an integer Cancel, taken from the constructor and writable by any
 * handler that receives it.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridBeforeDeleteEventArgs : System.EventArgs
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
		public GridBeforeDeleteEventArgs(int cancel)
		{
			Cancel = cancel;
		}
	}
}
