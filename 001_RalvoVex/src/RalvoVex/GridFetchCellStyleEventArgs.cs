/*
 * Event data for one cell's style: an integer condition and split, a DraviVex.Valor bookmark, a
 * column index and a DraviVex.IStyleDisp. All five are set by the constructor and exposed as
 * writable properties.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridFetchCellStyleEventArgs : System.EventArgs
	{
		private int condition;
		private int split;
		private DraviVex.Valor bookmark;
		private int col;
		private DraviVex.IStyleDisp cellStyle;
		public int Condition
		{
			get
			{
				return condition;
			}
			set
			{
				condition = value;
			}
		}
		public int Split
		{
			get
			{
				return split;
			}
			set
			{
				split = value;
			}
		}
		public DraviVex.Valor Bookmark
		{
			get
			{
				return bookmark;
			}
			set
			{
				bookmark = value;
			}
		}
		public int Col
		{
			get
			{
				return col;
			}
			set
			{
				col = value;
			}
		}
		/// <summary>
		/// CellStyle holds the same IStyleDisp reference that was passed in, so a handler can alter
		/// that object's settings or assign a different one.
		/// </summary>
		public DraviVex.IStyleDisp CellStyle
		{
			get
			{
				return cellStyle;
			}
			set
			{
				cellStyle = value;
			}
		}
		public GridFetchCellStyleEventArgs(int condition, int split, DraviVex.Valor bookmark, int col, DraviVex.IStyleDisp cellstyle)
		{
			Condition = condition;
			Split = split;
			Bookmark = bookmark;
			Col = col;
			CellStyle = cellstyle;
		}
	}
}
