using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.Utils.Svg;

namespace WelveRia
{
    /// <summary>
    /// Recolouring of the application's SVG icons (the palette colours of menus, toolbars and
    /// headers).
    /// </summary>
    public static class SvgImageUtil
    {
        private static readonly Regex RellenoEstilo = new Regex(@"fill\s*:\s*([^;""}]+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// A copy of the image painted in one colour: every fill it sets (attribute, inline style or
        /// style sheet) becomes the colour, and so does the root's, which the parts without a fill of
        /// their own take; fills of "none" stay unpainted. Null gives null.
        /// </summary>
        public static SvgImage ColoreaSvg(SvgImage svg, Color color)
        {
            if (svg == null)
            {
                return null;
            }
            string hex = $"#{color.R:X2}{color.G:X2}{color.B:X2}";
            XDocument documento;
            using (var origen = new MemoryStream())
            {
                svg.Save(origen);
                origen.Position = 0;
                documento = XDocument.Load(origen);
            }
            foreach (XElement elemento in documento.Descendants())
            {
                XAttribute relleno = elemento.Attribute("fill");
                if (relleno != null && !EsNinguno(relleno.Value))
                {
                    relleno.Value = hex;
                }
                XAttribute estilo = elemento.Attribute("style");
                if (estilo != null)
                {
                    estilo.Value = Pinta(estilo.Value, hex);
                }
                if (elemento.Name.LocalName == "style")
                {
                    elemento.Value = Pinta(elemento.Value, hex);
                }
            }
            if (documento.Root.Attribute("fill") == null)
            {
                documento.Root.SetAttributeValue("fill", hex);
            }
            var destino = new MemoryStream();
            documento.Save(destino);
            destino.Position = 0;
            return SvgImage.FromStream(destino);
        }

        private static string Pinta(string estilo, string hex) => RellenoEstilo.Replace(estilo, m => EsNinguno(m.Groups[1].Value) ? m.Value : "fill:" + hex);

        private static bool EsNinguno(string valor) => valor.Trim().Equals("none", StringComparison.OrdinalIgnoreCase);
    }
}
