/*
 * Two font shapes: IFont names the six properties without a prefix, and IControlFont repeats them
 * with Font prefixes, spelling strike-through as FontStrikethru; size is decimal in both.
 */
using System.Drawing;

namespace DraviVex
{
	// propiedades StdFont
	public interface IFont
	{
		bool Bold { get; set; }
		bool Italic { get; set; }
		string Name { get; set; }
		decimal Size { get; set; }
		bool Strikethrough { get; set; }
		bool Underline { get; set; }
	}

	public interface IControlFont
	{
		string FontName { get; set; }
		decimal FontSize { get; set; }
		bool FontItalic { get; set; }
		bool FontStrikethru { get; set; }
		bool FontUnderline { get; set; }
		bool FontBold { get; set; }
	}
}
