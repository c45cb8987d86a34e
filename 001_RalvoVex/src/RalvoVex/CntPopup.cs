using DevExpress.Data.Helpers;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalvoVex
{
	/// <summary>
	/// Alert control whose pop-up windows paint an optional solid background colour and forward
	/// alert and button clicks as plain EventHandler events.
	/// </summary>
	[Designer(typeof(CntPopupDesigner))]
	public class CntPopup : AlertControl, ICntPopup
	{
		private AlertButton oButtonAccept;

		public event EventHandler Clicked;
		
		public event EventHandler ButtonClicked;

		private IContainer components;

		public CntPopup()
		{
			InitializeCntPopups();
		}

		/// <summary>
		/// This constructor also calls InitializeCntPopups, so HTML text, caption alignment and
		/// the Clicked/ButtonClicked forwarding are set up for instances built with it.
		/// </summary>
		public CntPopup(IContainer container) : base(container)
		{
			InitializeCntPopups();
		}

		/// <summary>
		/// Each call adds another button; the field keeps only the most recently added one.
		/// </summary>
		public void PonerBoton(Image imagen, string hint, string name)
		{
			oButtonAccept = new AlertButton(imagen);
			oButtonAccept.Name = name;
			oButtonAccept.Hint = hint;
			oButtonAccept.Visible = true;
			this.Buttons.Add(oButtonAccept);
		}

		#region Overrides

		/// <summary>
		/// Creates new instance of CntAlertForm
		/// </summary>
		/// <param name="location">form location</param>
		/// <param name="control">alert control</param>
		/// <param name="info">alert info</param>
		/// <returns>new instance of AlertForm class</returns>
		protected override AlertForm CreateAlertForm(Point location, DevExpress.XtraBars.Alerter.AlertControl control, AlertInfo info)
		{
			// Returning CntAlertForm is what routes drawing through CntAlertPainter and its
			// background colour.
			return new CntAlertForm(location, control, info);
		}
		#endregion

		/// <summary>
		/// Wraps the colour in a CntAlertInfo, which is the only info type whose BackColor the
		/// painter reads.
		/// </summary>
		public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag, Color color)
		{
			this.Show(owner, new CntAlertInfo(caption, text, hotTrackedText, image, tag, color));
		}


		#region ICntPopups

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeCntPopups()
		{
			this.components = new System.ComponentModel.Container();
			this.AllowHtmlText = true;
			this.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.AppearanceCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			// Importante para asignar el handler
			this.ButtonClick += new DevExpress.XtraBars.Alerter.AlertButtonClickEventHandler(this.ButtonCliked);
			// Importante para asignar el handler
			this.AlertClick += new AlertClickEventHandler(Generico_AlertClick);
		}

		private void Generico_AlertClick(object sender, AlertClickEventArgs e)
		{
			Clicked?.Invoke(this, e);
		}

		private void ButtonCliked(object sender, AlertButtonClickEventArgs e)
		{
			ButtonClicked?.Invoke(this, e);
		}

		#endregion
	}

	public class CntAlertForm : AlertForm, ICntAlertForm

	{
		public CntAlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info) { }

		protected override AlertPainter CreatePainter()
		{
			return new CntAlertPainter(this);
		}

	}

	public class CntAlertPainter : AlertPainter, ICntAlertPainter

	{
		public CntAlertPainter(AlertFormCore form) : base(form) { }

		/// <summary>
		/// The colour is filled before the base content is drawn, 2px inside the client edge,
		/// so the base content is drawn on top of it. A default (empty) Color
		/// gives a transparent brush, so nothing visible is drawn.
		/// </summary>
		protected override void DrawContent(GraphicsCache graphicsCache, Skin skin)
		{
			var alertInfo = Owner.Info as CntAlertInfo;
			if (alertInfo != null)
			{
				var backColor = alertInfo.BackColor;
				var r = new Rectangle(Owner.ClientRectangle.Location, Owner.ClientRectangle.Size);
				r.Inflate(-2, -2);
				using (var brush = new SolidBrush(backColor))
				{
					graphicsCache.Graphics.FillRectangle(brush, r);
				}
			}

			base.DrawContent(graphicsCache, skin);
		}

	}

	public class CntAlertInfo : AlertInfo, ICntAlertInfo
	{
		private Color mBackColor;

		public CntAlertInfo(string caption, string text) : base(caption, text) { }

		public CntAlertInfo(string caption, string text, string hotTrackedText) : base(caption, text, hotTrackedText) { }

		public CntAlertInfo(string caption, string text, Image image) : base(caption, text, image) { }

		public CntAlertInfo(string caption, string text, string hotTrackedText, Image image) : base(caption, text, hotTrackedText, image) { }

		public CntAlertInfo(string caption, string text, string hotTrackedText, Image image, object tag) : base(caption, text, hotTrackedText, image, tag) { }

		/// <summary>
		/// Only this overload sets BackColor; the other overloads leave it at the default Color.
		/// </summary>
		public CntAlertInfo(string caption, string text, string hotTrackedText, Image image, object tag, Color color) : base(caption, text, hotTrackedText, image, tag)
		{
			this.BackColor = color;
		}

		public Color BackColor
		{
			get { return mBackColor; }
			set { mBackColor = value; }
		}

	}
}
