/*
 * Carries the pane collection reported by CntSplitter's Resize event, exposed read-only as
 * BorderPanes.
 */
using System;
using RalvoVex;

namespace RalvoVex
{
	public class SplitterResizeEventArgs : EventArgs {
		protected ICntSplitterPanes pPanes;

		public SplitterResizeEventArgs(ICntSplitterPanes panes){
			pPanes = panes;
		}

		public ICntSplitterPanes BorderPanes {
			get {return pPanes;}
		}
	}
}
