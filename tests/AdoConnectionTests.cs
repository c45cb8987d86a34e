/*
 * Resolves the ADO connection from the registered services and checks that an
 * InvalidOperationException from Execute reaches the caller and leaves Errors empty.
 */
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using Renravia.ADO;
using TorvoDex;
using Xunit;

namespace Tests;

[Collection("Servicios")]
public class AdoConnectionTests {
    static AdoConnectionTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().BuildServiceProvider());

    [Fact]
    public void AnErrorThatIsNotFromTheServerReachesTheCallerAndIsNotCollected() {
        var cn = GalmeTix.Current.GetService<IADOConnection>();
        // The value 5 lets the test see that a failing Execute leaves the by-ref row count as it
        // was.
        Valor filas = 5;

        Assert.Throws<InvalidOperationException>(() => cn.Execute("select 1", ref filas));
        Assert.Empty(cn.Errors);
        Assert.Equal(5, (int)filas);
    }
}
