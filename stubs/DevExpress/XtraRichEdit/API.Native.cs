// Stand-in for DevExpress.XtraRichEdit.API.Native (DevExpress WinForms, not served): the document model as plain text with positions and ranges.
namespace DevExpress.XtraRichEdit.API.Native {
    public class SubDocument {
        public string Text { get; set; } = "";

        public DocumentPosition CreatePosition(int start) => new DocumentPosition(this, start);
        public DocumentRange CreateRange(DocumentPosition start, int length) => new DocumentRange(start, length);
        public string GetText(DocumentRange range) {
            int start = Math.Min(range.Start.ToInt(), Text.Length);
            return Text.Substring(start, Math.Min(range.Length, Text.Length - start));
        }
        public DocumentRange InsertText(DocumentPosition pos, string text) {
            Text = Text.Insert(Math.Min(pos.ToInt(), Text.Length), text ?? "");
            return CreateRange(pos, (text ?? "").Length);
        }
    }

    public class Document : SubDocument {
        DocumentPosition caret;
        DocumentRange selection;

        /// <summary>
        /// RtfText is a separate string here: setting it leaves Text unchanged, and editing Text
        /// never changes it. In the real document both properties view one content.
        /// </summary>
        public string RtfText { get; set; } = "";
        public DocumentPosition CaretPosition { get => caret ??= CreatePosition(0); set => caret = value; }
        public DocumentRange Selection { get => selection ??= CreateRange(CaretPosition, 0); set => selection = value; }
    }

    public class DocumentPosition {
        readonly SubDocument document;
        readonly int position;

        public DocumentPosition(SubDocument document, int position) { this.document = document; this.position = position; }
        public int ToInt() => position;
        public SubDocument BeginUpdateDocument() => document;
        public void EndUpdateDocument(SubDocument document) { }
    }

    public class DocumentRange {
        public DocumentRange(DocumentPosition start, int length) { Start = start; Length = length; }
        public DocumentPosition Start { get; }
        public int Length { get; }
    }
}
