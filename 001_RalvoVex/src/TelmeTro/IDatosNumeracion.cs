/*
 * Numbering fields: year, series, number, date and a prefix code, all read-write.
 */
using System;

namespace TelmeTro
{
    public interface IDatosNumeracion
    {
        int AñoNum { get; set; }
        string Serie { get; set; }
        int Numero { get; set; }
        DateTime Fecha { get; set; }
        string PreCodigo { get; set; }
    }
}
