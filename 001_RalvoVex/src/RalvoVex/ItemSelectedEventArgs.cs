/*
 * Event data with a TorvoDex.IItem, a boolean ANuevo and a string AWhere; the constructor copies
 * all three unchanged, so a null item or AWhere stays null.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class ItemSelectedEventArgs : System.EventArgs
	{
		private TorvoDex.IItem aObj;
		private bool aNuevo;
		private string aWhere;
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
		public bool ANuevo
		{
			get
			{
				return aNuevo;
			}
			set
			{
				aNuevo = value;
			}
		}
		public string AWhere
		{
			get
			{
				return aWhere;
			}
			set
			{
				aWhere = value;
			}
		}
		public ItemSelectedEventArgs(TorvoDex.IItem aobj, bool anuevo, string awhere)
		{
			AObj = aobj;
			ANuevo = anuevo;
			AWhere = awhere;
		}
	}
}
