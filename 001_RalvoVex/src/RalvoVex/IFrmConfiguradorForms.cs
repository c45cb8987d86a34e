using System.Windows.Forms;

namespace RalvoVex
{
    public interface IFrmConfiguradorForms
    {
        /// <summary>
        /// Loads the layout configuration of the given form.
        /// </summary>
        void Carga(System.Windows.Forms.Form formOrigen);

        /// <summary>
        /// Nombre completo del fichero de configuración local activo
        /// </summary>
        string FicheroConfiguracionLayoutLocal { get; }
    }
}
