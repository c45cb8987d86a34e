using System.Drawing.Printing;
using DraviVex;
using Xunit;

namespace Tests;

public class PrinterTests {
    [Fact]
    public void EndDocSendsNothingUntilALineIsPrintedAndKeepsTheLinesWhileNoPrinterTakesThem() {
        // CPrinter is internal: the program reaches it through its IPrinter registration.
        var impresora = (IPrinter)Activator.CreateInstance(typeof(IPrinter).Assembly.GetType("DraviVex.PrinterAhora.CPrinter", true));
        impresora.EndDoc();
        // Past this point a real printer would get a page; where one is installed only the empty case is checked.
        if (PrinterSettings.InstalledPrinters.Count > 0) return;

        impresora.Print("Total: 10");
        Assert.Throws<InvalidPrinterException>(() => impresora.EndDoc());
        Assert.Throws<InvalidPrinterException>(() => impresora.EndDoc());
    }
}
