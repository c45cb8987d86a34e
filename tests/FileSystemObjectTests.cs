/*
 * Drives FileSystemObject against a new folder under the temp path. The first test writes, appends
 * to and reads back a text file, checks name parts, then copies and moves files before deleting
 * the folder. The second test checks that CreateTextFile refuses a file that already exists.
 */
using System.IO;
using DraviVex;
using Xunit;

namespace Tests;

public class FileSystemObjectTests {
    [Fact]
    public void WritesReadsListsAndMovesFilesInAFolder() {
        var fso = new FileSystemObject();
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Assert.True(fso.CreateFolder(dir));
        string datos = Path.Combine(dir, "datos.txt"), copia = Path.Combine(dir, "copia");

        var w = fso.CreateTextFile(datos);
        w.WriteLine("uno");
        w.Write("dos");
        w.Close();
        var a = fso.OpenTextFile(datos, IOMode.ForAppending);
        a.Write("!");
        a.Close();
        var r = fso.OpenTextFile(datos, IOMode.ForReading);
        Assert.Equal(("uno", "dos!"), (r.ReadLine(), r.ReadLine()));
        Assert.True(r.AtEndOfStream);
        r.Close();
        // The file is rewritten as Encoding.Default bytes, so ReadLine must decode the same text,
        // ñ included, that those bytes came from.
        File.WriteAllBytes(datos, System.Text.Encoding.Default.GetBytes("1+1 año"));
        r = fso.OpenTextFile(datos, IOMode.ForReading);
        Assert.Equal("1+1 año", r.ReadLine());
        r.Close();

        Assert.Equal(("datos", "txt", ""), (fso.GetBaseName(datos), fso.GetExtensionName(datos), fso.GetExtensionName(copia)));
        fso.CopyFile(datos, copia);
        Assert.Equal(2, fso.GetFolder(dir).Files.Count);
        // Without the overwrite flag, moving onto an existing file throws; passing true on the
        // next line replaces datos, and the source is gone.
        Assert.Throws<IOException>(() => fso.MoveFile(copia, datos));
        fso.MoveFile(copia, datos, true);
        Assert.False(fso.FileExists(copia));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void CreateTextFileNeverOverwrites() {
        var fichero = Path.GetTempFileName();
        // GetTempFileName has already created the file, so CreateTextFile throws even though true
        // is passed for overwrite.
        Assert.Throws<IOException>(() => new FileSystemObject().CreateTextFile(fichero, true));
        File.Delete(fichero);
    }
}
