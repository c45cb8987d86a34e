/*
 * Event data pairing a DraviVex.Valor bookmark with a DraviVex.IStyleDisp row style; both come
 * from the constructor and both can be reassigned by a handler.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridFetchRowStyleEventArgs : System.EventArgs
	{
		private DraviVex.Valor bookmark;
		private DraviVex.IStyleDisp rowStyle;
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
		public DraviVex.IStyleDisp RowStyle
		{
			get
			{
				return rowStyle;
			}
			set
			{
				rowStyle = value;
			}
		}
		public GridFetchRowStyleEventArgs(DraviVex.Valor bookmark, DraviVex.IStyleDisp rowstyle)
		{
			Bookmark = bookmark;
			RowStyle = rowstyle;
		}
	}
}
