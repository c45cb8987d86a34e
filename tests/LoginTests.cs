using System;
using System.Linq;
using System.Reflection;
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

/// <summary>
/// The login's and the session watchdog's queries: the names their texts give the values, as the
/// connection registered for IConexion hands them to its query helpers.
/// </summary>
[Collection("Servicios")]
public class LoginQueriesTests {
    static readonly Type Conexion = new ServiceCollection().AddDraviVexServices().Single(d => d.ServiceType == typeof(IConexion)).ImplementationType;

    static string Numerados(string sql, string prefijo) =>
        (string)Conexion.GetMethod("ParametrosNumerados", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { sql, prefijo });

    // The duplicate-session check and the watchdog name their values __PARAM_n and @ID_USUARIO;
    // DameValorCampo binds @p0, @p1, ... and ExecuteSql @0, @1, ...
    [Fact]
    public void EachNameTheTextUsesBecomesTheParameterTheHelperBindsForItsValue() {
        Assert.Equal("select 1 from UsuarioCon where Instancia = @p1 and App = @p2",
            Numerados("select 1 from UsuarioCon where Instancia = __PARAM_1 and App = __PARAM_2", "@p"));
        Assert.Equal("select object_id(@p0)", Numerados("select object_id(__PARAM_0)", "@p"));
        Assert.Equal("SELECT COUNT(ID_USUARIO) FROM SESIONES_USUARIOS WHERE ID_USUARIO = @p0",
            Numerados("SELECT COUNT(ID_USUARIO) FROM SESIONES_USUARIOS WHERE ID_USUARIO = @ID_USUARIO", "@p"));
        Assert.Equal("DELETE SESIONES_USUARIOS WHERE ID_USUARIO = @0",
            Numerados("DELETE SESIONES_USUARIOS WHERE ID_USUARIO = @ID_USUARIO", "@"));
        Assert.Equal("UPDATE T SET A = @p0 WHERE B = @p1 OR C = @p0; SELECT @@ROWCOUNT",
            Numerados("UPDATE T SET A = @Valor WHERE B = @Id OR C = @valor; SELECT @@ROWCOUNT", "@p"));
    }
}
