/*
 * Tests the object catalogue's SQL-text helpers: building a WHERE from key fields, splitting and
 * negating a filter, qualifying field names, and turning a row's fields into parameters. It also
 * tests an object environment's menu defaults and the copy of a key field. Every service comes
 * from the locator that the static constructor installs. Sharing the Servicios collection makes
 * xUnit run this class apart from the other classes that replace that same static locator.
 */
using System;
using System.Data;
using System.Linq;
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

/// <summary>
/// The object catalogue's SQL helpers and an object type's environment, as the registered services
/// give them.
/// </summary>
[Collection("Servicios")]
public class ObjetosTests {
    // The connection can't be built here (its field initialisers read the vault), so the key fields get none:
    // MontaWhere reads only their key, value and where flag.
    static ObjetosTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().AddSingleton<IConexion>(_ => null).BuildServiceProvider());

    /// <summary>
    /// Resolved on each access, so it always comes from whichever locator is current.
    /// </summary>
    static IObjetos Objetos => GalmeTix.Current.GetService<IObjetos>();

    /// <summary>
    /// A key field as the object loaders ask the locator for one.
    /// </summary>
    static ICampoClave Campo(string nombre, object valor, bool where) {
        var campo = GalmeTix.Current.CreateScope().ServiceProvider.GetService<ICampoClave>();
        campo.Key = nombre;
        campo.Value = new Valor(valor);
        campo.Where = where;
        return campo;
    }

    [Fact]
    public void MontaWhereJoinsTheKeyFieldsAndHandsTheirValuesOutInOrder() {
        var claves = new CampoClaveCollection();
        // Nombre has its where flag off, so it is left out. The two remaining fields are numbered
        // @0 and @1 in the order they were added.
        claves.Add(Campo("IdCliente", 7, true), "IdCliente");
        claves.Add(Campo("Nombre", "Ana", false), "Nombre");
        claves.Add(Campo("IdEmpresa", 1, true), "IdEmpresa");

        string where = Objetos.MontaWhere(claves, out Valor[] parametros);

        Assert.Equal("IdCliente = @0 AND IdEmpresa = @1", where);
        Assert.Equal(new object[] { 7, 1 }, parametros.Select(p => p.ToObject()));
    }

    [Fact]
    public void FiltroSqlSplitsAConditionIntoItsComparisons() {
        SqlStruct[] partes = null;

        // Each comparison becomes one part. An opening or closing parenthesis is kept in Abre or
        // Cierra, and the connector that follows in Siguiente. A BETWEEN keeps its inner AND
        // inside the value, so five parts come back.
        int n = Objetos.FiltroSql(ref partes, "(Nombre LIKE 'A%' OR Saldo >= 10) AND Alta BETWEEN '2020-01-01' AND '2020-12-31' AND Baja IS NOT NULL AND Zona NOT IN (1, 2)");

        Assert.Equal(5, n);
        Assert.Equal(("(", "Nombre", "LIKE", "'A%'", null, "OR"), Parte(partes[0]));
        Assert.Equal((null, "Saldo", ">=", "10", ")", "AND"), Parte(partes[1]));
        Assert.Equal((null, "Alta", "BETWEEN", "'2020-01-01' AND '2020-12-31'", null, "AND"), Parte(partes[2]));
        Assert.Equal((null, "Baja", "IS NOT", "NULL", null, "AND"), Parte(partes[3]));
        Assert.Equal((null, "Zona", "NOT IN", "(1, 2)", null, null), Parte(partes[4]));
    }

    /// <summary>
    /// Flattens a part in this order: opening, field, operator, value, closing, next connector.
    /// </summary>
    static (string, string, string, string, string, string) Parte(SqlStruct p) => (p.Abre, p.Campo, p.Condicion, p.Valor, p.Cierra, p.Siguiente);

    [Fact]
    public void FiltroInvertNegatesEachComparisonAndSwapsAndWithOr() {
        SqlStruct[] partes = null;
        Objetos.FiltroSql(ref partes, "(Baja IS NULL OR Nombre LIKE 'A%') AND Saldo BETWEEN 1 AND 2");

        // IS NULL becomes IS NOT NULL, and LIKE and BETWEEN gain NOT. The OR inside the
        // parentheses becomes AND, and the outer AND becomes OR.
        Assert.Equal("(Baja IS NOT NULL AND Nombre NOT LIKE 'A%') OR Saldo NOT BETWEEN 1 AND 2", Objetos.FiltroInvert(partes, null));
    }

    [Fact]
    public void AñadeTablaQualifiesOnlyTheFieldsThatAreNotQualified() {
        // The plain A gets the T prefix, while the already qualified U.B is left alone. Without a
        // table name the text comes back unchanged.
        Assert.Equal("T.A = 1 AND U.B > 2", Objetos.AñadeTabla("A = 1 AND U.B > 2", "T"));
        Assert.Equal("A = 1", Objetos.AñadeTabla("A = 1"));
    }

    [Fact]
    public void RellenaParametrosSqlTurnsTheRowsFieldsIntoParametersAfterTheNumberedOnes() {
        var t = new DataTable();
        t.Columns.Add("Id", typeof(int));
        var fila = t.Rows.Add(7);

        string sql = Objetos.RellenaParametrosSql("SELECT * FROM Pedidos WHERE IdCliente = @Id AND Fecha > @0 AND Nota = @Otro", fila, out Valor[] parametros);

        // @Id matches the row's Id column, so it is renumbered as @1, after the existing @0, and
        // carries 7. @Otro matches no column and stays as written.
        Assert.Equal("SELECT * FROM Pedidos WHERE IdCliente = @1 AND Fecha > @0 AND Nota = @Otro", sql);
        Assert.Equal(new object[] { 7 }, parametros.Select(p => p.ToObject()));
    }

    [Fact]
    public void AnEnvironmentOutOfTheActiveStateOnlyRefreshesAndRaisesTheChosenMenu() {
        var entorno = new ObEntorno(null, Objetos);
        EEvtMenuObj? elegido = null;
        entorno.MenuObjeto += (s, menu, param) => elegido = menu;

        // Here a single menu index gives only refresh, and the call without arguments gives all
        // menus. Disabling security grants even a delete permission.
        Assert.Equal(EMenu.eMenuRefrescar, entorno.ValoresMenu(0));
        Assert.Equal(EMenu.eMenusTodos, entorno.ValoresMenu());
        Assert.True(entorno.Permiso(null, EPerms.ePerm_Del, deshabilitarSeguridad: true));
        entorno.LanzaEvento(EEvtMenuObj.eMnuImprimir, new Valor());
        Assert.Equal(EEvtMenuObj.eMnuImprimir, elegido);
    }

    // A field filled through Datos with an integer default and no type to read it by is copied
    // as it stands, instead of having that default parsed again.
    [Fact]
    public void DuplicaCopiesAFieldWhoseIntegerDefaultHasNoType() {
        var campo = Campo("Estado", 3, true);
        campo.Datos("Estado", true, new Valor(3), new Valor("((0))"));

        var copia = campo.Duplica();

        Assert.NotSame(campo, copia);
        Assert.Equal("Estado", copia.Key);
        Assert.True(copia.Where);
        Assert.Equal(3, copia.Value.ToObject());
        Assert.Equal("((0))", copia.ConfigDefault.ToObject());
    }
}
