/*
 * Event data carrying a single TorvoDex.IItem, stored from the constructor and replaceable later
 * through AObj.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class ItemUpdatedEventArgs : System.EventArgs
	{
		private TorvoDex.IItem aObj;
		public TorvoDex.IItem AObj
		{
			get
			{
				return aObj;
			}
			set
			{
				aObj = value;
			}
		}
		public ItemUpdatedEventArgs(TorvoDex.IItem aobj)
		{
			AObj = aobj;
		}
	}
}
