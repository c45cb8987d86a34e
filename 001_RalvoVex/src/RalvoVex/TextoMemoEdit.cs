using System.ComponentModel;
using System.Drawing;

namespace RalvoVex
{
    /// <summary>
    /// The multi-line editor inside TextoMultilinea.
    /// </summary>
    public class TextoMemoEdit : DevExpress.XtraEditors.MemoEdit
    {
        /// <summary>
        /// Design-time scale dimensions handed down by TextoMultilinea at its first scaling.
        /// </summary>
        [Browsable(false)]
        public SizeF InitialCaptionAutoScaleDimensions { get; set; }
    }
}
