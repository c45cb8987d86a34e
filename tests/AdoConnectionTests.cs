using DraviVex;
using Renravia.ADO;
using Xunit;

namespace Tests;

public class AdoConnectionTests {
    [Fact]
    public void AnErrorThatIsNotFromTheServerReachesTheCallerAndIsNotCollected() {
        // AdoConnection is internal: the program reaches it through its IADOConnection registration.
        var cn = (IADOConnection)Activator.CreateInstance(typeof(IADOConnection).Assembly.GetType("DataAccess.AdoConnection", true));
        Valor filas = 5;

        Assert.Throws<InvalidOperationException>(() => cn.Execute("select 1", ref filas));
        Assert.Empty(cn.Errors);
        Assert.Equal(5, (int)filas);
    }
}
