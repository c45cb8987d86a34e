/*
 * Screen state: active form and control, mouse pointer, size, twips-per-pixel ratios, and fonts
 * read by index with FontCount as their number.
 */
using System.Windows.Forms;

namespace DraviVex
{
	// propiedades Screen
	public interface IScreen
	{
		IControl ActiveControl { get; }
		IForm ActiveForm { get; }
		MousePointerConstants MousePointer { get; set; }
		int Width { get; }
		int Height { get; }
		int TwipsPerPixelX { get; }
		int TwipsPerPixelY { get; }
		int FontCount { get; }
		string Fonts(int i);
	}
}
