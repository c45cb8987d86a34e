/*
 * Exposes a System.Drawing font through DraviVex.IFont. When built with an owning control, it
 * pushes each change to that control. Each setter replaces the stored font with one returned by
 * CambiaEstilo or CambiaFuente, then calls ActualizaControl, so the control's Font follows the
 * wrapper. When built with only a font, changes stay in the wrapper and are read back through
 * FuenteEnFont.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalvoVex
{
	public class JalleTix : DraviVex.IFont
	{
		internal Font _fuente;
		internal Control _controlPropietario;

		public JalleTix(Font font)
		{
			_fuente = font;
		}

		public JalleTix(Font font, Control controlPropietario)
		{
			_fuente = font;
			_controlPropietario = controlPropietario;
		}

		public bool Bold
		{
			get { return _fuente.Bold; }
			set
			{
				_fuente = _fuente.CambiaEstilo(FontStyle.Bold, value);
				ActualizaControl();
			}
		}

		public bool Italic
		{
			get { return _fuente.Italic; }
			set
			{
				_fuente = _fuente.CambiaEstilo(FontStyle.Italic, value);
				ActualizaControl();
			}
		}

		public string Name
		{
			get { return _fuente.Name; }
			set
			{
				_fuente = _fuente.CambiaFuente(value, _fuente.Size);
				ActualizaControl();
			}
		}

		public decimal Size
		{
			// Size is converted between the font's float size and decimal. Changing Name keeps the
			// size, and changing Size keeps the name.
			get { return (decimal)_fuente.Size; }
			set
			{
				_fuente = _fuente.CambiaFuente(_fuente.Name, (float)value);
				ActualizaControl();
			}
		}

		public bool Strikethrough
		{
			get { return _fuente.Strikeout; }
			set
			{
				_fuente = _fuente.CambiaEstilo(FontStyle.Strikeout, value);
				ActualizaControl();
			}
		}

		public bool Underline
		{
			get { return _fuente.Underline; }
			set
			{
				_fuente = _fuente.CambiaEstilo(FontStyle.Underline, value);
				ActualizaControl();
			}
		}

		public Font FuenteEnFont
		{
			get
			{
				return _fuente;
			}
		}
		private void ActualizaControl()
		{
			// Null when the one-argument constructor was used, in which case no control is
			// updated.
			if (_controlPropietario != null)
			{
				_controlPropietario.Font = this._fuente;
			}
		}
	}
}
