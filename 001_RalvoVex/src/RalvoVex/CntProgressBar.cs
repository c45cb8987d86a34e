/*
 * Wraps a DevExpress ProgressBarControl with integer Value, Min and Max properties and the
 * IControl interface, whose members forward explicitly to the base control and its events. The
 * constructor applies fixed defaults: step 1, the percentage shown as title, a minimum of 0, and
 * progress mirrored on the taskbar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraviVex;

namespace RalvoVex
{
	[Designer(typeof(CntPopupDesigner))]
	public class CntProgressBar : ProgressBarControl, ICntProgressBar, IControl
	{
		private IContainer components;

		#region Constructores

		public CntProgressBar()
		{
			InitializeCntProgressBar();
		}



		#endregion Constructores


		#region IComponente

		/// <summary>
		/// The setter stores the int in EditValue and calls Update so the bar repaints at once,
		/// even inside a loop that keeps the UI thread busy. The getter unboxes EditValue, which
		/// suits the boxed int this setter stores.
		/// </summary>
		public int Value
		{
			set
			{
				EditValue = value;
				Update();
			}
			get
			{
				return (int)EditValue;
			}
		}

		/// <summary>
		/// Min and Max read and write Properties.Minimum and Properties.Maximum directly.
		/// </summary>
		public int Min
		{
			get => Properties.Minimum;
			set => Properties.Minimum = value;
		}

		public int Max
		{
			get => Properties.Maximum;
			set => Properties.Maximum = value;
		}

		#endregion

		#region Tag

		string IControl.Tag
		{
			get
			{
				// Casts Control.Tag to string, so a Tag holding any other type makes the getter
				// throw InvalidCastException; a null Tag passes through.
				return (string)Tag;
			}
			set
			{
				Tag = value;
			}
		}

		#endregion Tag


		#region Metodos Internos

		// ///////////////////////////////////////////////// 
		// ///////////////////////////////////////////////// 
		//                   Metodos Internos
		// ///////////////////////////////////////////////// 
		// ///////////////////////////////////////////////// 
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, before the base control
			// releases its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeCntProgressBar()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CntProgressBar));

			// With a step of 1, each PerformStep advances the bar by one unit.
			Properties.Step = 1;
			Properties.PercentView = true;
			ShowProgressInTaskBar = true;
			Properties.ShowTitle = true;
			Properties.Minimum = 0;


		}

		#endregion Metodos Internos

		#region IControl Interface

		int IControl.Left { get => Left; set => Left = value; }
		string IControl.Name => Name;
		int IControl.Top { get => Top; set => Top = value; }
		int IControl.Width { get => Width; set => Width = value; }
		int IControl.Height { get => Height; set => Height = value; }

		/// <summary>
		/// Width and height default to 0 and go straight to Control.SetBounds, so calling with only
		/// x and y asks for a 0 by 0 size.
		/// </summary>
		void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
		{
			base.SetBounds(x, y, width, height);
		}

		bool IControl.Enabled { get => Enabled; set => Enabled = value; }
		bool IControl.Visible { get => Visible; set => Visible = value; }

		int IControl.TabIndex { get => TabIndex; set => TabIndex = value; }
		bool IControl.TabStop { get => TabStop; set => TabStop = value; }

		Control IControl.Parent { get => Parent; set => Parent = value; }
		System.Windows.Forms.Form IControl.FindForm()
		{
			return base.FindForm();
		}

		void IControl.BringToFront()
		{
			base.BringToFront();
		}
		void IControl.SendToBack() { base.SendToBack(); }

		/// <summary>
		/// Each explicit IControl event adds and removes handlers on the matching base event.
		/// </summary>
		event EventHandler IControl.Click
		{
			add { base.Click += value; }
			remove { base.Click -= value; }
		}

		event EventHandler IControl.DoubleClick
		{
			add { base.DoubleClick += value; }
			remove { base.DoubleClick -= value; }
		}

		event EventHandler IControl.Enter
		{
			add { base.Enter += value; }
			remove { base.Enter -= value; }
		}

		event EventHandler IControl.Leave
		{
			add { base.Leave += value; }
			remove { base.Leave -= value; }
		}

		event EventHandler IControl.LostFocus
		{
			add { base.LostFocus += value; }
			remove { base.LostFocus -= value; }
		}

		event KeyEventHandler IControl.KeyDown
		{
			add { base.KeyDown += value; }
			remove { base.KeyDown -= value; }
		}

		event KeyPressEventHandler IControl.KeyPress
		{
			add { base.KeyPress += value; }
			remove { base.KeyPress -= value; }
		}

		event KeyEventHandler IControl.KeyUp
		{
			add { base.KeyUp += value; }
			remove { base.KeyUp -= value; }
		}

		event MouseEventHandler IControl.MouseDown
		{
			add { base.MouseDown += value; }
			remove { base.MouseDown -= value; }
		}

		event MouseEventHandler IControl.MouseMove
		{
			add { base.MouseMove += value; }
			remove { base.MouseMove -= value; }
		}

		event MouseEventHandler IControl.MouseUp
		{
			add { base.MouseUp += value; }
			remove { base.MouseUp -= value; }
		}

		/// <summary>
		/// Here Resize is the base control's event, unlike the panel, which raises its own from
		/// OnSizeChanged.
		/// </summary>
		event EventHandler IControl.Resize
		{
			add { base.Resize += value; }
			remove { base.Resize -= value; }
		}

		void IControl.Select()
		{
			base.Select();
		}

		#endregion IControl Interface
	}
}
