using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

[Collection("Servicios")]
public class PrinterTests {
    static PrinterTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().BuildServiceProvider());

    [Fact]
    public void EndDocWithNothingPrintedSendsNoDocument() {
        var impresora = GalmeTix.Current.GetService<IPrinter>();

        // A document sent with no lines fails either way: with no printer when it is started, with
        // one when its first page reads a line that is not there.
        Assert.Null(Record.Exception(() => impresora.EndDoc()));
    }
}
