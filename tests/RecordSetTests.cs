/*
 * Tests the record set that the locator hands out, initialised over a DataTable or DataSet built
 * here. It covers walking and moving, reading and writing fields, bookmarks, adding, cancelling
 * and deleting rows, reading blocks of rows, moving to the next table, and cloning. Positions
 * count from one, and reads and writes act on the DataRow under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

/// <summary>
/// Record sets as the program gets them, from the registered services, walking a table built here.
/// </summary>
[Collection("Servicios")]
public class RecordSetTests {
    static RecordSetTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().BuildServiceProvider());

    /// <summary>
    /// Three rows; the third row's Nombre is DBNull. Nombre's MaxLength of 40 is what the field's
    /// Size reports.
    /// </summary>
    static DataTable Clientes() {
        var t = new DataTable();
        t.Columns.Add("Id", typeof(int));
        t.Columns.Add("Nombre", typeof(string)).MaxLength = 40;
        t.Columns.Add("Alta", typeof(DateTime));
        t.Columns.Add("Saldo", typeof(decimal));
        t.Columns.Add("Activo", typeof(bool));
        t.Rows.Add(1, "Ana", new DateTime(2020, 1, 2), 10.5m, true);
        t.Rows.Add(2, "Luis", new DateTime(2021, 3, 4), 0m, false);
        t.Rows.Add(3, DBNull.Value, new DateTime(2022, 5, 6), 7m, true);
        return t;
    }

    static IRecordSet Abre(DataTable t) {
        var rs = GalmeTix.Current.GetService<IRecordSet>();
        rs.Inicializa(t);
        return rs;
    }

    [Fact]
    public void WalkingReadsEveryRowFieldByFieldUntilEOF() {
        var rs = Abre(Clientes());
        var leidos = new List<object[]>();
        // Values are read before MoveNext, and the loop ends once EOF turns true past the third
        // row.
        while (!rs.EOF) {
            leidos.Add(rs.Campos.Select(c => c.Value.ToObject()).ToArray());
            rs.MoveNext();
        }

        Assert.Equal(3, leidos.Count);
        Assert.Equal(new object[] { 1, "Ana", new DateTime(2020, 1, 2), 10.5m, true }, leidos[0]);
        Assert.Equal(DBNull.Value, leidos[2][1]);
        Assert.Equal(3, rs.RecordCount());
    }

    [Fact]
    public void FieldsFollowTheColumnsWithTheirKindAndLengthAndAreFoundByNameInAnyCase() {
        var rs = Abre(Clientes());
        var campos = rs.Campos.ToList();

        Assert.Equal(new[] { "Id", "Nombre", "Alta", "Saldo", "Activo" }, campos.Select(c => c.Name));
        Assert.Equal(new List<EICampoTipo> { EICampoTipo.ETipoNumeroEntero, EICampoTipo.ETipoString, EICampoTipo.ETipoFechaHora, EICampoTipo.ETipoNumeroDecimal, EICampoTipo.ETipoBooleano }, campos.Select(c => c.Tipo).ToList());
        Assert.Equal(40, campos[1].Size);
        Assert.True(rs.Campos.ContainsKey("NOMBRE"));
        Assert.Equal("Saldo", rs.DameCampoLiteral("saldo").Name);
    }

    [Fact]
    public void WritingAFieldChangesOnlyTheCurrentRowAndAnEmptyValueStoresNull() {
        var t = Clientes();
        var rs = Abre(t);
        rs.MoveNext();
        var nombre = rs.DameCampoLiteral("Nombre");

        // The write goes straight into the DataRow under the cursor, and an empty Valor stores
        // DBNull.
        nombre.Value = new Valor("Luisa");
        Assert.Equal("Luisa", t.Rows[1]["Nombre"]);
        nombre.Value = new Valor();
        Assert.Equal(DBNull.Value, t.Rows[1]["Nombre"]);
        Assert.Equal("Ana", t.Rows[0]["Nombre"]);
    }

    [Fact]
    public void MoveCountsFromTheFirstTheLastOrTheCurrentRowAndStopsOnePastEitherEnd() {
        var rs = Abre(Clientes());

        // The second argument picks the start: 2 is the last row, 1 the first, 0 the current one.
        // Move(0, 2) gives 3, Move(1, 1) gives 1 + 1 = 2, and Move(1, 0) from 2 gives 3. Five on
        // from 3 stops at EOF with no current row, and −10 stops at BOF, from where MoveNext
        // reaches the first row.
        rs.Move(0, 2);
        Assert.Equal(3, rs.AbsolutePosition);
        rs.Move(1, 1);
        Assert.Equal(2, rs.AbsolutePosition);
        rs.Move(1, 0);
        Assert.Equal(3, rs.AbsolutePosition);
        rs.Move(5, 0);
        Assert.True(rs.EOF);
        Assert.Null(rs.CurrentRow);
        rs.Move(-10, 0);
        Assert.True(rs.BOF);
        rs.MoveNext();
        Assert.Equal(1, rs.CurrentRow["Id"]);
    }

    [Fact]
    public void ABookmarkReadEarlierReturnsToItsRow() {
        var rs = Abre(Clientes());
        rs.MoveNext();
        Valor marca = rs.Bookmark;
        rs.MoveLast();

        rs.Bookmark = marca;

        Assert.Equal(2, rs.CurrentRow["Id"]);
    }

    [Fact]
    public void AnEmptyTableIsAtBothBOFAndEOFAndItsFieldsCannotBeRead() {
        var t = Clientes();
        t.Rows.Clear();
        var rs = Abre(t);

        Assert.True(rs.BOF);
        Assert.True(rs.EOF);
        // With no current row, reading a field's value throws.
        Assert.Throws<InvalidOperationException>(() => rs.Campos.First().Value);
    }

    [Fact]
    public void AddNewAppendsTheRowWithItsValuesAndCanAddTheFieldsItNames() {
        var t = Clientes();
        var rs = Abre(t);

        // A value may be raw or already a Valor. The new row becomes current, at position 4.
        rs.AddNew(new[] { "Id", "Nombre" }, new object[] { 4, new Valor("Eva") });
        Assert.Equal(4, rs.AbsolutePosition);
        Assert.Equal("Eva", t.Rows[3]["Nombre"]);

        // The leading true adds the missing Zona column, typed from its value.
        rs.AddNew(true, new[] { "Id", "Zona" }, new object[] { 5, "Norte" });
        Assert.Equal(typeof(string), t.Columns["Zona"].DataType);
        Assert.Equal("Norte", rs.CurrentRow["Zona"]);
        Assert.Contains(rs.Campos, c => c.Name == "Zona");
    }

    [Fact]
    public void ARowAddedEmptyIsKeptByUpdateOrDroppedByCancelUpdate() {
        var t = Clientes();
        var rs = Abre(t);
        rs.MoveNext();

        rs.AddNew();
        Assert.Equal(4, rs.RecordCount());
        // Cancelling removes the added row and puts the cursor back on the row it was on before
        // AddNew.
        rs.CancelUpdate();
        Assert.Equal(3, t.Rows.Count);
        Assert.Equal(2, rs.AbsolutePosition);

        rs.AddNew();
        rs.DameCampoLiteral("Id").Value = new Valor(7);
        rs.Update();
        Assert.Equal(7, t.Rows[3]["Id"]);
        Assert.Equal(DataRowState.Added, t.Rows[3].RowState);
    }

    [Fact]
    public void ADeletedRowLeavesTheWalkAndMoveNextLandsOnTheOneAfter() {
        var t = Clientes();
        // Accepted first so that Delete marks the row Deleted; DataRow.Delete would remove a row
        // that is still Added outright.
        t.AcceptChanges();
        var rs = Abre(t);
        rs.MoveNext();

        rs.Delete();
        rs.MoveNext();

        Assert.Equal(3, rs.CurrentRow["Id"]);
        Assert.Equal(2, rs.RecordCount());
        Assert.Equal(DataRowState.Deleted, t.Rows[1].RowState);
    }

    [Fact]
    public void GetRowsReadsFieldsByRowFromTheCursorOrABookmarkAndLeavesTheCursorAfter() {
        var rs = Abre(Clientes());
        rs.MoveNext();

        // From the second row, five rows are asked for but only two remain. The array is indexed
        // field by row, so [0,0] is Luis and [1,1] is Id 3. The cursor ends past the last row.
        var filas = rs.GetRows(5, null, new[] { "Nombre", "Id" });
        Assert.Equal(2, filas.GetLength(1));
        Assert.Equal("Luis", filas[0, 0].ToObject());
        Assert.Equal(3, filas[1, 1].ToObject());
        Assert.True(rs.EOF);

        // Bookmark 0 starts at the first row. With no field list, all five fields come back, and
        // the cursor ends on the row after the one read.
        var una = rs.GetRows(1, new Valor(0));
        Assert.Equal(5, una.GetLength(0));
        Assert.Equal(1, una.GetLength(1));
        Assert.Equal(1, una[0, 0].ToObject());
        Assert.Equal(2, rs.AbsolutePosition);
    }

    [Fact]
    public void NextRecordSetMovesToTheNextTableAndPastTheLastLeavesItEmpty() {
        var ds = new DataSet();
        ds.Tables.Add(Clientes());
        var otra = new DataTable();
        otra.Columns.Add("X", typeof(int));
        otra.Rows.Add(5);
        ds.Tables.Add(otra);
        var rs = GalmeTix.Current.GetService<IRecordSet>();
        rs.Inicializa(ds);
        rs.MoveLast();

        rs.NextRecordSet();
        Assert.Same(otra, rs.Table);
        Assert.Equal(1, rs.AbsolutePosition);
        Assert.Equal(5, rs.Campos.Single().Value.ToObject());

        // Past the last table, the set is empty and sits at both BOF and EOF.
        rs.NextRecordSet();
        Assert.True(rs.BOF && rs.EOF);
    }

    [Fact]
    public void ACloneSharesTheRowsWithACursorOfItsOwn() {
        var rs = Abre(Clientes());
        rs.MoveLast();

        // The clone shares the table but starts on the first row, while the original stays on the
        // last.
        var copia = rs.Clone();

        Assert.Same(rs.Table, copia.Table);
        Assert.Equal(1, copia.AbsolutePosition);
        Assert.Equal(3, rs.AbsolutePosition);
    }
}
