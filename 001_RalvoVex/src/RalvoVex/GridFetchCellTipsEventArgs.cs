/*
 * Event data for a cell tip: column and row indexes, the tip text, a FullyDisplayed flag and a
 * DraviVex.IStyleDisp for the tip. The constructor copies all five arguments, and every property
 * is writable, so a handler can set CellTip or TipStyle.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridFetchCellTipsEventArgs : System.EventArgs
	{
		private int colIndex;
		private int rowIndex;
		private string cellTip;
		private bool fullyDisplayed;
		private DraviVex.IStyleDisp tipStyle;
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
		public int RowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}
		public string CellTip
		{
			get
			{
				return cellTip;
			}
			set
			{
				cellTip = value;
			}
		}
		/// <summary>
		/// FullyDisplayed is only stored here; nothing in this class derives it from the text or
		/// the indexes.
		/// </summary>
		public bool FullyDisplayed
		{
			get
			{
				return fullyDisplayed;
			}
			set
			{
				fullyDisplayed = value;
			}
		}
		public DraviVex.IStyleDisp TipStyle
		{
			get
			{
				return tipStyle;
			}
			set
			{
				tipStyle = value;
			}
		}
		public GridFetchCellTipsEventArgs(int colindex, int rowindex, string celltip, bool fullydisplayed, DraviVex.IStyleDisp tipstyle)
		{
			ColIndex = colindex;
			RowIndex = rowindex;
			CellTip = celltip;
			FullyDisplayed = fullydisplayed;
			TipStyle = tipstyle;
		}
	}
}
