/*
 * Checks merging PDF files on disk, and the length-prefixed string framing over a stream.
 */
using System.IO;
using DraviVex;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace Tests;

public class PdfAndStreamTests {
    [Fact]
    public void AgregarPdfAppendsPagesAndCanDropTheBlankFirstOne() {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        string maestro = Path.Combine(dir, "m.pdf"), otro = Path.Combine(dir, "o.pdf");
        var pdf = new PDFSharp();
        pdf.NuevoPdf(maestro);
        pdf.NuevoPdf(otro);

        // Each new PDF has one page, so appending gives 1 + 1 = 2. With the flag set, the master's
        // first page is dropped and one page is appended again, which leaves 2.
        pdf.AgregarPdf(maestro, otro);
        Assert.Equal(2, PdfReader.Open(maestro, PdfDocumentOpenMode.Import).PageCount);
        pdf.AgregarPdf(maestro, otro, true);
        Assert.Equal(2, PdfReader.Open(maestro, PdfDocumentOpenMode.Import).PageCount);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void StreamStringFramesTextWithItsByteLength() {
        var canal = new MemoryStream();
        Assert.Equal(8, new StreamString(canal).WriteString("Hi"));
        // The 4-byte little-endian length 4 comes first, then the text as two 2-byte characters.
        Assert.Equal(new byte[] { 4, 0, 0, 0, 0x48, 0, 0x69, 0 }, canal.ToArray());

        canal.Position = 0;
        Assert.Equal("Hi", new StreamString(canal).ReadString());
        var corto = new MemoryStream(new byte[] { 4, 0 });
        // Only two bytes of the prefix exist, so the EndOfStreamException comes wrapped in a plain
        // Exception.
        Assert.IsType<EndOfStreamException>(Assert.Throws<Exception>(() => new StreamString(corto).ReadString()).InnerException);
    }
}
