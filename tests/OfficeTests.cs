using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DraviVex;
using Renravia.Excel;
using Renravia.Word;
using Xunit;

namespace Tests;

/// <summary>
/// The late-bound office wrappers' own rules. Office isn't here, so each wrapper is handed a plain object
/// with the members its automation object has.
/// </summary>
public class OfficeTests {
    public class Aplicacion {
        public Libros Workbooks { get; set; }
        public Documentos Documents { get; set; }
    }
    public class Libros {
        public List<Libro> Abiertos { get; } = new List<Libro>();
        public Libro Add() { Abiertos.Add(new Libro()); return Abiertos.Last(); }
        public Libro this[int i] => Abiertos[i - 1];
    }
    public class Libro {
        public Hojas Worksheets { get; } = new Hojas();
        public object[] Guardado;
        public void SaveAs(string Filename, object FileFormat = null) => Guardado = new[] { Filename, FileFormat };
    }
    public class Hojas {
        public List<Hoja> Lista { get; } = new List<Hoja> { new Hoja("Hoja1"), new Hoja("Hoja2"), new Hoja("Hoja3") };
        public int Count => Lista.Count;
        public Hoja this[int i] => Lista[i - 1];
        public Hoja this[string nombre] => Lista.Single(h => h.Name == nombre);
    }
    public class Hoja {
        public Hoja(string nombre) => Name = nombre;
        public string Name { get; set; }
        public Rangos Range { get; } = new Rangos();
    }
    public class Rangos {
        public Dictionary<string, Rango> Pedidos { get; } = new Dictionary<string, Rango>();
        public Rango this[string celda] => Pedidos[celda] = new Rango();
        public Rango this[string desde, string hasta] => Pedidos[desde + ":" + hasta] = new Rango();
    }
    public class Rango {
        public Fuente Font { get; } = new Fuente();
        public double Width { get; set; }
    }
    public class Fuente {
        public bool Strikethrough { get; set; }
    }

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

        Assert.Equal(new[] { "A1", "A1:B2" }, pedidos.Keys);
        rango.FontStrikethru = true;
        Assert.True(pedidos["A1"].Font.Strikethrough);
        pedidos["A1"].Width = 12.6;
        Assert.Equal(13, rango.Width);
    }

    public class Documentos {
        public Documento Abierto { get; } = new Documento();
        public Documento Open(string nombre, bool confirmar, bool soloLectura) => Abierto;
    }
    public class Documento {
        public object AttachedTemplate => null;
        public Variables Variables { get; } = new Variables();
    }
    public class Variables {
        public List<Variable> Lista { get; } = new List<Variable> { new Variable("Cliente", "Ana"), new Variable("Fecha", null) };
        public int Count => Lista.Count;
        public Variable this[int i] => Lista[i - 1];
        public Variable this[string nombre] => Lista.Single(v => v.Name == nombre);
    }
    public class Variable {
        public Variable(string nombre, object valor) { Name = nombre; Value = valor; }
        public string Name { get; set; }
        public object Value { get; set; }
        public int FalloAlBorrar;
        public void Delete() { if (FalloAlBorrar != 0) throw new COMException("", FalloAlBorrar); }
    }

    [Fact]
    public void WordVariablesAreWalkedFromOneAndDeletingOneAlreadyGoneIsIgnoredButOtherFailuresAreNot() {
        var documentos = new Documentos();
        // WordApplication's constructor over an object it is given is internal: the program builds it from a document.
        var word = (IWordApplication)Activator.CreateInstance(typeof(IWordApplication).Assembly.GetType("DraviVex.Interop.WordApplication", true),
            BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new Aplicacion { Documents = documentos } }, null);
        var documento = word.Documents.Open("carta.docx");
        var variables = documento.Variables;

        Assert.Equal("", documento.AttachedTemplate);
        Assert.Equal(new[] { "Cliente", "Fecha" }, variables.Select(v => v.Name));
        Assert.Equal("Ana", (string)variables["Cliente"].Value);

        var lista = documentos.Abierto.Variables.Lista;
        lista[0].FalloAlBorrar = -2146822463;
        variables["Cliente"].Delete();
        lista[1].FalloAlBorrar = unchecked((int)0x80004005);
        Assert.Throws<COMException>(() => variables["Fecha"].Delete());
    }
}
