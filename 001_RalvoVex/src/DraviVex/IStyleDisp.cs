/*
 * Style settings as flat properties: back and fore colours, alignment, wrap, locked, and
 * Font-prefixed font fields with a decimal size.
 */
using System.Drawing;
using RalvoVex;

namespace DraviVex
{
	public interface IStyleDisp
	{
		Color BackColor { get; set; }
		Color ForeColor { get; set; }
		AlignmentConstants Alignment { get; set; }
		bool WrapText { get; set; }
		bool Locked { get; set; }
		bool FontBold { get; set; }
		bool FontUnderline { get; set; }
		string FontName { get; set; }
		bool FontItalic { get; set; }
		decimal FontSize { get; set; }
	}
}
