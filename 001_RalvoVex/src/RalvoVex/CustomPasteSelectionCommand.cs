using DevExpress.Office.Commands.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Replaces the rich edit paste so the clipboard always arrives as plain text; only the inner
    /// command that performs the insert is swapped.
    /// </summary>
    public class CustomPasteSelectionCommand : PasteSelectionCommand
    {
        /// <summary>
        /// Inicializar una nueva instancia de la clase CustomPasteSelectionCommand con el objeto IRichEditControl especificado
        /// </summary>
        /// <param name="control">Control</param>
        public CustomPasteSelectionCommand(IRichEditControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Crear la instancia del comando
        /// </summary>
        /// <returns>Devuelve la instancia del comando</returns>
        protected override RichEditCommand CreateInsertObjectCommand()
        {
            // A new clipboard source is built for each paste, but the core command below reads the
            // clipboard directly and never uses it.
            return new CustomPasteSelectionCoreCommand(Control, new ClipboardPasteSource());
        }
    }

    /// <summary>
    /// Comando personalizado para pegar selección
    /// </summary>
    public class CustomPasteSelectionCoreCommand : PasteSelectionCoreCommand
    {
        /// <summary>
        /// Inicializar una nueva instancia de la clase CustomPasteSelectionCoreCommand con el objeto IRichEditControl y PasteSource especificados
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="pasteSource">PasteSource</param>
        public CustomPasteSelectionCoreCommand(IRichEditControl control, PasteSource pasteSource)
            : base(control, pasteSource)
        {
        }

        /// <summary>
        /// Forzar la ejecución del comando
        /// </summary>
        /// <param name="state">Estado del comando</param>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state)
        {
            // Inserts at the caret without deleting any selection, and the text is not styled from
            // the clipboard; an empty clipboard inserts an empty string.
            Control.Document.InsertText(Control.Document.CaretPosition, Clipboard.GetText());
        }
    }
}
