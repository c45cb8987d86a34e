/*
 * Push button that presents the members of a DevExpress SimpleButton under the ICntBoton surface.
 * Caption and CaptionControl both read and write Text, and ToolTipText maps to ToolTip. Picture
 * converts between the button's ImageOptions and IBelbeRia. The font flags and the font name and
 * size each assign a new Font derived from the current one. The control-array members delegate to
 * extension methods.
 */
using System.ComponentModel;
using System.Drawing;
using DraviVex;
using WelveRia;

namespace RalvoVex
{
    /// <summary>
    /// Push button of the forms: a DevExpress button with the caption, picture, font and
    /// control-array surface of ICntBoton.
    /// </summary>
    public class CntBoton : DevExpress.XtraEditors.SimpleButton, ICntBoton
    {
        public string Caption { get => Text; set => Text = value; }

        [Browsable(false)]
        public string CaptionControl { get => Text; set => Text = value; }

        [DefaultValue(0)]
        public int CaptionIdRecurso { get; set; }

        [DefaultValue("")]
        public string ToolTipText { get => ToolTip; set => ToolTip = value; }

        /// <summary>
        /// An SVG image, when set, is the picture; setting one kind of image leaves the other as it was.
        /// </summary>
        public IBelbeRia Picture
        {
            // Because SvgImage is checked first, setting a bitmap while an SVG is present still
            // returns the SVG.
            get => ImageOptions.SvgImage != null ? ImageHelper.FromSvgImage(ImageOptions.SvgImage) : ImageHelper.FromImage(ImageOptions.Image);
            set
            {
                if (value.IsSvg)
                    ImageOptions.SvgImage = value.ToSvg();
                else
                    ImageOptions.Image = value.ToBitmap();
            }
        }

        /// <summary>
        /// Tag must hold a string or null, because the getter casts it directly.
        /// </summary>
        string IControl.Tag { get => (string)Tag; set => Tag = value; }

        /// <summary>
        /// Index, LBound, UBound and Count come from shared control-array extension methods, not
        /// from state kept here.
        /// </summary>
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
        /// The decimal size is cast to float, and only the size of the font changes.
        /// </summary>
        [Browsable(false)]
        public decimal FontSize { get => (decimal)Font.Size; set => Font = Font.CambiaFuente(nuevoTamanyo: (float)value); }
    }
}
