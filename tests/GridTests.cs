/*
 * Checks the accent-stripping function the grids filter with, and the report grid wrapper: how its
 * records become rows, how the focused row is read, and how a report column's alignment and sort
 * flag map onto the grid column under it. xUnit makes a new instance for each test and disposes it
 * afterwards, so each test's SinLocalizador lasts only for that test.
 */
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DraviVex;
using RalvoVex;
using Xunit;

namespace Tests;

public class GridTests : IDisposable {
    private readonly SinLocalizador sinLocalizador = new SinLocalizador();

    public void Dispose() => sinLocalizador.Dispose();

    // The grids and combos register the function by name; its Name is a hidden string, so only the
    // evaluation is reached here, as the filter engine calls it.
    private static object QuitaAcentos(params object[] operandos) =>
        ((ICustomFunctionOperator)new RemoveDiacriticsFunction()).Evaluate(operandos);

    [Fact]
    public void SearchTextLosesItsAccentsSoAccentedAndPlainSpellingsMatch() {
        // Ñ becomes N and Ü becomes U, and spaces and punctuation stay. The second check shows
        // that accented and plain capitals reduce to the same text.
        Assert.Equal("Cancion de Nandu, Uber alles", QuitaAcentos("Canción de Ñandú, Über alles"));
        Assert.Equal(QuitaAcentos("CAMIÓN"), QuitaAcentos("CAMION"));
    }

    [Fact]
    public void DiacriticsFunctionKeepsOtherCharactersAndRejectsNonText() {
        Assert.Equal("a ≤ b + 2", QuitaAcentos("a ≤ b + 2"));
        // A null operand gives an empty string, and the result type is string whatever the operand
        // type. A number is not converted: it throws.
        Assert.Equal(string.Empty, QuitaAcentos(new object[] { null }));
        Assert.Equal(typeof(string), ((ICustomFunctionOperator)new RemoveDiacriticsFunction()).ResultType(typeof(int)));
        Assert.Throws<System.InvalidCastException>(() => QuitaAcentos(12));
    }

    private static CntReport Informe() {
        var informe = new CntReport();
        // The first argument is the current column count, so Id lands at index 0 and Nombre at
        // index 1. Id is hidden and has width 0.
        informe.Columns.Add(informe.Columns.Count, "Id", 0, true).Visible = false;
        informe.Columns.Add(informe.Columns.Count, "Nombre", 100, true);
        foreach (var (id, nombre) in new[] { ("G1", "Ventas"), ("G2", "Compras") }) {
            ICntReportRecord registro = informe.Records.Add();
            registro.AddItem(id);
            registro.AddItem(nombre);
        }
        return informe;
    }

    [Fact]
    public void ReportShowsOneRowPerRecordAndReadsTheFocusedOne() {
        CntReport informe = Informe();
        informe.Populate();

        Assert.Equal(2, informe.Rows.Count);
        informe.FocusedRow = informe.Rows[1];
        Assert.Equal("G2", informe.FocusedRow.Record[0].Value.ToString());
        // GetValue takes the column index as a string, so "1" reads the Nombre of the focused
        // second record.
        Assert.Equal("Compras", informe.GetValue("1").ToString());
        Assert.Same(informe.Rows[0], informe.Rows.FindRow(informe.Records[0]));

        informe.FocusedRow = null;
        Assert.Null(informe.FocusedRow);
        // With no row focused, GetValue gives a blank value instead of throwing.
        Assert.True(informe.GetValue("1").IsBlank());
    }

    // The report's alignments map onto the grid column's and back; a column sorts as the report
    // allows until it says otherwise.
    [Fact]
    public void ReportColumnMapsItsAlignmentAndSortsAsTheReportAllowsUntilItSaysOtherwise() {
        CntReport informe = Informe();
        ICntReportColumn columna = informe.Columns[1];
        // The report column is itself a grid column, so this cast reaches the appearance that its
        // Alignment writes through.
        var grid = (DevExpress.XtraGrid.Columns.GridColumn)columna;

        Assert.Equal(XTPColumnAlignment.xtpAlignmentLeft, columna.Alignment);
        columna.Alignment = XTPColumnAlignment.xtpAlignmentRight;
        Assert.Equal(HorzAlignment.Far, grid.AppearanceCell.TextOptions.HAlignment);
        grid.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        Assert.Equal(XTPColumnAlignment.xtpAlignmentCenter, columna.Alignment);

        // When the report disallows sorting, the column reads as unsortable until its own flag is
        // set back to true.
        informe.AllowColumnSort = false;
        Assert.False(columna.Sortable);
        columna.Sortable = true;
        Assert.True(columna.Sortable);
    }
}
