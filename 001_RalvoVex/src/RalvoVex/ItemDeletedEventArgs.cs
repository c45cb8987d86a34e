/*
 * Event data carrying one TorvoDex.IItem, passed to the constructor and replaceable through the
 * AObj setter.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class ItemDeletedEventArgs : System.EventArgs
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
		public ItemDeletedEventArgs(TorvoDex.IItem aobj)
		{
			AObj = aobj;
		}
	}
}
