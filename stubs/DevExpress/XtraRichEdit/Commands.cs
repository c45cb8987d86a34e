// Stand-in for DevExpress.XtraRichEdit.Commands (DevExpress WinForms, not served): the command bases the project's paste command derives from.
using DevExpress.XtraRichEdit.Commands.Internal;

namespace DevExpress.XtraRichEdit.Commands {
    public abstract class RichEditCommand {
        protected RichEditCommand(IRichEditControl control) { Control = control; }
        public IRichEditControl Control { get; }
    }

    public class PasteSelectionCommand : RichEditCommand {
        public PasteSelectionCommand(IRichEditControl control) : base(control) { }
        protected virtual RichEditCommand CreateInsertObjectCommand() => new PasteSelectionCoreCommand(Control, new ClipboardPasteSource());
    }
}
