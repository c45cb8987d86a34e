// Stand-in for DevExpress.XtraRichEdit.Commands.Internal (DevExpress WinForms, not served): the inner paste command and its sources.
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.Commands.Internal {
    public abstract class PasteSource { }

    public class ClipboardPasteSource : PasteSource { }

    public class PasteSelectionCoreCommand : RichEditCommand {
        public PasteSelectionCoreCommand(IRichEditControl control, PasteSource pasteSource) : base(control) { PasteSource = pasteSource; }
        public PasteSource PasteSource { get; }
        public virtual void ForceExecute(ICommandUIState state) { }
    }
}
