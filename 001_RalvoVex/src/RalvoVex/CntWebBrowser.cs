/*
 * Wraps the WinForms WebBrowser so it can be used through the ICntWebBrowser and IControl
 * interfaces, mostly by forwarding each interface member to the matching base member. The page
 * gets this object as its script host only while the current URL is a file or about:blank, and the
 * Navigating handler checks that again before each navigation. Several inherited properties are
 * replaced by read-only forms whose setters drop the value. LostFocus is passed on as this class's
 * own Leave event.
 */
using DraviVex;
using System;
using System.Windows.Forms;

namespace RalvoVex {
    [System.ComponentModel.Designer(typeof(BrowserObjectDesigner))]
	public class CntWebBrowser : WebBrowser, ICntWebBrowser, IControl {
		public CntWebBrowser() {
			InitializeComponent();
			// Exposes this control to page script as window.external, so its public members are
			// callable from the loaded HTML; only pages written through InnerHTML or read from a
			// local file get it.
			ObjectForScripting = this;
			LostFocus += CntWebBrowser_LostFocus;
			Navigating += CntWebBrowser_Navigating;
		}

		private void CntWebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
			// Runs before each navigation, so exposure follows the target: navigating to an http
			// page sets null, and returning to a local file sets the object again.
			ObjectForScripting = e.Url.IsFile || e.Url.AbsoluteUri == "about:blank" ? this : null;
		}

		/// <summary>
		/// Backing delegate for Leave; it is invoked only from the LostFocus handler, not by
		/// Control's own Leave notification.
		/// </summary>
		private EventHandler LeaveEvent;
		/// <summary>
		/// Hides Control.Leave, so handlers added through this type fire when focus is lost.
		/// </summary>
		public event EventHandler Leave {
			add {
				LeaveEvent += value;
			}
			remove {
				LeaveEvent -= value;
			}
		}

		private void CntWebBrowser_LostFocus(object sender, EventArgs e) {
			LeaveEvent?.Invoke(this, e);
		}

		/// <summary>
		/// Returns the loaded HtmlDocument typed as object, so callers must cast it to use it.
		/// </summary>
		public object Document {
			get {
				return base.Document;
			}
		}

		/// <summary>
		/// Setting this replaces the whole page with the given markup rather than one element's
		/// content; the getter returns the current document source.
		/// </summary>
		public string InnerHTML {
			get {
				return base.DocumentText;
			}
			set {
				base.DocumentText = value;
			}
		}

		/// <summary>
		/// The getter casts Tag to string, so a non-string Tag set through the Control API throws
		/// InvalidCastException here.
		/// </summary>
		string IControl.Tag {
			get {
				return (string)Tag;
			}
			set {
				Tag = value;
			}
		}

		/// <summary>
		/// Read from the shared CoreContext on every access, so page script sees the current value
		/// rather than a cached one.
		/// </summary>
		public string ControlConfiguracionEmail {
			get {
				return CoreContext.Current.GetControlConfiguracionEmail();
			}
		}

		/// <summary>
		/// The setter ignores assignments, so the property always reports what WebBrowser itself
		/// holds.
		/// </summary>
		public override bool AllowDrop {
			get {
				return base.AllowDrop;
			}
			set {
			}
		}

		public new bool Enabled {
			get {
				return base.Enabled;
			}
			set {
			}
		}

		public new bool UseWaitCursor {
			get {
				return base.UseWaitCursor;
			}
			set {
			}
		}

		public new string Text {
			get {
				return base.Text;
			}
			set {
			}
		}

		new public ImageLayout BackgroundImageLayout {
			get {
				return base.BackgroundImageLayout;
			}
			set {
			}
		}

		new public RightToLeft RightToLeft {
			get {
				return base.RightToLeft;
			}
			set {
			}
		}

		System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Frees the designer container before the browser's own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Keeps the browser's keyboard shortcuts and scroll bars turned on.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();

			this.WebBrowserShortcutsEnabled = true;
			this.ScrollBarsEnabled = true;

		}

		void ICntWebBrowser.Navigate(string urlString) {
			base.Navigate(urlString);
		}

		int IControl.Left {
			get {
				return base.Left;
			}
			set {
				base.Left = value;
			}
		}

		string IControl.Name {
			get {
				return base.Name;
			}
		}

		int IControl.Top {
			get {
				return base.Top;
			}
			set {
				base.Top = value;
			}
		}

		int IControl.Width {
			get {
				return base.Width;
			}
			set {
				base.Width = value;
			}
		}

		int IControl.Height {
			get {
				return base.Height;
			}
			set {
				base.Height = value;
			}
		}

		/// <summary>
		/// Omitted width and height default to 0 and are passed on as real sizes, not as "keep the
		/// current size".
		/// </summary>
		void IControl.SetBounds(int left, int top, int width = 0, int height = 0) {
			base.SetBounds(left, top, width, height);
		}

		bool IControl.Visible {
			get {
				return base.Visible;
			}
			set {
				base.Visible = value;
			}
		}

		int IControl.TabIndex {
			get {
				return base.TabIndex;
			}
			set {
				base.TabIndex = value;
			}
		}

		bool IControl.TabStop {
			get {
				return base.TabStop;
			}
			set {
				base.TabStop = value;
			}
		}

		Control IControl.Parent {
			get {
				return base.Parent;
			}
			set {
				base.Parent = value;
			}
		}

		System.Windows.Forms.Form IControl.FindForm() {
			return base.FindForm();
		}

		void IControl.BringToFront() {
			base.BringToFront();
		}

		void IControl.SendToBack() {
			base.SendToBack();
		}

		event EventHandler IControl.Click {
			add {
				base.Click += value;
			}
			remove {
				base.Click -= value;
			}
		}

		event EventHandler IControl.DoubleClick {
			add {
				base.DoubleClick += value;
			}
			remove {
				base.DoubleClick -= value;
			}
		}

		event EventHandler IControl.Enter {
			add {
				base.Enter += value;
			}
			remove {
				base.Enter -= value;
			}
		}

		event EventHandler IControl.LostFocus {
			add {
				base.LostFocus += value;
			}
			remove {
				base.LostFocus -= value;
			}
		}

		event KeyEventHandler IControl.KeyDown {
			add {
				base.KeyDown += value;
			}
			remove {
				base.KeyDown -= value;
			}
		}

		event KeyPressEventHandler IControl.KeyPress {
			add {
				base.KeyPress += value;
			}
			remove {
				base.KeyPress -= value;
			}
		}

		event KeyEventHandler IControl.KeyUp {
			add {
				base.KeyUp += value;
			}
			remove {
				base.KeyUp -= value;
			}
		}

		event MouseEventHandler IControl.MouseDown {
			add {
				base.MouseDown += value;
			}
			remove {
				base.MouseDown -= value;
			}
		}

		event MouseEventHandler IControl.MouseMove {
			add {
				base.MouseMove += value;
			}
			remove {
				base.MouseMove -= value;
			}
		}

		event MouseEventHandler IControl.MouseUp {
			add {
				base.MouseUp += value;
			}
			remove {
				base.MouseUp -= value;
			}
		}

		event EventHandler IControl.Resize {
			add {
				base.Resize += value;
			}
			remove {
				base.Resize -= value;
			}
		}

		void IControl.Select() {
			base.Select();
		}
	}
}
