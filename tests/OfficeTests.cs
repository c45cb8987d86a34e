/*
 * Drives the spreadsheet wrappers over plain classes that copy the automation objects' members,
 * then reads back what the wrappers asked of them. A workbook comes from
 * ExcelApplication.Workbooks.Add over an Aplicacion. Each stub collection is indexed from one, and
 * the range stub records every range requested, so a test can check the exact addresses and then
 * read or set the stored range that the wrapper holds.
 */
using System.Collections.Generic;
using System.Linq;
using Renravia.Excel;
using Xunit;

namespace Tests;

/// <summary>
/// The late-bound spreadsheet wrappers' own rules. Office isn't here, so the application wrapper is handed
/// a plain object with the members its automation object has, as a workbook hands it its application.
/// </summary>
public class OfficeTests {
    public class Aplicacion {
        public Libros Workbooks { get; set; }
    }
    public class Libros {
        public List<Libro> Abiertos { get; } = new List<Libro>();
        public Libro Add() { Abiertos.Add(new Libro()); return Abiertos.Last(); }
        /// <summary>
        /// One-based, so libros[1] is the first workbook added.
        /// </summary>
        public Libro this[int i] => Abiertos[i - 1];
    }
    public class Libro {
        public Hojas Worksheets { get; } = new Hojas();
        public object[] Guardado;
        public void SaveAs(string Filename, object FileFormat = null) => Guardado = new[] { Filename, FileFormat };
    }
    public class Hojas {
        /// <summary>
        /// Every stub workbook starts with three sheets.
        /// </summary>
        public List<Hoja> Lista { get; } = new List<Hoja> { new Hoja("Hoja1"), new Hoja("Hoja2"), new Hoja("Hoja3") };
        public int Count => Lista.Count;
        public Hoja this[int i] => Lista[i - 1];
        public Hoja this[string nombre] => Lista.Single(h => h.Name == nombre);
    }
    public class Hoja {
        public Hoja(string nombre) => Name = nombre;
        public string Name { get; set; }
        public Rangos Range { get; } = new Rangos();
        public Dictionary<int, Columna> Columns { get; } = new Dictionary<int, Columna>();
    }
    public class Columna {
        public double? ColumnWidth { get; set; }
    }
    public class Rangos {
        public Dictionary<string, Rango> Pedidos { get; } = new Dictionary<string, Rango>();
        /// <summary>
        /// Each lookup stores a fresh range under its address and replaces any earlier one. Tests
        /// read the dictionary directly to reach the object the wrapper got.
        /// </summary>
        public Rango this[string celda] => Pedidos[celda] = new Rango();
        public Rango this[string desde, string hasta] => Pedidos[desde + ":" + hasta] = new Rango();
    }
    public class Rango {
        public Fuente Font { get; } = new Fuente();
        public double Width { get; set; }
        public double ColumnWidth { get; set; }
    }
    public class Fuente {
        public bool Strikethrough { get; set; }
        public int Underline { get; set; }
        public double Size { get; set; }
    }

    /// <summary>
    /// The wrapper's Add reaches the stub's Add, so the new book is the last one in Abiertos.
    /// </summary>
    static IExcelWorkbook LibroNuevo(Libros libros) => new ExcelApplication(new Aplicacion { Workbooks = libros }).Workbooks.Add();

    [Fact]
    public void SheetsAreWalkedFromOneToCountAndFoundByPositionOrByName() {
        var hojas = LibroNuevo(new Libros()).Worksheets;

        Assert.Equal(new[] { "Hoja1", "Hoja2", "Hoja3" }, hojas.Select(h => h.Name));
        Assert.Equal(3, hojas.Count);
        Assert.Equal("Hoja2", hojas[2].Name);
        Assert.Equal("Hoja3", hojas["Hoja3"].Name);
    }

    [Fact]
    public void SavingNamesOnlyTheFileUnlessAFormatIsGiven() {
        var libros = new Libros();
        var libro = LibroNuevo(libros);

        // A format of 0 reaches SaveAs as null, so only the file name is named. A format of 56 is
        // passed through as given.
        libro.SaveAs("a.xlsx", 0);
        Assert.Equal(new object[] { "a.xlsx", null }, libros[1].Guardado);
        libro.SaveAs("b.xls", 56);
        Assert.Equal(new object[] { "b.xls", 56 }, libros[1].Guardado);
    }

    [Fact]
    public void ARangeIsOneOrTwoCellsAndItsFontAndWidthUseTheSpreadsheetNames() {
        var libros = new Libros();
        var hoja = LibroNuevo(libros).Worksheets[1];
        var rango = hoja.get_Range("A1");
        hoja.get_Range("A1", "B2");
        var pedidos = libros[1].Worksheets[1].Range.Pedidos;

        // Both requests reached the stub: the single cell as "A1" and the pair as "A1:B2".
        Assert.Equal(new[] { "A1", "A1:B2" }, pedidos.Keys);
        rango.FontStrikethru = true;
        Assert.True(pedidos["A1"].Font.Strikethrough);
        pedidos["A1"].Width = 12.6;
        // The stored width of 12.6 is read back as the whole number 13.
        Assert.Equal(13, rango.Width);
    }

    // The spreadsheet hands a column width and a font size back as floating point, and the
    // underline as a style number, -4142 meaning none.
    [Fact]
    public void ARangeReadsItsColumnWidthFontSizeAndUnderlineStyle() {
        var libros = new Libros();
        var rango = LibroNuevo(libros).Worksheets[1].get_Range("A1");
        var celda = libros[1].Worksheets[1].Range.Pedidos["A1"];
        celda.ColumnWidth = 8.43;
        celda.Font.Size = 11.5;
        celda.Font.Underline = -4142;

        // A column width of 8.43 reads back as 8, while the font size keeps its fraction as a
        // decimal.
        Assert.Equal(8, rango.ColumnWidth);
        Assert.Equal(11.5m, rango.FontSize);
        Assert.False(rango.FontUnderline);
        celda.Font.Underline = 2;
        Assert.True(rango.FontUnderline);
    }

    [Fact]
    public void AColumnWidthIsReadAsWholeCharactersAndNoWidthAsZero() {
        var libros = new Libros();
        var hoja = LibroNuevo(libros).Worksheets[1];
        var columnas = libros[1].Worksheets[1].Columns;
        columnas[2] = new Columna { ColumnWidth = 8.43 };
        columnas[3] = new Columna();

        Assert.Equal(8, hoja.Columns(2).ColumnWidth);
        // Column 3 has no width set, and that reads as 0.
        Assert.Equal(0, hoja.Columns(3).ColumnWidth);
    }
}
