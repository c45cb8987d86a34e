/*
 * Checks the layout of the icon writer's output, and its false result for a null bitmap.
 */
using System.IO;
using LorlaRo;
using Xunit;

namespace Tests;

public class LorlaRoTests {
    [Fact]
    public void ConvertToIconWritesFourPngFramesAfterTheDirectory() {
        using var origen = new Bitmap(20, 10);
        origen.SetResolution(96, 96);
        using var ico = new MemoryStream();

        Assert.True(ImagingHelper.ConvertToIcon(origen, ico));
        var b = ico.ToArray();
        Assert.Equal(new byte[] { 0, 0, 1, 0, 4, 0 }, b.Take(6));
        Assert.Equal(0, b[6]);
        // The ICO header takes 6 bytes and each of the four directory entries 16, so the first
        // image starts at 6 + 4 × 16 = 70, the offset stored at byte 18.
        Assert.Equal(70, BitConverter.ToInt32(b, 18));
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, b.Skip(70).Take(4));
        Assert.False(ImagingHelper.ConvertToIcon((Bitmap)null, ico));
    }
}
