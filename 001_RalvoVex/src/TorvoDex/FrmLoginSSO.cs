using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;

namespace TorvoDex
{
    /// <summary>
    /// Sign-in and sign-out window for single sign-on. It shows the provider's page at Uri and, once
    /// the provider sends the browser back to this machine, where the caller is listening for the
    /// answer, it closes itself shortly after so the request reaches the listener first. Closing it
    /// before then is a cancel.
    /// </summary>
    public class FrmLoginSSO : Form
    {
        private readonly WebView2 navegador = new WebView2 { Dock = DockStyle.Fill };
        private readonly System.Windows.Forms.Timer cierre = new System.Windows.Forms.Timer { Interval = 1000 };
        private bool respondido;

        public Uri Uri { get; set; }

        /// <summary>
        /// True to sign in, false to sign out.
        /// </summary>
        public bool IsLogin { get; set; }

        /// <summary>
        /// After a sign-out window: true when it was closed before the provider answered.
        /// </summary>
        public bool CancelLogout { get; private set; }

        public FrmLoginSSO()
        {
            Controls.Add(navegador);
            navegador.NavigationStarting += (s, e) =>
            {
                if (!respondido && new Uri(e.Uri).IsLoopback)
                {
                    respondido = true;
                    cierre.Start();
                }
            };
            cierre.Tick += (s, e) =>
            {
                cierre.Stop();
                Close();
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            navegador.Source = Uri;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CancelLogout = !IsLogin && !respondido;
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                cierre.Dispose();
                navegador.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
