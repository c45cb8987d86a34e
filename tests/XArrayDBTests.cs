/*
 * Exercises the IXArrayDB array the locator hands out, loaded over a DataTable. Dimension 1 is
 * rows and dimension 2 is columns, both counted from zero. Reads, writes, inserts, deletes and
 * type changes all act on the wrapped table itself, which the tests check directly. Sorting is the
 * exception: it works on a copy. The class shares the Servicios collection, so it does not run
 * alongside the other tests in it.
 */
using System.Data;
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

[Collection("Servicios")]
public class XArrayDBTests {
    /// <summary>
    /// The provider is set once, in the static constructor, so Sobre can resolve IXArrayDB in every
    /// test.
    /// </summary>
    static XArrayDBTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().BuildServiceProvider());

    // The array the grids and the tracer ask the locator for.
    private static IXArrayDB Sobre(DataTable tabla) {
        // LoadFromDataTable makes the array wrap this same table, so writes through the array land
        // in tabla.
        var arr = GalmeTix.Current.GetScopedService<IXArrayDB>();
        arr.LoadFromDataTable(tabla);
        return arr;
    }

    /// <summary>
    /// Three rows by two columns. The capital in Dos lets the Find tests tell case-blind matching
    /// from exact matching.
    /// </summary>
    private static DataTable Tabla() {
        var tabla = new DataTable();
        tabla.Columns.Add("Id", typeof(int));
        tabla.Columns.Add("Nombre", typeof(string));
        tabla.Rows.Add(1, "uno");
        tabla.Rows.Add(2, "Dos");
        tabla.Rows.Add(3, "tres");
        return tabla;
    }

    [Fact]
    public void ReadsAndWritesTheCellsOfTheTableItWraps() {
        var tabla = Tabla();
        var arr = Sobre(tabla);

        // Upper bounds are the count minus one: 3 rows give 2 and 2 columns give 1.
        Assert.Equal(3, arr.Count(1));
        Assert.Equal(2, arr.Count(2));
        Assert.Equal(0, arr.LowerBound(1));
        Assert.Equal(2, arr.UpperBound(1));
        Assert.Equal(1, arr.UpperBound(2));
        Assert.Equal("Dos", arr[1, 1].ToObject());
        // The index is [row, column], so this writes the Id of the third row.
        arr[2, 0] = 30;
        Assert.Equal(30, tabla.Rows[2][0]);
        // An empty Valor is stored as DBNull.
        arr[0, 1] = new Valor();
        Assert.Equal(DBNull.Value, tabla.Rows[0][1]);
        Assert.Same(tabla, arr.AsDataTable());
    }

    [Fact]
    public void ADimensionOtherThanRowsOrColumnsThrows() {
        var arr = Sobre(Tabla());

        // Only dimensions 1 and 2 exist, and each bound query throws on 0.
        Assert.Throws<ArgumentException>(() => arr.Count(0));
        Assert.Throws<ArgumentException>(() => arr.LowerBound(0));
        Assert.Throws<ArgumentException>(() => arr.UpperBound(0));
    }

    [Fact]
    public void InsertingPushesTheFollowingRowsAndColumnsAlong() {
        var tabla = Tabla();
        var arr = Sobre(tabla);

        // Two new columns go in at index 1 and the call returns 2, which pushes Nombre from index
        // 1 to 3.
        Assert.Equal(2, arr.InsertColumns(1, 2));
        Assert.Equal(new[] { "Id", "Nombre" }, new[] { tabla.Columns[0].ColumnName, tabla.Columns[3].ColumnName });
        // One blank row appears at index 1, with a DBNull Id, and the row with Id 2 moves to index
        // 2.
        arr.Insert(1, 1);
        Assert.Equal(4, arr.Count(1));
        Assert.Equal(DBNull.Value, tabla.Rows[1][0]);
        Assert.Equal(2, tabla.Rows[2][0]);
    }

    [Fact]
    public void DeletingRemovesRowsAndColumnsAtTheirTablePosition() {
        var tabla = Tabla();
        var arr = Sobre(tabla);

        // Rows 0 and 1 go and the call returns 2. Delete(2, 0) then drops column 0, so the one
        // cell left, tres, is now in column 0.
        Assert.Equal(2, arr.DeleteRows(0, 2));
        arr.Delete(2, 0);
        Assert.Equal(1, arr.Count(1));
        Assert.Equal(1, arr.Count(2));
        Assert.Equal("tres", tabla.Rows[0][0]);
    }

    [Fact]
    public void FindSearchesFromTheStartRowInEitherDirection() {
        var arr = Sobre(Tabla());

        // Find takes the start row, column and value, and returns the row index or -1. Ascending
        // from row 0, Id 3 is found at row 2; descending from row 2, Id 1 is found at row 0.
        Assert.Equal(2, arr.Find(0, 0, 3, XORDER.XORDER_ASCEND, XCOMP.XCOMP_DEFAULT, XTYPE.XTYPE_LONG));
        Assert.Equal(0, arr.Find(2, 0, 1, XORDER.XORDER_DESCEND, XCOMP.XCOMP_DEFAULT, XTYPE.XTYPE_LONG));
        // With the default order, starting at row 1 never reaches Id 1 in row 0.
        Assert.Equal(-1, arr.Find(1, 0, 1));
        // With XCOMP_LT no row matches, since no Id is less than 1.
        Assert.Equal(-1, arr.Find(0, 0, 1, XORDER.XORDER_ASCEND, XCOMP.XCOMP_LT));
    }

    [Fact]
    public void FindComparesTextWithoutCaseOnlyAsAString() {
        var arr = Sobre(Tabla());

        // Only with XTYPE_STRING does dos match Dos in row 1; with the default type the text must
        // match exactly.
        Assert.Equal(1, arr.Find(0, 1, "dos", XORDER.XORDER_ASCEND, XCOMP.XCOMP_DEFAULT, XTYPE.XTYPE_STRING));
        Assert.Equal(-1, arr.Find(0, 1, "dos"));
        Assert.Equal(1, arr.Find(0, 1, "Dos"));
    }

    [Fact]
    public void LoadRowsReadsTheFirstDimensionAsColumnsAndReplacesTheRows() {
        var arr = Sobre(Tabla());
        // Each cell holds its two indices as text. LoadRows reads the first index as the column,
        // so 3-by-2 data gives 2 rows and 3 columns, and arr[1, 2] is datos[2, 1], which is 21.
        var datos = new Valor[3, 2];
        for (int i = 0; i < 3; i++)
            for (int j = 0; j < 2; j++)
                datos[i, j] = $"{i}{j}";

        arr.LoadRows(datos);

        Assert.Equal(2, arr.Count(1));
        Assert.Equal(3, arr.Count(2));
        Assert.Equal("21", arr[1, 2].ToObject());
    }

    [Fact]
    public void ChangingTheTypeOfAFilledColumnConvertsItsValuesInPlace() {
        var tabla = new DataTable();
        tabla.Columns.Add("A");
        tabla.Columns.Add("B");
        tabla.Rows.Add("x", "7");
        tabla.Rows.Add("y", DBNull.Value);
        var arr = Sobre(tabla);

        // Column B becomes an int column with the same name and position: the text 7 is converted
        // to 7, and DBNull is kept.
        arr.SetDefaultColumnType(1, XTYPE.XTYPE_LONG);

        Assert.Equal(typeof(int), tabla.Columns[1].DataType);
        Assert.Equal("B", tabla.Columns[1].ColumnName);
        Assert.Equal(7, tabla.Rows[0][1]);
        Assert.Equal(DBNull.Value, tabla.Rows[1][1]);
        // The text x cannot convert to currency. After the FormatException, column A is still a
        // string column and the table still has two columns.
        Assert.Throws<FormatException>(() => arr.SetDefaultColumnType(0, XTYPE.XTYPE_CURRENCY));
        Assert.Equal(typeof(string), tabla.Columns[0].DataType);
        Assert.Equal(2, tabla.Columns.Count);
    }

    [Fact]
    public void ChangingTheTypeOfAnEmptyColumnOnlySetsItsType() {
        var tabla = new DataTable();
        tabla.Columns.Add("A");
        var arr = Sobre(tabla);

        // With no rows there is nothing to convert; XTYPE_INTEGER maps to short.
        arr.SetDefaultColumnType(0, XTYPE.XTYPE_INTEGER);

        Assert.Equal(typeof(short), tabla.Columns[0].DataType);
    }

    [Fact]
    public void SortDataTableReturnsASortedCopyAndKeepsTheOriginal() {
        var tabla = Tabla();
        tabla.DefaultView.Sort = "Id DESC";
        var arr = Sobre(tabla);

        // The result is a new array in Nombre order. The original rows and its DefaultView sort
        // (Id DESC) are left untouched.
        var ordenada = arr.SortDataTable("Nombre");

        Assert.Equal(new object[] { "Dos", "tres", "uno" }, ordenada.AsDataTable().Rows.Cast<DataRow>().Select(r => r[1]));
        Assert.Equal(new object[] { 1, 2, 3 }, tabla.Rows.Cast<DataRow>().Select(r => r[0]));
        Assert.Equal("Id DESC", tabla.DefaultView.Sort);
    }
}
