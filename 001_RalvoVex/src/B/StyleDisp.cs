/*
 * Adapts a grid cell appearance and its column to the IStyleDisp interface, so callers can read
 * and set colours, alignment, wrapping and font settings as plain values. The constructor keeps
 * the appearance and column that later properties act on, and may first copy colours from the
 * column onto the appearance. Font setters replace the whole Font, because a Font's style, name
 * and size cannot be changed in place.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DraviVex;
using E;

#nullable disable
namespace B
{
    internal class StyleDisp : IStyleDisp
    {
        private AppearanceObject appearance;
        private GridColumn column;
        private bool locked;

        /// <summary>
        /// If gridColumn is given, it must be a CntGridUsuarioColumn or the cast throws. When its
        /// FetchStyle is set, the column's colours overwrite those already on the appearance.
        /// </summary>
        internal StyleDisp(AppearanceObject appearanceObject, GridColumn gridColumn)
        {
            appearance = appearanceObject;
            if(gridColumn != null)
            {
                this.column = gridColumn;
                if(((CntGridUsuarioColumn)this.column).FetchStyle)
                {
                    this.appearance.ForeColor = ((CntGridUsuarioColumn)gridColumn).ForeColor;
                    this.appearance.BackColor = ((CntGridUsuarioColumn)gridColumn).BackColor;
                }
            }
        }

        public Color BackColor
        {
            get { return this.appearance.BackColor; }
            set { this.appearance.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return this.appearance.ForeColor; }
            set { this.appearance.ForeColor = value; }
        }

        /// <summary>
        /// Works on the column's AppearanceCell rather than the stored appearance, so it affects
        /// every cell of that column. Default and Near both read as left-justified.
        /// </summary>
        public AlignmentConstants Alignment
        {
            get
            {
                switch(column.AppearanceCell.TextOptions.HAlignment)
                {
                    case HorzAlignment.Default:
                    case HorzAlignment.Near:
                        return AlignmentConstants.vbLeftJustify;
                    case HorzAlignment.Center:
                        return AlignmentConstants.vbCenter;
                    case HorzAlignment.Far:
                        return AlignmentConstants.vbRightJustify;
                    default:
                        return AlignmentConstants.vbLeftJustify;
                }
            }
            set
            {
                // Any value other than the three handled leaves the current alignment unchanged.
                switch(value)
                {
                    case AlignmentConstants.vbLeftJustify:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case AlignmentConstants.vbCenter:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case AlignmentConstants.vbRightJustify:
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
            }
        }

        public bool WrapText
        {
            get
            {
                var wordWrap = appearance.TextOptions.WordWrap;

                // Default is treated as not wrapping, so only an explicit Wrap setting reads as
                // true.
                return !(wordWrap == WordWrap.NoWrap || wordWrap == WordWrap.Default);
            }
            set
            {
                // Writing false stores NoWrap explicitly rather than restoring Default.
                if(value == false)
                    appearance.TextOptions.WordWrap = WordWrap.NoWrap;
                else
                    appearance.TextOptions.WordWrap = WordWrap.Wrap;
            }
        }

        /// <summary>
        /// Only stored here; it does not change the appearance or the column.
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        public bool FontBold
        {
            get { return appearance.Font.Bold; }
            set
            {
                // Adds or clears only the Bold flag and keeps the other style flags. For example,
                // Bold|Italic set to false becomes Italic.
                appearance.Font = new System.Drawing.Font(appearance.Font, value ? appearance.Font.Style | FontStyle.Bold : appearance.Font.Style & ~FontStyle.Bold);
            }
        }

        public bool FontItalic
        {
            get { return appearance.Font.Italic; }
            set
            {
                appearance.Font = new System.Drawing.Font(appearance.Font, value ? appearance.Font.Style | FontStyle.Italic : appearance.Font.Style & ~FontStyle.Italic);
            }
        }

        public bool FontUnderline
        {
            get { return appearance.Font.Underline; }
            set
            {
                appearance.Font = new System.Drawing.Font(appearance.Font, value ? appearance.Font.Style | FontStyle.Underline : appearance.Font.Style & ~FontStyle.Underline);
            }
        }

        public string FontName
        {
            get { return appearance.Font.Name; }
            set
            {
                // Keeps the current size and style and changes only the family name.
                appearance.Font = new System.Drawing.Font(value, appearance.Font.Size, appearance.Font.Style);
            }
        }

        public decimal FontSize
        {
            get { return (decimal)appearance.Font.Size; }
            set
            {
                // The decimal is narrowed to float, so 9.5m becomes 9.5f.
                appearance.Font = new System.Drawing.Font(appearance.Font.Name, (float)value, appearance.Font.Style);
            }
        }
    }
}
