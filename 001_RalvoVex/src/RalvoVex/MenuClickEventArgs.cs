/*
 * Event data carrying one IAhoraTool; unlike GridMenuClickEventArgs, ATool has a setter, so
 * handlers can replace it.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class MenuClickEventArgs : System.EventArgs
	{
		private IAhoraTool aTool;
		public IAhoraTool ATool
		{
			get
			{
				return aTool;
			}
			set
			{
				aTool = value;
			}
		}
		public MenuClickEventArgs(IAhoraTool atool)
		{
			ATool = atool;
		}
	}
}
