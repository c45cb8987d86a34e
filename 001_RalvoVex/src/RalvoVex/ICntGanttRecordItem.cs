/*
 * Declares one cell of a Gantt record, with its displayed value, caption, tooltip, colours, bold
 * text, alignment, an optional checkbox and editability. Index and Record are read-only and tie
 * the cell back to its owning ICntGanttRecord.
 */
using System.Drawing;
using DraviVex;

namespace RalvoVex
{
    public interface ICntGanttRecordItem
    {
        XTPColumnAlignment Alignment { get; set; }
        bool Bold { get; set; }
        string Caption { get; set; }
        bool Checked { get; set; }
        /// <summary>
        /// CreateEditOptions is declared apart from the get-only EditOptions property below, so
        /// nothing here says the options object exists before it is called.
        /// </summary>
        void CreateEditOptions();
        bool Editable { get; set; }
        ICntGanttRecordItemEditOptions EditOptions { get; }
        bool HasCheckbox { get; set; }
        int Index { get; }
        ICntGanttRecord Record { get; }
        /// <summary>
        /// Tag is a Valor here, whereas the owning record's Tag is a plain string.
        /// </summary>
        Valor Tag { get; set; }
        string Tooltip { get; set; }
        Valor Value { get; set; }

        Color ForeColor { get; set; }
        Color BackColor { get; set; }
    }
}
