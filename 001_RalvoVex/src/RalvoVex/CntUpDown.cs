/*
 * A spin button control built on the DevExpress SpinEdit that changes the integer text of an
 * associated control rather than keeping its own typed value. Each spin click first raises
 * SpinPressed, so a subscriber can cancel it. If it is not cancelled, ControlAsociado's text is
 * stepped by Incremento within ValorMinimo and ValorMaximo. The IControl members forward to the
 * inherited control's properties, events and methods.
 */
using System;
using System.ComponentModel;
using DraviVex;
using DevExpress.XtraEditors.Controls;

namespace RalvoVex
{
	[Designer(typeof(contextmenuDiseño))]
	public class CntUpDown : DevExpress.XtraEditors.SpinEdit, ICntUpDown, IControl
	{
		/// <summary>
		/// The spins change this control's Text. If it is null, or is neither ITextoUsuario nor
		/// IComboUsuario, a spin only raises SpinPressed.
		/// </summary>
		private IControl controlAsociado;

		/// <summary>
		/// Amount added or subtracted on each spin. It is stored in the editor's Properties, so the
		/// base SpinEdit uses the same step.
		/// </summary>
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public decimal Incremento
		{
			get
			{
				return base.Properties.Increment;
			}
			set
			{
				base.Properties.Increment = value;
			}
		}

		/// <summary>
		/// Upper limit that the spin handler checks against the associated control's stepped text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public decimal ValorMaximo
		{
			get
			{
				return base.Properties.MaxValue;
			}
			set
			{
				base.Properties.MaxValue = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public decimal ValorMinimo
		{
			get
			{
				return base.Properties.MinValue;
			}
			set
			{
				base.Properties.MinValue = value;
			}
		}

		/// <summary>
		/// Hides the inherited Tag behind a string view. The getter casts, so a non-string object
		/// placed in base.Tag throws InvalidCastException, while null reads as null.
		/// </summary>
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Información adicional del control")]
		public string Tag
		{
			get
			{
				return (string)base.Tag;
			}
			set
			{
				base.Tag = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IControl ControlAsociado
		{
			get
			{
				return controlAsociado;
			}
			set
			{
				controlAsociado = value;
			}
		}

		/// <summary>
		/// The explicit IControl members below pass straight through to the inherited Control
		/// members, so callers see the same state through either type.
		/// </summary>
		int IControl.Left
		{
			get
			{
				return base.Left;
			}
			set
			{
				base.Left = value;
			}
		}

		string IControl.Name => base.Name;

		int IControl.Top
		{
			get
			{
				return base.Top;
			}
			set
			{
				base.Top = value;
			}
		}

		int IControl.Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		int IControl.Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

		bool IControl.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		bool IControl.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		int IControl.TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
			}
		}

		System.Windows.Forms.Control IControl.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		event EventHandler IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
		}

		event EventHandler IControl.DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}
			remove
			{
				base.DoubleClick -= value;
			}
		}

		event EventHandler IControl.Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}

		event EventHandler IControl.Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}

		event EventHandler IControl.LostFocus
		{
			add
			{
				base.LostFocus += value;
			}
			remove
			{
				base.LostFocus -= value;
			}
		}

		event System.Windows.Forms.KeyEventHandler IControl.KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}

		event System.Windows.Forms.KeyPressEventHandler IControl.KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		event System.Windows.Forms.KeyEventHandler IControl.KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		event System.Windows.Forms.MouseEventHandler IControl.MouseDown
		{
			add
			{
				base.MouseDown += value;
			}
			remove
			{
				base.MouseDown -= value;
			}
		}

		event System.Windows.Forms.MouseEventHandler IControl.MouseMove
		{
			add
			{
				base.MouseMove += value;
			}
			remove
			{
				base.MouseMove -= value;
			}
		}

		event System.Windows.Forms.MouseEventHandler IControl.MouseUp
		{
			add
			{
				base.MouseUp += value;
			}
			remove
			{
				base.MouseUp -= value;
			}
		}

		event EventHandler IControl.Resize
		{
			add
			{
				base.Resize += value;
			}
			remove
			{
				base.Resize -= value;
			}
		}

		public event ICntUpDown.SpinPressedEventHandler SpinPressed;

		public CntUpDown()
		{
			// Typing is disabled, so the spin buttons are the only way to change values through
			// this control.
			base.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			Incremento = 1m;
			// The handler raises SpinPressed, returns if a subscriber set Cancel, and otherwise
			// steps the associated control.
			base.Spin += delegate (object sender, SpinEventArgs e)
			{
				// Cancel starts as false; a SpinPressed subscriber sets it to true to stop the
				// step.
				SpinPressedEventArgs spinPressedEventArgs = new SpinPressedEventArgs(e.IsSpinUp, false);
				SpinPressed?.Invoke(this, spinPressedEventArgs);
				if (!spinPressedEventArgs.Cancel)
				{
					// Text that does not parse as an int, such as "2.5" or an empty string, is
					// left unchanged.
					if (ControlAsociado is ITextoUsuario tb)
					{
						if (int.TryParse(tb.Text, out var _))
						{
							if (e.IsSpinUp)
							{
								// With text "5", Incremento 2 and ValorMaximo 6, the sum is 7,
								// which is greater than 6. The handler returns and the text stays
								// "5". The limit itself can be reached, because only a sum above
								// ValorMaximo is rejected.
								if ((decimal)int.Parse(tb.Text) + Incremento > ValorMaximo)
								{
									return;
								}
								tb.Text = new Valor((decimal)int.Parse(tb.Text) + Incremento);
							}
							else
							{
								if ((decimal)int.Parse(tb.Text) - Incremento < ValorMinimo)
								{
									return;
								}
								tb.Text = new Valor((decimal)int.Parse(tb.Text) - Incremento);
							}
						}
					}
					// Combos are stepped the same way, but a step that would go out of range is
					// skipped by the inner if instead of an early return.
					if (!(ControlAsociado is IComboUsuario asociado) || !int.TryParse(asociado.Text, out var _))
					{
						return;
					}
					if (e.IsSpinUp)
					{
						if ((decimal)int.Parse(asociado.Text) + Incremento <= ValorMaximo)
						{
							asociado.Text = new Valor((decimal)int.Parse(asociado.Text) + Incremento);
						}
					}
					else if ((decimal)int.Parse(asociado.Text) - Incremento >= ValorMinimo)
					{
						asociado.Text = new Valor((decimal)int.Parse(asociado.Text) - Incremento);
					}
				}
			};
		}

		void IControl.SetBounds(int X, int Y, int width, int height)
		{
			base.SetBounds(X, Y, width, height);
		}

		System.Windows.Forms.Form IControl.FindForm()
		{
			return base.FindForm();
		}

		void IControl.BringToFront()
		{
			base.BringToFront();
		}

		void IControl.SendToBack()
		{
			base.SendToBack();
		}

		void IControl.Select()
		{
			base.Select();
		}
	}
}
