using System.Drawing;

namespace RalvoVex
{
	/// <summary>
	/// Extensions
	/// </summary>
	public static class ExtensionFont
	{
		/// <summary>
		/// Create a new Font from an existing one and cambiar their properties 
		/// </summary>
		/// <param name="fuente"> fuente </param>
		/// <param name="nuevoNombre">new name </param>
		/// <param name="nuevoTamanyo"> new size </param>
		/// <param name="nuevoBold"> field[Bold] property</param>
		/// <returns>return the new Font for complete de operation expresion</returns>
		public static Font CambiaFuente(this Font fuente, string nuevoNombre = null, float nuevoTamanyo = 0.00f, bool? nuevoBold = null)
		{
			// A null name keeps the current family, and a size of exactly 0 keeps the current
			// size, so 0 can never be asked for.
			if (nuevoNombre == null)
			{
				nuevoNombre = fuente.Name;
			}

			if (nuevoTamanyo == 0.00f)
			{
				nuevoTamanyo = fuente.Size;
			}

			FontStyle estilo = fuente.Style;

			// A null bold keeps the style as it is; other style flags always carry over.
			if (nuevoBold != null)
			{
				if ((bool)nuevoBold)
				{
					estilo |= FontStyle.Bold;
				}
				else
				{
					estilo &= ~FontStyle.Bold;
				}
			}

			// Always a new Font that the caller must dispose; the source font is left as it was.
			return new Font(nuevoNombre, nuevoTamanyo, estilo);
		}

		/// <summary>
		/// Create a new Font from an existing one and you set a diferent FontStyle
		/// ex: Font f = new Font( fuente.CambiaEstilo... 
		/// </summary>
		/// <param name="fuente"> fuente </param>
		/// <param name="fontStyleACambiar"> field[Bold] Italic,Underline,Strikeout...</param>
		/// <param name="valorNuevo"> true or false </param>
		/// <returns>return the new Font for complete de operation expresion</returns>
		public static Font CambiaEstilo(this Font fuente, FontStyle fontStyleACambiar, bool valorNuevo)
		{

			// Default result, a copy with the same style, used when the flag already has the asked
			// value or the style is not one of the four handled.
			Font nuevaFuente = new Font(fuente, fuente.Style);

			switch (fontStyleACambiar)
			{
				case FontStyle.Bold:
					{
						if (valorNuevo)
						{
							if (!fuente.Bold)
							{
								nuevaFuente = new Font(fuente, fuente.Style | (fontStyleACambiar));
							}
						}
						else
						{
							if (fuente.Bold)
							{
								// XOR clears the flag only because the check above proved it set;
								// without that check it would switch the flag on.
								nuevaFuente = new Font(fuente, fuente.Style ^ (fontStyleACambiar));
							}
						}
						break;
					}

				case FontStyle.Italic:
					{
						if (valorNuevo)
						{
							if (!fuente.Italic)
							{
								nuevaFuente = new Font(fuente, fuente.Style | (fontStyleACambiar));
							}
						}
						else
						{
							if (fuente.Italic)
							{
								nuevaFuente = new Font(fuente, fuente.Style ^ (fontStyleACambiar));
							}
						}
						break;
					}
				case FontStyle.Underline:
					{
						if (valorNuevo)
						{
							if (!fuente.Underline)
							{
								nuevaFuente = new Font(fuente, fuente.Style | (fontStyleACambiar));
							}
						}
						else
						{
							if (fuente.Underline)
							{
								nuevaFuente = new Font(fuente, fuente.Style ^ (fontStyleACambiar));
							}
						}
						break;
					}
				case FontStyle.Strikeout:
					{
						if (valorNuevo)
						{
							if (!fuente.Strikeout)
							{
								nuevaFuente = new Font(fuente, fuente.Style | (fontStyleACambiar));
							}
						}
						else
						{
							if (fuente.Strikeout)
							{
								nuevaFuente = new Font(fuente, fuente.Style ^ (fontStyleACambiar));
							}
						}
						break;
					}
			}

			return nuevaFuente;
		}

		/// <summary>
		/// Creates a a new xFont (copies the properties of the original font)
		/// </summary>
		/// <param name="fontOriginal"> font to convert </param>
		/// <returns>Font..</returns>
		internal static JalleTix ToJalleTix(this Font fontOriginal) => new JalleTix(fontOriginal);

		/// <summary>
		/// Creates a a new xFont (copies the properties of the original font)
		/// </summary>
		/// <param name="fontOriginal">font to convert</param>
		/// <param name="gridControl"></param>
		/// <returns>xFont</returns>
		internal static JalleTix ToJalleTix(this Font fontOriginal, System.Windows.Forms.Control gridControl) => new JalleTix(fontOriginal, gridControl);
	}
}
