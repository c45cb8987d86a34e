/*
 * Parses SELECT texts with CadenaSqlSelect and checks the clause split, the field lists and the
 * exact round trip. It also checks appended WHERE and ORDER BY parts, union handling and the
 * renderings of the condition tree.
 */
using System.Linq;
using LorlaRo;
using Xunit;

namespace Tests;

/// <summary>
/// The SELECT text builder on texts written here: parsed by the program's parser, changed and written back.
/// </summary>
public class CadenaSqlSelectTests {
    [Fact]
    public void ParsingSplitsClausesAndFieldsAndWritesTheSameTextBack() {
        const string texto = "SELECT c.Id, c.Nombre AS Cliente, Importe * 2 FROM Clientes c WHERE c.Id > 10 AND c.Nombre LIKE 'A%' ORDER BY c.Nombre DESC";
        var sql = CadenaSqlSelect.ParseSql(texto);

        Assert.Equal("SELECT c.Id, c.Nombre AS Cliente, Importe * 2", sql.Select);
        Assert.Equal("FROM Clientes c", sql.From);
        Assert.Equal("WHERE c.Id > 10 AND c.Nombre LIKE 'A%'", sql.Where);
        Assert.Null(sql.GroupBy);
        Assert.Equal("ORDER BY c.Nombre DESC", sql.OrderBy);
        // The list without aliases keeps each expression. The alias-only list gives c.Id as Id and
        // c.Nombre AS Cliente as Cliente, and keeps Importe * 2, which has no alias, whole.
        Assert.Equal(new[] { "c.Id", "c.Nombre", "Importe * 2" }, sql.CamposSelectSinAlias);
        Assert.Equal(new[] { "Id", "Cliente", "Importe * 2" }, sql.CamposSelectSoloAlias);
        Assert.Equal(texto, sql.ToString());
    }

    [Fact]
    public void AddedConditionsAreAndedInBracketsAndAnOrderIsTakenOnlyIfTheWholeTextParses() {
        var sql = CadenaSqlSelect.ParseSql("SELECT Id FROM T");
        // The leading WHERE keyword is dropped, so both calls end up as bracketed conditions
        // joined by AND.
        sql.AddWhere("WHERE Activo = 1");
        sql.AddWhere("Id > 3");

        Assert.True(sql.AñadeOrderBy("Nombre DESC", out var error));
        Assert.Null(error);
        // A doubled direction is refused and error says why; the order added before it stays in
        // the text.
        Assert.False(sql.AñadeOrderBy("Nombre DESC DESC", out error));
        Assert.StartsWith("No se ha generado el Order By esperado", error);
        Assert.Equal("SELECT Id FROM T  Where (Activo = 1) AND (Id > 3) Order By Nombre DESC", sql.ToString());
    }

    [Fact]
    public void InAUnionTheAddedConditionGoesToTheFirstQueryAndTheOrderStaysLast() {
        var sql = CadenaSqlSelect.ParseSql("SELECT Id FROM A WHERE X = 1 UNION ALL SELECT Id FROM B ORDER BY Id");
        // The added condition joins the first query's WHERE, while the second query and the
        // trailing ORDER BY stay as written.
        sql.AddWhere("Y = 2");

        Assert.Equal(OperadorConsulta.UnionAll, sql.ConsultasConcatenadas.Single().Operador);
        Assert.Equal("SELECT Id FROM A  Where (X = 1) AND (Y = 2) UNION ALL SELECT Id FROM B ORDER BY Id", sql.ToString());
    }

    [Fact]
    public void TheConditionTreeIsWrittenWithATablePrefixOrWithReportParameters() {
        var sql = CadenaSqlSelect.ParseSql("SELECT * FROM Fac WHERE (Id = 5 OR Nombre LIKE Par.Patron) AND Precio > 1.5");

        // GetWhere puts T. before each field and writes the operators without spaces.
        // GetWhereCrystal uses no prefix and marks Par.Patron with @.
        Assert.Equal(" Where (((T.Id=5) OR (T.Nombre Like Par.Patron)) AND (T.Precio>1.5))", sql.GetWhere("T"));
        Assert.Equal("(((Id=5) OR (Nombre Like @Par.Patron)) AND (Precio>1.5))", sql.GetWhereCrystal());
        // SqlStructs lists the three leaves in text order.
        Assert.Equal(new[] { "Id Equals 5", "Nombre Like Par.Patron", "Precio GreaterThan 1.5" },
            sql.SqlStructs().Select(s => $"{s.Campo} {s.Condicion} {s.Valor}"));
    }
}
