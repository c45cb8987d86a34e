using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Printing;
using System.Text;
using System.Text.RegularExpressions;
using DraviVex;
using Form = System.Windows.Forms.Form;

namespace LorlaRo
{
    /// <summary>
    /// Shared helpers of the ported code: SQL text, Valor reading, files, form layout and cursor.
    /// Values are read through their stored object, so a Valor never goes through its culture
    /// literals here.
    /// </summary>
    public static class CUtil
    {
        #region Constantes

        /// <summary>
        /// Attribute kinds of RellenaCamposXml (case labels, so constants named after themselves).
        /// </summary>
        public const string CXML_AtribTexto = nameof(CXML_AtribTexto);
        public const string CXML_AtribClave = nameof(CXML_AtribClave);
        public const string CXML_AtribClaveTexto = nameof(CXML_AtribClaveTexto);
        public const string CXML_AtribBool = nameof(CXML_AtribBool);

        /// <summary>
        /// Hidden strings: each reads its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
        /// </summary>
        public static string cControlMensaje => aou.atu.ewp[6111] ?? aou.atu.ewq(6111, 243576, 0);

        public static string c() => aou.atu.ewp[6112] ?? aou.atu.ewq(6112, 243576, 0);

        /// <summary>
        /// pComaPunto is the current decimal separator and pPuntoComa the other one of comma and
        /// dot, so Replace(pPuntoComa, pComaPunto) makes typed numbers parse in this culture.
        /// </summary>
        public static string pComaPunto => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        public static string pPuntoComa => pComaPunto == "," ? "." : ",";

        #endregion

        #region Valores

        /// <summary>
        /// Null, DBNull, Empty and text of only spaces are blank, whether bare or inside a Valor.
        /// </summary>
        public static bool IsBlank(object valor)
        {
            var o = Objeto(valor);
            return o is null || o is DBNull || o is ValorEmpty || (o is string s && s.Trim().Length == 0);
        }

        /// <summary>
        /// Text of the value; blanks give "".
        /// </summary>
        public static string VGetString(object valor)
        {
            var o = Objeto(valor);
            return o is null || o is DBNull || o is ValorEmpty ? "" : Convert.ToString(o, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The value as a number: integers keep their type, true is -1, dates their OA day, text is
        /// parsed in the current culture (an int when it has no fraction) and anything else is 0.
        /// </summary>
        public static Valor VGetNumber(object valor)
        {
            var o = Objeto(valor);
            switch (o)
            {
                case int _: case short _: case long _: case byte _: case decimal _:
                    return new Valor(o);
                case bool b:
                    return new Valor(b ? -1 : 0);
                case double _: case float _:
                    return new Valor(Convert.ToDecimal(o));
                case DateTime d:
                    return new Valor(Convert.ToDecimal(d.ToOADate()));
                case string s when decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out var n):
                    return n == decimal.Truncate(n) && n >= int.MinValue && n <= int.MaxValue ? new Valor((int)n) : new Valor(n);
                default:
                    return new Valor(0);
            }
        }

        public static Valor VBlankToNull(object valor) => IsBlank(valor) ? new Valor(DBNull.Value) : new Valor(valor);

        #endregion

        #region SQL

        /// <summary>
        /// Doubles the single quotes of the text; with comillas it also wraps it in quotes. Blanks
        /// give empty text (callers that want NULL test IsBlank first).
        /// </summary>
        public static string SqlString(object valor, bool comillas = false)
        {
            var texto = VGetString(valor).Replace("'", "''");
            return comillas ? "'" + texto + "'" : texto;
        }

        /// <summary>
        /// The number as SQL text with a dot for decimals; blanks give NULL.
        /// </summary>
        public static string SqlNumero(object valor) => IsBlank(valor) ? "NULL" : Convert.ToDecimal(VGetNumber(valor).ToObject()).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Fills the format with the parameters: each %s takes the next one in turn, {n} and
        /// __PARAM_n take parameter n. A placeholder with no parameter stays as written.
        /// </summary>
        public static string Sprintf(this string formato, params Valor[] parametros)
        {
            if (formato is null) return null;
            var p = parametros ?? new Valor[0];
            int siguiente = 0;
            var texto = Regex.Replace(formato, "%s", m => siguiente < p.Length ? VGetString(p[siguiente++]) : m.Value);
            return Regex.Replace(texto, @"\{(\d+)\}|__PARAM_(\d+)", m =>
            {
                int i = int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                return i < p.Length ? VGetString(p[i]) : m.Value;
            });
        }

        /// <summary>
        /// Replaces buscar in the value's text; vbTextCompare ignores case and soloPrimera stops
        /// after the first match.
        /// </summary>
        public static string SubstStr(object valor, string buscar, string reemplazo, VbCompareMethod comparacion = VbCompareMethod.vbBinaryCompare, bool soloPrimera = false)
        {
            var texto = VGetString(valor);
            if (string.IsNullOrEmpty(buscar)) return texto;
            var opciones = comparacion == VbCompareMethod.vbTextCompare ? RegexOptions.IgnoreCase : RegexOptions.None;
            return new Regex(Regex.Escape(buscar), opciones).Replace(texto, (reemplazo ?? "").Replace("$", "$$"), soloPrimera ? 1 : -1);
        }

        /// <summary>
        /// A statement that counts the rows of sql; a final ORDER BY is dropped, as SQL Server
        /// refuses it inside a derived table.
        /// </summary>
        public static string CountSql(string sql)
        {
            var orden = Clausula(sql, @"\bORDER\s+BY\b");
            return "SELECT COUNT(*) FROM (" + (orden < 0 ? sql : sql.Substring(0, orden)).Trim() + ") AS T";
        }

        /// <summary>
        /// Adds a condition to the statement's own WHERE (ahead of GROUP BY, HAVING or ORDER BY): an
        /// existing condition is kept in brackets and joined with AND.
        /// </summary>
        public static string AñadeWhere(string sql, string where)
        {
            if (string.IsNullOrWhiteSpace(where)) return sql;
            var fin = new[] { @"\bGROUP\s+BY\b", @"\bHAVING\b", @"\bORDER\s+BY\b" }.Select(p => Clausula(sql, p)).Where(i => i >= 0).DefaultIfEmpty(sql.Length).Min();
            var cabeza = sql.Substring(0, fin).TrimEnd();
            var cola = fin < sql.Length ? " " + sql.Substring(fin) : "";
            var w = Clausula(cabeza, @"\bWHERE\b");
            cabeza = w < 0 ? cabeza + " WHERE " + where : cabeza.Substring(0, w) + "WHERE (" + cabeza.Substring(w + 5).Trim() + ") AND (" + where + ")";
            return cabeza + cola;
        }

        /// <summary>
        /// Filters the rows sql returns: sql becomes a derived table, so any statement can take
        /// the filter, and successive filters nest.
        /// </summary>
        public static string AñadeFiltro(string sql, string filtro) => string.IsNullOrWhiteSpace(filtro) ? sql : "SELECT * FROM (" + sql + ") AS F WHERE " + filtro;

        /// <summary>
        /// The first table of the statement's own FROM, as written there; null when it has none.
        /// </summary>
        public static string DameTabla(string sql)
        {
            var desde = Clausula(sql, @"\bFROM\b", false);
            if (desde < 0) return null;
            var m = Regex.Match(sql.Substring(desde + 4), @"^\s*([^\s,()]+)");
            return m.Success ? m.Groups[1].Value : null;
        }

        #endregion

        #region Ficheros

        /// <summary>
        /// Each character Windows refuses in a file name (control characters and \ / : * ? " &lt; &gt; |) becomes _.
        /// </summary>
        public static string DameNombreFicheroValido(string nombre) => new string((nombre ?? "").Select(ch => ch < 32 || "\\/:*?\"<>|".IndexOf(ch) >= 0 ? '_' : ch).ToArray());

        /// <summary>
        /// A new unique file name in carpeta (the temp folder by default); with crear the empty file
        /// is made, so the name stays taken.
        /// </summary>
        public static string GetTempFileName(string carpeta = null, bool crear = true)
        {
            var fichero = Path.Combine(string.IsNullOrEmpty(carpeta) ? Path.GetTempPath() : carpeta, Guid.NewGuid().ToString("N") + ".tmp");
            if (crear) File.WriteAllBytes(fichero, new byte[0]);
            return fichero;
        }

        /// <summary>
        /// Writes the text, or appends it with añadir; UTF-8 unless a codificacion is given.
        /// </summary>
        public static void GuardaFichero(string fichero, string texto, bool añadir, Encoding codificacion)
        {
            if (añadir) File.AppendAllText(fichero, texto, codificacion ?? Encoding.UTF8);
            else File.WriteAllText(fichero, texto, codificacion ?? Encoding.UTF8);
        }

        /// <summary>
        /// Moves origen to destino, replacing a file already there.
        /// </summary>
        public static void RenombrarFichero(string origen, string destino)
        {
            if (File.Exists(destino)) File.Delete(destino);
            File.Move(origen, destino);
        }

        /// <summary>
        /// Asks for a folder; empty text when cancelled.
        /// </summary>
        public static string OpenBrowseForFolder(object propietario, string titulo, string carpetaInicial)
        {
            using (var dialogo = new FolderBrowserDialog { Description = titulo, SelectedPath = carpetaInicial ?? "" })
            {
                return dialogo.ShowDialog(propietario as IWin32Window) == DialogResult.OK ? dialogo.SelectedPath : "";
            }
        }

        /// <summary>
        /// The print queue of the local or connected printer with that name; null when none.
        /// </summary>
        public static PrintQueue DameColaImpresora(string nombre)
        {
            return new LocalPrintServer().GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections })
                .FirstOrDefault(c => string.Equals(c.FullName, nombre, StringComparison.OrdinalIgnoreCase) || string.Equals(c.Name, nombre, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region Formularios

        /// <summary>
        /// Design-time sizes to the form's current scale and back (its auto-scale factor; 1 when the
        /// form does not scale).
        /// </summary>
        public static int GetScaledHeight(Form form, int valor) => (int)Math.Round(valor * Escala(form).Height);

        public static int GetScaledWidth(Form form, int valor) => (int)Math.Round(valor * Escala(form).Width);

        public static int GetOriginalHeight(Form form, int valor) => (int)Math.Round(valor / Escala(form).Height);

        public static int GetOriginalWidth(Form form, int valor) => (int)Math.Round(valor / Escala(form).Width);

        /// <summary>
        /// The client area of the control's form (of the control itself when it has none).
        /// </summary>
        public static void GetClientRect(Control control, out int left, out int top, out int right, out int bottom)
        {
            var c = control is Form ? control : control?.FindForm() ?? control;
            var r = c?.ClientRectangle ?? Rectangle.Empty;
            left = r.Left; top = r.Top; right = r.Right; bottom = r.Bottom;
        }

        /// <summary>
        /// Stretches the resizable controls of the form (or of contenedor): ResizeRestanteH takes
        /// the remaining width, ResizeRestanteV the remaining height, pushing the controls below it
        /// down with it. A null form does nothing.
        /// </summary>
        public static void Form_AutoResize(Form form, Control contenedor = null)
        {
            var padre = contenedor ?? form;
            if (padre is null) return;
            var hijos = padre.Controls.Cast<Control>().ToList();
            foreach (var ctl in hijos)
            {
                if (!(ctl is RalvoVex.IControlResizable r) || !r.ResizeEnabled) continue;
                if (r.ResizeRestanteH) ctl.Width = Math.Max(0, padre.ClientSize.Width - ctl.Left);
                if (r.ResizeRestanteV)
                {
                    var debajo = hijos.Where(o => o != ctl && o.Top >= ctl.Bottom).ToList();
                    int ocupado = debajo.Select(o => o.Bottom).DefaultIfEmpty(ctl.Bottom).Max() - ctl.Bottom;
                    int alto = Math.Max(0, padre.ClientSize.Height - ctl.Top - ocupado);
                    int delta = alto - ctl.Height;
                    ctl.Height = alto;
                    foreach (var o in debajo) o.Top += delta;
                }
                r.Resized = true;
            }
        }

        public static void Hourglass(bool activo) => Cursor.Current = activo ? Cursors.WaitCursor : Cursors.Default;

        #endregion

        #region Otros

        /// <summary>
        /// A duration held as a number of hours, written with the d, h, m and s runs of formato (for
        /// example hh:mm); the largest unit present takes the whole remainder.
        /// </summary>
        public static string DuracionTexto(decimal horas, string formato)
        {
            long resto = (long)Math.Round(Math.Abs(horas) * 3600m);
            var sb = new StringBuilder(horas < 0 ? "-" : "");
            var unidades = Unidades(formato);
            foreach (Match m in Regex.Matches(formato ?? "", "d+|h+|m+|s+|[^dhms]+", RegexOptions.IgnoreCase))
            {
                int i = "dhms".IndexOf(char.ToLower(m.Value[0]));
                if (i < 0) { sb.Append(m.Value); continue; }
                var mayores = unidades.Where(u => u < i).ToList();
                long cantidad = (mayores.Count == 0 ? resto : resto % Segundos[mayores.Last()]) / Segundos[i];
                sb.Append(cantidad.ToString().PadLeft(m.Length, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The inverse of DuracionTexto: the numbers of texto fill the units of formato in order and
        /// the result is the number of hours.
        /// </summary>
        public static decimal DuracionMonta(string texto, string formato)
        {
            var unidades = Unidades(formato);
            var numeros = Regex.Matches(texto ?? "", @"\d+").Cast<Match>().Select(m => long.Parse(m.Value)).ToList();
            long segundos = 0;
            for (int i = 0; i < numeros.Count && i < unidades.Count; i++) segundos += numeros[i] * Segundos[unidades[i]];
            return ((texto ?? "").TrimStart().StartsWith("-") ? -segundos : segundos) / 3600m;
        }

        /// <summary>
        /// A colour from an SvgColor, a Color or hex text (#RRGGBB or AARRGGBB); opaco drops the
        /// alpha. Null when it can't be read.
        /// </summary>
        public static Color? ColorDesdeHexa(object color, bool opaco)
        {
            Color? c = color is DevExpress.Utils.Svg.SvgColor svg ? svg.Value : color is Color col ? col : (Color?)null;
            if (c is null && color is string s && int.TryParse(s.Trim().TrimStart('#'), NumberStyles.HexNumber, null, out var argb))
                c = Color.FromArgb(s.Trim().TrimStart('#').Length <= 6 ? argb | unchecked((int)0xFF000000) : argb);
            return c is null || !opaco ? c : Color.FromArgb(255, c.Value);
        }

        #endregion

        #region Privados

        private static readonly long[] Segundos = { 86400, 3600, 60, 1 };

        private static System.Collections.Generic.List<int> Unidades(string formato) => Regex.Matches(formato ?? "", "[dhms]", RegexOptions.IgnoreCase).Cast<Match>().Select(m => "dhms".IndexOf(char.ToLower(m.Value[0]))).Distinct().OrderBy(i => i).ToList();

        private static object Objeto(object valor) => valor is Valor v ? v.ToObject() : valor;

        private static SizeF Escala(Form form)
        {
            var diseño = form?.AutoScaleDimensions ?? SizeF.Empty;
            var actual = form?.CurrentAutoScaleDimensions ?? SizeF.Empty;
            return diseño.Width > 0 && diseño.Height > 0 && actual.Width > 0 && actual.Height > 0 ? new SizeF(actual.Width / diseño.Width, actual.Height / diseño.Height) : new SizeF(1, 1);
        }

        /// <summary>
        /// Position of the last (or first) match of patron outside brackets and quotes; -1 when
        /// none.
        /// </summary>
        private static int Clausula(string sql, string patron, bool ultima = true)
        {
            var mascara = new StringBuilder(sql ?? "");
            int nivel = 0;
            char comilla = '\0';
            for (int i = 0; i < mascara.Length; i++)
            {
                char ch = mascara[i];
                if (comilla != '\0') { if (ch == comilla) comilla = '\0'; mascara[i] = ' '; continue; }
                if (ch == '\'' || ch == '"') { comilla = ch; mascara[i] = ' '; continue; }
                if (ch == '[') { comilla = ']'; mascara[i] = ' '; continue; }
                if (ch == '(') nivel++;
                if (ch == ')') { nivel--; mascara[i] = ' '; continue; }
                if (nivel > 0) mascara[i] = ' ';
            }
            var encontrados = Regex.Matches(mascara.ToString(), patron, RegexOptions.IgnoreCase).Cast<Match>();
            return (ultima ? encontrados.LastOrDefault() : encontrados.FirstOrDefault())?.Index ?? -1;
        }

        #endregion
    }
}
