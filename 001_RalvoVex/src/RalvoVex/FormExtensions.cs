namespace RalvoVex
{
    /// <summary>
    /// Helpers for showing a companion window (the help window) beside the form it belongs to.
    /// </summary>
    public static class FormExtensions
    {
        /// <summary>
        /// True for a form that hosts child windows inside itself (an MDI container).
        /// </summary>
        public static bool IsChildHostForm(this System.Windows.Forms.Form formulario)
        {
            return formulario.IsMdiContainer;
        }

        /// <summary>
        /// Shows the window modelessly. When owned is true and an owner is given, it is shown as an
        /// owned window of ownerForm (kept above it, closed with it); otherwise as a free window.
        /// </summary>
        public static void ShowWithStyle(this System.Windows.Forms.Form formulario, bool owned, System.Windows.Forms.Form ownerForm = null)
        {
            if (owned && ownerForm != null)
            {
                formulario.Show(ownerForm);
            }
            else
            {
                formulario.Show();
            }
        }
    }
}
