using System;
using System.Globalization;
using System.Linq;

namespace RalvoVex
{
    /// <summary>
    /// Turns the short forms typed in date and hour fields into text that parses: digits only,
    /// day first for dates ("05" the 5th of this month, "0503" the 5th of March, "050324" and
    /// "05032024" a full date) and hours first for times ("9" 09:00, "930" 09:30, "0930" 09:30).
    /// Any other text is returned as it was.
    /// </summary>
    public static class TextoFechaExtensions
    {
        public static string FormateaTextoFecha(this string texto)
        {
            string t = (texto ?? "").Trim();
            if (t.Length == 0 || !t.All(char.IsDigit)) return texto;
            DateTime hoy = DateTime.Today;
            int dia, mes = hoy.Month, anyo = hoy.Year;
            switch (t.Length)
            {
                case 1:
                case 2: dia = int.Parse(t); break;
                case 4: dia = int.Parse(t.Substring(0, 2)); mes = int.Parse(t.Substring(2, 2)); break;
                case 6: dia = int.Parse(t.Substring(0, 2)); mes = int.Parse(t.Substring(2, 2)); anyo = CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(int.Parse(t.Substring(4, 2))); break;
                case 8: dia = int.Parse(t.Substring(0, 2)); mes = int.Parse(t.Substring(2, 2)); anyo = int.Parse(t.Substring(4, 4)); break;
                default: return texto;
            }
            if (mes < 1 || mes > 12 || anyo < 1 || dia < 1 || dia > DateTime.DaysInMonth(anyo, mes)) return texto;
            return new DateTime(anyo, mes, dia).ToShortDateString();
        }

        public static string FormateaTextoHora(this string texto)
        {
            string t = (texto ?? "").Trim();
            if (t.Length == 0 || t.Length > 4 || !t.All(char.IsDigit)) return texto;
            int horas = t.Length <= 2 ? int.Parse(t) : int.Parse(t.Substring(0, t.Length - 2));
            int minutos = t.Length <= 2 ? 0 : int.Parse(t.Substring(t.Length - 2));
            if (horas > 23 || minutos > 59) return texto;
            return new TimeSpan(horas, minutos, 0).ToString(@"hh\:mm");
        }
    }
}
