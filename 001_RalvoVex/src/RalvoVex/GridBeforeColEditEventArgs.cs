/*
 * Event data with a column index, a key value and an integer Cancel, all three writable after
 * construction.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridBeforeColEditEventArgs : System.EventArgs
	{
		private int colIndex;
		private int keyAscii;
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
		public int KeyAscii
		{
			get
			{
				return keyAscii;
			}
			set
			{
				keyAscii = value;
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
		public GridBeforeColEditEventArgs(int colindex, DraviVex.Valor keyascii, int cancel)
		{
			ColIndex = colindex;
			// The DraviVex.Valor argument goes through an explicit int conversion here, so
			// KeyAscii holds a plain int from then on.
			KeyAscii = (int)keyascii;
			Cancel = cancel;
		}
	}
}
