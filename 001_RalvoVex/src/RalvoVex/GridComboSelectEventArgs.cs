#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	/// <summary>
	/// Event data giving the column index of a combo selection.
	/// </summary>
	public class GridComboSelectEventArgs : System.EventArgs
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
		public GridComboSelectEventArgs(int colindex)
		{
			ColIndex = colindex;
		}
	}
}
