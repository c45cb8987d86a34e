/*
 * Declares one column of the user grid: its value, caption, width, visibility, buttons, edit mask,
 * number format, alignment, colours and header font. It extends ICampoGrid and IComboBuscable, so
 * a column is also a grid field definition and a searchable combo. Instances come from
 * ICntGridUsuarioColumns, and the grid's SetColumnButton, SetColumnEditMask and
 * SetColumnValueItems methods accept them.
 */
using DraviVex;
using System.Drawing;

namespace RalvoVex
{
    public interface ICntGridUsuarioColumn : ICampoGrid, IComboBuscable, IControlFont
    {
        Valor Value { get;  set; }
        string Text { get;  set; }
        int Width { get;  set; }
        bool Visible { get;  set; }
        bool Button
        {
            get;
            set;
        }
        bool ButtonText
        {
            get;
            set;
        }
        IStyleDisp Style
        {
            get;
        }
        IValueItems ValueItemsElements
        {
            get;
        }
        string FooterText { get;  set; }
        void AutoSize();
        /// <summary>
        /// ColIndex is read-only. VisibleIndex, Order and the ordering members below describe
        /// position separately from it.
        /// </summary>
        int ColIndex { get; }
        int VisibleIndex { get; set; }
        int Order { get; set; }
        /// <summary>
        /// Declared internal, so only code in the same assembly can read or set this order.
        /// </summary>
        internal int OrdenInterno { get; set; }
        /// <summary>
        /// Anyone can read VisibleOrder, but only code within the assembly can assign it.
        /// </summary>
        int VisibleOrder { get;  internal set; }
        bool FetchStyle { get;  set; }
        string NumberFormat { get;  set; }
        bool AllowSizing { get;  set; }
        AlignmentConstants Alignment { get;  set; }
        AlignmentConstants HeadAlignment { get;  set; }
        bool AllowFocus { get;  set; }
        bool ButtonAlways { get;  set; }
        bool Locked { get;  set; }
        void Refresh();
        Color HeadForeColor { get;  set; }
        string Caption { get;  set; }
        bool Merge { get;  set; }
        string EditMask { get;  set; }
        /// <summary>
        /// Read-only: the bound data field is fixed for the column.
        /// </summary>
        string DataField { get; }
        bool EditMaskUpdate { get;  set; }
        /// <summary>
        /// Reads this column's value for the row identified by the given bookmark, without moving
        /// the current row.
        /// </summary>
        Valor CellValue(Valor BookMark);
        Color BackColor { get;  set; }
        bool DataChanged { get;  set; }
        Valor DefaultValue { get;  set; }
        int Left { get; }
        /// <summary>
        /// HeadFont is exposed both as a Font object and through the separate bold, italic,
        /// underline, strikethrough, name and size properties that follow.
        /// </summary>
        Font HeadFont { get;  set; }
        bool HeadFontBold { get;  set; }
        bool HeadFontItalic { get;  set; }
        bool HeadFontUnderline { get;  set; }
        bool HeadFontStrikethru { get;  set; }
        string HeadFontName { get;  set; }
        decimal HeadFontSize { get;  set; }
        Font Font { get; set; }
    }
}
