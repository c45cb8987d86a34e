using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The script editor of the configurator's code pane and of the debugger link: a multi-line text
    /// box holding the script, its selection, its lock and whether it has unsaved edits.
    /// </summary>
    public class CntSyntaxEditor : TextBox, ICntSyntaxEditor
    {
        private string scriptCargado = string.Empty;

        public CntSyntaxEditor()
        {
            Multiline = true;
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Setting the script loads it as the saved text: Modificado is cleared, and
        /// RestablecerPantalla comes back to it.
        /// </summary>
        public string Script
        {
            get => Text;
            set
            {
                scriptCargado = value ?? string.Empty;
                Text = scriptCargado;
                Modificado = false;
            }
        }

        public bool Locked { get => ReadOnly; set => ReadOnly = value; }

        public bool Modificado { get; set; }

        public int SelStart { get => SelectionStart; set => SelectionStart = value; }

        public int SelLength { get => SelectionLength; set => SelectionLength = value; }

        public string SelText { get => SelectedText; set => SelectedText = value; }

        public string HelpFileName { get; set; }

        public bool Depurable { get; set; }

        /// <summary>
        /// Drops the unsaved edits and shows the script as it was last loaded.
        /// </summary>
        public void RestablecerPantalla() => Script = scriptCargado;

        protected override void OnTextChanged(EventArgs e)
        {
            Modificado = Text != scriptCargado;
            base.OnTextChanged(e);
        }

        string IControl.Tag { get => (string)Tag; set => Tag = value; }

        System.Windows.Forms.Form IControl.FindForm() => FindForm();
    }
}
