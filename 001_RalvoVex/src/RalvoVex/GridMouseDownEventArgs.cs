/*
 * Mouse event data built from an existing MouseEventArgs plus a Menu flag. The base receives
 * button, clicks, position and delta, while this class keeps its own writable Button, X and Y.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms

namespace RalvoVex
{
	public class GridMouseDownEventArgs : System.Windows.Forms.MouseEventArgs
	{
		private System.Windows.Forms.MouseButtons button;
		private int x;
		private int y;
		private bool menu;
		public System.Windows.Forms.MouseButtons Button
		{
			get
			{
				return button;
			}
			set
			{
				button = value;
			}
		}
		public int X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}
		public int Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}
		public bool Menu
		{
			get
			{
				return menu;
			}
			set
			{
				menu = value;
			}
		}
		/// <summary>
		/// Internal, so only this assembly creates it; mouseArgs must be non-null, as its members
		/// are read before the body runs.
		/// </summary>
		internal GridMouseDownEventArgs(System.Windows.Forms.MouseEventArgs mouseArgs, bool isMenu) : base(mouseArgs.Button, mouseArgs.Clicks, mouseArgs.X, mouseArgs.Y, mouseArgs.Delta)
		{
			Menu = isMenu;
			Button = mouseArgs.Button;
			X = mouseArgs.X;
			Y = mouseArgs.Y;
		}
	}
}
