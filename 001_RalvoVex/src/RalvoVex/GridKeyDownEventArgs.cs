/*
 * Event data with an integer key code and an integer Shift value, both copied from the constructor
 * with no checks and both writable later.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class GridKeyDownEventArgs : System.EventArgs
	{
		private int keyCode;
		private int shift;
		public int KeyCode
		{
			get
			{
				return keyCode;
			}
			set
			{
				keyCode = value;
			}
		}
		public int Shift
		{
			get
			{
				return shift;
			}
			set
			{
				shift = value;
			}
		}
		public GridKeyDownEventArgs(int keycode, int shift)
		{
			KeyCode = keycode;
			Shift = shift;
		}
	}
}
