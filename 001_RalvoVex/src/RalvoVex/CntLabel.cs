/*
 * Wraps a DevExpress LabelControl so it answers the ICntLabel surface. Caption and CaptionControl
 * both read and write the control's Text. Alignment and border style are translated to and from
 * the DevExpress appearance and border values. The font flags replace the whole Font with a new
 * one built by CambiaEstilo or CambiaFuente, because a System.Drawing.Font cannot be changed in
 * place. A click raises CaptionClick only when CaptionLink is set, and only after the base click
 * handling has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Label of the forms and of the captions of the text, check and combo controls: a DevExpress
    /// label with the caption, alignment, link and font surface of ICntLabel.
    /// </summary>
    public class CntLabel : DevExpress.XtraEditors.LabelControl, ICntLabel
    {
        public string Caption { get => Text; set => Text = value; }

        public string CaptionControl { get => Text; set => Text = value; }

        [DefaultValue(0)]
        public int CaptionIdRecurso { get; set; }

        /// <summary>
        /// A link caption raises CaptionClick when clicked.
        /// </summary>
        [DefaultValue(false)]
        public bool CaptionLink { get; set; }

        [DefaultValue("")]
        public string ToolTipText { get => ToolTip; set => ToolTip = value; }

        [DefaultValue(false)]
        public bool MostrarCampoDesactivado { get; set; }

        /// <summary>
        /// Design-time scale dimensions handed down by the container at its first scaling.
        /// </summary>
        [Browsable(false)]
        public SizeF InitialAutoScaleDimensions { get; set; }

        [Browsable(false)]
        public SizeF InitialCaptionAutoScaleDimensions { get; set; }

        public AlignmentConstants Alignment
        {
            get
            {
                // Only Far and Center have constants of their own; Near, Default and any other
                // alignment read back as left justify.
                switch (Appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Far: return AlignmentConstants.vbRightJustify;
                    case HorzAlignment.Center: return AlignmentConstants.vbCenter;
                    default: return AlignmentConstants.vbLeftJustify;
                }
            }
            // The reverse mapping sends anything but right justify or center to Near, so a Default
            // alignment becomes Near after a get and set round trip.
            set => Appearance.TextOptions.HAlignment = value == AlignmentConstants.vbRightJustify ? HorzAlignment.Far : value == AlignmentConstants.vbCenter ? HorzAlignment.Center : HorzAlignment.Near;
        }

        /// <summary>
        /// The project's border styles have the same values as DevExpress's.
        /// </summary>
        public new EBorderStyles BorderStyle { get => (EBorderStyles)base.BorderStyle; set => base.BorderStyle = (BorderStyles)value; }

        public event ICntLabel.CaptionClickEventHandler CaptionClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Base OnClick runs first so ordinary Click handlers fire for every label;
            // CaptionClick follows only for link captions, always built with false.
            if (CaptionLink)
            {
                CaptionClick?.Invoke(this, new CaptionClickEventArgs(false));
            }
        }

        /// <summary>
        /// Reading through IControl casts the object Tag to string, so the stored Tag must be a
        /// string or null, or the cast throws.
        /// </summary>
        string IControl.Tag { get => (string)Tag; set => Tag = value; }

        public int Index => this.GetIndex();
        public int LBound => this.GetLBound();
        public int UBound => this.GetUBound();
        public int Count => this.GetCount();

        [Browsable(false)]
        public bool FontBold { get => Font.Bold; set => Font = Font.CambiaEstilo(FontStyle.Bold, value); }
        [Browsable(false)]
        public bool FontItalic { get => Font.Italic; set => Font = Font.CambiaEstilo(FontStyle.Italic, value); }
        [Browsable(false)]
        public bool FontUnderline { get => Font.Underline; set => Font = Font.CambiaEstilo(FontStyle.Underline, value); }
        [Browsable(false)]
        public bool FontStrikethru { get => Font.Strikeout; set => Font = Font.CambiaEstilo(FontStyle.Strikeout, value); }
        [Browsable(false)]
        public string FontName { get => Font.Name; set => Font = Font.CambiaFuente(value); }
        /// <summary>
        /// Converts between decimal and float; the setter keeps the family and passes only the new
        /// size, by name, to CambiaFuente.
        /// </summary>
        [Browsable(false)]
        public decimal FontSize { get => (decimal)Font.Size; set => Font = Font.CambiaFuente(nuevoTamanyo: (float)value); }
    }
}
