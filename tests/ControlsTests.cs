using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using DraviVex;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The input and display controls that can be built with no service locator and no
    /// hidden string (the text controls, CntVisorImg and CommonDialogUsuario stop at the vault while
    /// being built; CntLinea needs WPF), each on a plain form under Xvfb.
    /// </summary>
    public class ControlsTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        private static T EnFormulario<T>(Form form, T control) where T : Control
        {
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        // Tokens are resolved through Variable one by one and the joined text is computed; a
        // handler that sets Value and Accept resolves the name.
        [Fact]
        public void CntAwk_ResolvesVariablesThroughTheEventAndComputes()
        {
            using (var form = new Form())
            {
                var awk = EnFormulario(form, new CntAwk());
                var pedidas = new List<string>();
                ((ICntAwk)awk).Variable += (s, e) => { pedidas.Add(e.Variable); e.Value = 3.5m; e.Accept = 1; };
                awk.L = "( a + 1 ) * 2";

                Assert.Equal(9m, awk.Val);
                Assert.Equal(new[] { "a" }, pedidas);
                Assert.Equal(IAwkErrorSettings.aerNone, awk.Error);
            }
        }

        // A name left unresolved keeps Error at aerBadToken even when a later name is resolved.
        [Fact]
        public void CntAwk_UnresolvedNameStaysAnErrorAfterAResolvedOne()
        {
            using (var form = new Form())
            {
                var awk = EnFormulario(form, new CntAwk { L = "a + b" });
                ((ICntAwk)awk).Variable += (s, e) => { if (e.Variable == "b") { e.Value = 2m; e.Accept = 1; } };

                Assert.Equal(0m, awk.Val);
                Assert.Equal(IAwkErrorSettings.aerBadToken, awk.Error);
            }
        }

        // An unresolved last name skips the computation and gives 0 with aerBadToken; commas are
        // computed as decimal points; a sum that fails gives 0 with its error; inside the event
        // manager form nothing is evaluated.
        [Theory]
        [InlineData("2 + b", "", 0, IAwkErrorSettings.aerBadToken)]
        [InlineData("2,5 * 4", "", 10, IAwkErrorSettings.aerNone)]
        [InlineData("1,5 / 0", "", 0, IAwkErrorSettings.aerDivBy0)]
        [InlineData("1 / 0", "", 0, IAwkErrorSettings.aerOverflow)]
        [InlineData("2 * * 3", "", 0, IAwkErrorSettings.aerSyntax)]
        [InlineData("2 + b", "frmGestorEventosMant", 1, IAwkErrorSettings.aerNone)]
        public void CntAwk_Rules(string formula, string nombreForm, int esperado, IAwkErrorSettings error)
        {
            using (var form = new Form { Name = nombreForm })
            {
                var awk = EnFormulario(form, new CntAwk { L = formula });
                Assert.Equal(esperado, awk.Val);
                Assert.Equal(error, awk.Error);
            }
        }

        // The alignment maps onto the label's horizontal alignment and back; a click raises
        // CaptionClick only while the caption is a link.
        [Fact]
        public void CntLabel_AlignmentAndCaptionClickOnlyAsLink()
        {
            using (var form = new Form())
            {
                var lbl = EnFormulario(form, new CntLabel());
                ICntLabel ilbl = lbl;
                ilbl.Alignment = AlignmentConstants.vbRightJustify;
                int clicks = 0;
                ilbl.CaptionClick += (s, e) => clicks++;

                InvokeOnClick(lbl);
                ilbl.CaptionLink = true;
                InvokeOnClick(lbl);

                Assert.Equal(DevExpress.Utils.HorzAlignment.Far, lbl.Appearance.TextOptions.HAlignment);
                lbl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                Assert.Equal(AlignmentConstants.vbCenter, ilbl.Alignment);
                Assert.Equal(1, clicks);
            }
        }

        // The check box hands its caption out as the project's label.
        [Fact]
        public void CheckBoxUser_HandsItsCaptionOutAsALabel()
        {
            using (var form = new Form())
            {
                var chk = EnFormulario(form, new CheckBoxUser());
                Assert.IsType<CntLabel>(chk.ControlLabel);
            }
        }

        // Page script reaches the browser control only on pages it writes itself or reads from a
        // local file.
        [Fact]
        public void CntWebBrowser_OnlyLocalPagesReachTheControlFromScript()
        {
            using (var web = new CntWebBrowser())
            {
                Navegando(web, "http://example.invalid/");
                Assert.Null(web.ObjectForScripting);
                Navegando(web, "about:blank");
                Assert.Same(web, web.ObjectForScripting);
            }
        }

        private static void Navegando(WebBrowser web, string url) =>
            typeof(WebBrowser).GetMethod("OnNavigating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(web, new object[] { new WebBrowserNavigatingEventArgs(new Uri(url), "") });

        private static void InvokeOnClick(Control control) =>
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        // The picture is the bitmap until an SVG image is set; from then on the SVG is the picture,
        // and a bitmap set after it does not replace it.
        [Fact]
        public void CntBoton_AnSvgPictureWinsOverABitmap()
        {
            using (var form = new Form())
            using (var antes = new Bitmap(8, 8))
            using (var despues = new Bitmap(8, 8))
            {
                ICntBoton ibtn = EnFormulario(form, new CntBoton());
                var svg = DevExpress.Utils.Svg.SvgImage.FromStream(new System.IO.MemoryStream(new byte[] { 1 }));
                ibtn.Picture = WelveRia.ImageHelper.FromImage(antes);
                Assert.Same(antes, ibtn.Picture.ToBitmap());

                ibtn.Picture = WelveRia.ImageHelper.FromSvgImage(svg);
                ibtn.Picture = WelveRia.ImageHelper.FromImage(despues);

                Assert.True(ibtn.Picture.IsSvg);
                Assert.Same(svg, ibtn.Picture.ToSvg());
            }
        }

        // The font flags rebuild the font through ExtensionFont, changing only the flag asked for.
        [Fact]
        public void CntBotonPush_FontFlags()
        {
            using (var form = new Form())
            {
                var btn = EnFormulario(form, new CntBotonPush());
                btn.FontBold = true;
                btn.FontItalic = true;
                btn.FontBold = false;
                btn.FontSize = 12m;

                Assert.False(btn.Font.Bold);
                Assert.True(btn.Font.Italic);
                Assert.Equal(12m, btn.FontSize);
            }
        }

        // Selecting an option clears the other options of the same container, not those of another
        // one, and raises Click only on the option selected.
        [Fact]
        public void CntBotonOpcion_SelectingOneClearsItsSiblings()
        {
            using (var form = new Form())
            {
                var grupo = EnFormulario(form, new Panel());
                var otro = EnFormulario(form, new Panel());
                var a = new CntBotonOpcion();
                var b = new CntBotonOpcion();
                var fuera = new CntBotonOpcion();
                grupo.Controls.Add(a);
                grupo.Controls.Add(b);
                otro.Controls.Add(fuera);
                int clicksA = 0, clicksB = 0;
                a.Click += (s, e) => clicksA++;
                b.Click += (s, e) => clicksB++;

                fuera.Value = true;
                a.Value = true;
                b.Value = true;

                Assert.False(a.Value);
                Assert.True(b.Value);
                Assert.True(fuera.Value);
                Assert.Equal(1, clicksA);
                Assert.Equal(1, clicksB);
            }
        }

        // IControl.Tag is the scroll bar's own text, kept apart from Control.Tag.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CntScrollBars_KeepTheirOwnTag(bool horizontal)
        {
            using (var form = new Form())
            {
                Control barra = EnFormulario(form, horizontal ? (Control)new CntHScrollBar() : new CntVScrollBar());
                barra.Tag = "del formulario";
                ((IControl)barra).Tag = "propio";

                Assert.Equal("del formulario", barra.Tag);
                Assert.Equal("propio", ((IControl)barra).Tag);
            }
        }

        // The timer starts stopped; once enabled it raises Timer, as itself, on its interval, and
        // stops again when disabled.
        [Fact]
        public void CntTimer_RaisesTimerOnlyWhileEnabled()
        {
            using (var form = new Form())
            {
                var timer = EnFormulario(form, new CntTimer { Interval = 20 });
                int ticks = 0;
                object emisor = null;
                ((ICntTimer)timer).Timer += (s, e) => { ticks++; emisor = s; };
                Bombea(200);
                Assert.Equal(0, ticks);

                timer.Enabled = true;
                var limite = DateTime.Now.AddSeconds(5);
                while (ticks == 0 && DateTime.Now < limite) Bombea(20);
                timer.Enabled = false;
                int vistos = ticks;
                Bombea(200);

                Assert.True(vistos > 0);
                Assert.Same(timer, emisor);
                Assert.Equal(vistos, ticks);
            }
        }

        private static void Bombea(int ms)
        {
            var fin = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < fin)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        // A selected range is read back through Selection as one block, from its
        // first day to the last minute of its last day; after ClearSelection there is none.
        [Fact]
        public void CntDatePicker_SelectionBlocks()
        {
            using (var form = new Form())
            {
                var picker = EnFormulario(form, new CntDatePicker { MaxSelectionCount = 31 });
                ((ICntDatePicker)picker).SelectRange(new DateTime(2024, 3, 4), new DateTime(2024, 3, 8));

                IDatePickerSelection seleccion = picker.Selection;
                Assert.Equal(1, seleccion.BlocksCount);
                IDatePickerSelectionBlock bloque = seleccion.Blocks.Single();
                Assert.Equal(new DateTime(2024, 3, 4), bloque.DateBegin);
                Assert.Equal(new DateTime(2024, 3, 8, 23, 59, 0), bloque.DateEnd);

                picker.ClearSelection();
                Assert.Equal(0, seleccion.BlocksCount);
            }
        }

        // Images added through ListImages are numbered from 1, in order, under their keys.
        [Fact]
        public void CntImageList_ImagesByKeyAndIndex()
        {
            using (var form = new Form())
            using (var uno = new Bitmap(16, 16))
            using (var dos = new Bitmap(16, 16))
            {
                var lista = EnFormulario(form, new CntImageList());
                lista.ListImages.Add("uno", WelveRia.ImageHelper.FromImage(uno));
                var segunda = lista.ListImages.Add("dos", WelveRia.ImageHelper.FromImage(dos));

                Assert.Equal(2, lista.ListImages.Count);
                Assert.Equal(2, segunda.Index);
                Assert.True(lista.ListImages.ContainsKey("dos"));
                Assert.Equal(new[] { "uno", "dos" }, lista.ListImages.Select(i => i.Key));
                Assert.Same(dos, lista.ListImages.Last().Picture.ToBitmap());
            }
        }

        // CambiaFuente keeps the name or size it is not given; CambiaEstilo switches only the flag
        // asked for and leaves a flag already in that state as it was.
        [Fact]
        public void ExtensionFont_ChangesOnlyWhatIsAsked()
        {
            using (var fuente = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Italic))
            using (var mayor = fuente.CambiaFuente(nuevoTamanyo: 14f, nuevoBold: true))
            using (var sinCursiva = mayor.CambiaEstilo(FontStyle.Italic, false))
            using (var igual = sinCursiva.CambiaEstilo(FontStyle.Italic, false))
            {
                Assert.Equal(fuente.Name, mayor.Name);
                Assert.Equal(14f, mayor.Size);
                Assert.Equal(FontStyle.Italic | FontStyle.Bold, mayor.Style);
                Assert.Equal(FontStyle.Bold, sinCursiva.Style);
                Assert.Equal(FontStyle.Bold, igual.Style);
            }
        }

        // The watermark is drawn on a copy: the input is never changed, empty text gives an
        // unmarked copy, and text changes the copy's pixels.
        [Fact]
        public void WatermarkGraphicOperation_DrawsOnACopy()
        {
            var anterior = CoreContext.Current;
            CoreContext.Current = new CoreContext { WatermarkFontName = FontFamily.GenericSansSerif.Name };
            try
            {
                using (var entrada = new Bitmap(120, 80))
                {
                    using (var g = Graphics.FromImage(entrada)) g.Clear(Color.White);
                    var vacia = (Bitmap)new WatermarkGraphicOperation("", Color.Red, 20, false).Apply(entrada);
                    var marcada = (Bitmap)new WatermarkGraphicOperation("MUESTRA", Color.Red, 20, true).Apply(entrada);

                    Assert.NotSame(entrada, vacia);
                    Assert.True(Pixeles(vacia).All(c => c == Color.White.ToArgb()));
                    Assert.Contains(Pixeles(marcada), c => c != Color.White.ToArgb());
                    Assert.True(Pixeles(entrada).All(c => c == Color.White.ToArgb()));
                }
            }
            finally
            {
                CoreContext.Current = anterior;
            }
        }

        // A loaded script is the saved text: editing marks it modified, and RestablecerPantalla drops the edits.
        [Fact]
        public void CntSyntaxEditor_EditsAreModifiedUntilTheLoadedScriptIsRestored()
        {
            using (var editor = new CntSyntaxEditor { Script = "int a = 1;" })
            {
                Assert.False(editor.Modificado);
                editor.SelStart = 8;
                editor.SelText = "2";
                Assert.True(editor.Modificado);
                Assert.Equal("int a = 21;", editor.Script);

                editor.RestablecerPantalla();
                Assert.Equal("int a = 1;", editor.Script);
                Assert.False(editor.Modificado);
            }
        }

        private static IEnumerable<int> Pixeles(Bitmap bmp)
        {
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    yield return bmp.GetPixel(x, y).ToArgb();
        }
    }
}
