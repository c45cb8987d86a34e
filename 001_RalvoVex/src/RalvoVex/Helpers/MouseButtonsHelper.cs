using System.Windows.Forms;

namespace RalvoVex.Helpers
{
	internal static class MouseButtonsHelper
	{
		/// <summary>
		/// Converte MouseButtons (2.0) a Button (6.0)
		/// </summary>
		/// <param name="mb"></param>
		/// <returns>Button (6.0) permite a combinación de MouseButtons</returns>
		public static int ToButton(MouseButtons mb)
		{
			// Only single buttons map; a combination such as Left | Right gives 0, like no button.
			switch (mb)
			{
				case MouseButtons.Left:
					return (int)1;
				case MouseButtons.Right:
					return (int)2;
				case MouseButtons.Middle:
					return (int)4;
				default:
					return (int)0;
			}
		}

		/// <summary>
		/// Converte Shift.pressed (shift de VB) a Shift da VB 2.0, so coge el pressed(shift del VB en realisimidad el shift de la alt y control no estan implementados
		/// pero de todos modos asi no lo usamos)
		/// </summary>
		/// <returns>Shift (6.0) </returns>
		public static int GetShift()
		{
            // Equality, not a flag test: Shift held together with Ctrl or Alt gives 0, so only 1
            // or 0 is ever returned.
            return Control.ModifierKeys == Keys.Shift ? 1 : 0;
        }
	}
}
