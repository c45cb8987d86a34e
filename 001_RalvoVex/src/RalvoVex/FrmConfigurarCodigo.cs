using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The screen configurator's code pane (FrmConfiguradorForms docks it): Carga names the
    /// screen (module and form) whose script code it is for. Editor is the script editor the pane
    /// shows.
    /// </summary>
    public class FrmConfigurarCodigo : Form
    {
        /// <summary>
        /// The configurator that holds this pane.
        /// </summary>
        public IFrmConfiguradorForms FormularioPadre { get; set; }

        public ICntSyntaxEditor Editor { get; set; }

        public FrmConfigurarCodigo()
        {
            var editor = new CntSyntaxEditor { Dock = DockStyle.Fill };
            Controls.Add(editor);
            Editor = editor;
        }

        public string IdModulo { get; private set; }

        public string Formulario { get; private set; }

        /// <summary>
        /// The configurator passes the screen's module and form, no control (the whole screen),
        /// division 0 and no event. The editor is loaded with that screen's stored script.
        /// </summary>
        public void Carga(IControl aControl, string aIdModulo, string aForm, int aDivision, IControl aControlCopia, string aEvento)
        {
            IdModulo = aIdModulo;
            Formulario = aForm;
            Editor.Script = connection.Sesion.ScriptPantalla(aIdModulo, aForm);
        }
    }
}
