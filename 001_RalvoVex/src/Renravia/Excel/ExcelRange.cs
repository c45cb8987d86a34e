/*
 * Wraps a late-bound spreadsheet range behind IExcelRange and forwards each property read and
 * write to it at runtime. Numeric reads pass through Convert, so whatever numeric type the host
 * returns becomes an int or decimal, and cell values go in and out through Valor.
 */
using System;
using DraviVex;

namespace Renravia.Excel;

internal class ExcelRange : IExcelRange
{
    /// <summary>
    /// Members of this dynamic object are bound only at runtime, so a wrong member name fails when
    /// called rather than at compile time.
    /// </summary>
    internal dynamic _range;

    public ExcelRange(dynamic range) => _range = range;

    public int ColumnWidth
    {
        // Convert.ToInt32 rounds a fractional width to the nearest whole number, so 8.43 reads
        // back as 8.
        get => Convert.ToInt32(_range.ColumnWidth);
        set => _range.ColumnWidth = value;
    }

    public Valor Value
    {
        get => new Valor(_range.Value);
        // A null Valor writes null to the range.
        set => _range.Value = value?.ToObject();
    }

    public bool FontBold
    {
        get => _range.Font.Bold;
        set => _range.Font.Bold = value;
    }
    public bool FontUnderline
    {
        // The host reports no underline as the style value -4142; any other style counts as underlined.
        get => Convert.ToInt32(_range.Font.Underline) != -4142;
        set => _range.Font.Underline = value;
    }

    public bool FontItalic
    {
        get => _range.Font.Italic;
        set => _range.Font.Italic = value;
    }

    public bool FontStrikethru
    {
        get => _range.Font.Strikethrough;
        set => _range.Font.Strikethrough = value;
    }

    public string FontName
    {
        get => _range.Font.Name;
        set => _range.Font.Name = value;
    }

    public decimal FontSize
    {
        get => Convert.ToDecimal(_range.Font.Size);
        set => _range.Font.Size = value;
    }

    public Valor Value2
    {
        get => new Valor(_range.Value2);
        set => _range.Value2 = value?.ToObject();
    }

    public string NumberFormat
    {
        get => _range.NumberFormat;
        set => _range.NumberFormat = value;
    }

    public dynamic Font => _range.Font;

    public int Width
    {
        // This uses the same rounding as ColumnWidth.
        get=> Convert.ToInt32(_range.Width);
        set => _range.Width = value;
    }
    public void Merge() => _range.Merge();
}
