/*
 * Event data with a column index, an OldValue of type DraviVex.Valor and an integer Cancel, all
 * writable.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridBeforeColUpdateEventArgs : System.EventArgs
	{
		private int colIndex;
		private DraviVex.Valor oldValue;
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
		public DraviVex.Valor OldValue
		{
			get
			{
				return oldValue;
			}
			set
			{
				oldValue = value;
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
		/// <summary>
		/// Cancel is an int, not a bool, so callers pass and test a number; all three arguments are
		/// stored unchanged.
		/// </summary>
		public GridBeforeColUpdateEventArgs(int colindex, DraviVex.Valor oldvalue, int cancel)
		{
			ColIndex = colindex;
			OldValue = oldvalue;
			Cancel = cancel;
		}
	}
}
