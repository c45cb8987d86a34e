/*
 * Event data exposing one IAhoraTool set by the constructor; AMenu is the only property among
 * these event classes without a setter.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridMenuClickEventArgs : System.EventArgs
	{
		private IAhoraTool aMenu;
		public IAhoraTool AMenu
		{
			get
			{
				return aMenu;
			}
		}
		public GridMenuClickEventArgs(IAhoraTool tool)
		{
			aMenu = tool;
		}
	}
}
