/*
 * Draws text as a watermark onto a copy of an image, for use as a cached operation in the
 * DevExpress image editor. Apply either centres the text once or tiles it across the image at a
 * 45-degree slant, using the font named by CoreContext and the size, colour and mode set in the
 * constructor.
 */
using DevExpress.XtraEditors.ImageEditor;
using System;
using System.Drawing;
using System.Drawing.Text;

namespace RalvoVex {
    public class WatermarkGraphicOperation : BaseCachedGraphicOperation {

        public string Text { get; protected set; }
        public Color Color { get; protected set; }
        public bool Repeat { get; protected set; }
        public int FontSize { get; protected set; }

        public WatermarkGraphicOperation(string text, Color color, int fontSize, bool repeat) {
            Text = text;
            FontSize = fontSize;           
            Color = color;
            Repeat = repeat;
        }

        public override Image Apply(Image input) {
            // Works on a new bitmap, so the input image is left unchanged; a null or empty Text
            // returns this copy with nothing drawn.
            Image output = new Bitmap(input);
            if (!string.IsNullOrEmpty(Text))
                using (Graphics graphics = Graphics.FromImage(output)) {
                    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    using (Font font = new Font(CoreContext.Current.GetWatermarkFontName(), FontSize)) {
                        using (SolidBrush brush = new SolidBrush(Color)) {
                            if (Repeat) {
                                float centerX = (float)output.Width / 2f;
                                float centerY = (float)output.Height / 2f;
                                // Rotates around the image centre by shifting the origin there,
                                // rotating, and shifting back.
                                graphics.TranslateTransform(centerX, centerY);
                                graphics.RotateTransform(-45);
                                graphics.TranslateTransform(-centerX, -centerY);

                                Size textSize = graphics.MeasureString(Text, font).ToSize();
                                // Tiling starts above and to the left of the image so the slanted
                                // rows still cover the corners; for 800x600, max is 800 and min is
                                // -200, so rows run from y = -200 up to 800.
                                int max = Math.Max(output.Width, output.Height);
                                int min = -Math.Abs(output.Width - output.Height);
                                for (int y = min; y < max; y += textSize.Height + 64) { // The gap of 64 is required to hide text repetition when rotating
                                    // Each row starts half a text width further left, which
                                    // staggers the columns.
                                    for (int x = min - textSize.Width / 2; x < max; x += textSize.Width + 64)
                                        graphics.DrawString(Text, font, brush, new PointF(x, y));
                                }
                            }
                            else {
                                // Uses the input's size as the layout box, so the text is centred
                                // on both axes.
                                RectangleF rect = new RectangleF(0, 0, input.Width, input.Height);
                                using (StringFormat strFormat = new StringFormat()) {
                                    strFormat.Alignment = StringAlignment.Center;
                                    strFormat.LineAlignment = StringAlignment.Center;
                                    graphics.DrawString(Text, font, brush, rect, strFormat);
                                }
                            }
                        }
                    }
                }
            return output;
        }
    }
}
