/*
 * Checks that the VBA-style helpers keep VB rules: conversions and rounding, ReDim with preserve,
 * 1-based string positions, date rollover, and VB6 collections that pair keys with items.
 */
using DraviVex;
using Xunit;

namespace Tests;
using Conversion = DraviVex.VBA.Conversion;
using Strings = DraviVex.VBA.Strings;

public class VBTests {
    [Fact]
    public void ConversionFunctionsKeepVbRules() {
        // Int rounds down, so -2.5 gives -3, not -2.
        Assert.Equal(-3, Conversion.Int((Valor)(-2.5m)));
        Assert.Equal(12m, Conversion.Val("12abc"));
        Assert.Equal("FF", Conversion.Hex(255));
        Assert.Equal(Color.Red.ToArgb(), Conversion.CColors(255).ToArgb());
        Assert.Equal(Color.Empty, Conversion.CColors(new Valor(DBNull.Value)));
        // Round goes to the even neighbour, so 2.5 gives 2.
        Assert.Equal(2m, DraviVex.VBA.Math.Round(2.5m));
        Assert.Equal(4, DraviVex.VBA.Information.VarType(new Valor(1.5f)));
        Assert.Equal(14, DraviVex.VBA.Information.VarType(new Valor(1.5)));
    }

    [Fact]
    public void ReDimAllocatesAnArrayNotYetDimensioned() {
        string[] nombres = null;
        // Upper bound 2 on a null array gives three elements; growing to 3 on a later line keeps
        // "uno" and adds one slot.
        DraviVex.VBA.Information.ReDim(ref nombres, true, 2);
        Assert.Equal(new string[3], nombres);

        nombres[0] = "uno";
        DraviVex.VBA.Information.ReDim(ref nombres, true, 3);
        Assert.Equal(new[] { "uno", null, null, null }, nombres);
    }

    [Fact]
    public void StringAndDateFunctionsCountFromOneAndRollOver() {
        Assert.Equal("bcd", Strings.Mid("abcdef", 2, 3));
        Assert.Equal("def", Strings.Mid("abcdef", 4));
        // Starting at position 4, the second "c" is found at 6; positions count from 1, and 0
        // means not found.
        Assert.Equal(6, Strings.InStr(4, "abcabc", "c"));
        Assert.Equal(0, Strings.InStr("abc", "C"));
        Assert.Equal(3, Strings.InStr("abc", "C", VbCompareMethod.vbTextCompare));
        Assert.Equal(4, Strings.InStrRev("abcabc", "a"));
        // With a limit of 2, the rest of the text stays unsplit in the last element.
        Assert.Equal(new[] { "a", "b,c" }, Strings.Split("a,b,c", ",", 2));
        Assert.Equal("xxx", Strings.String(3, "x"));
        Assert.Equal(new[] { 65, 66, 49 }, Strings.StrConv("ab1", VbStrConv.vbUpperCase));
        Assert.Throws<FormatException>(() => Strings.String(3, "xy"));
        // Month 13 rolls over into January of the next year.
        Assert.Equal(new DateTime(2021, 1, 31), DraviVex.VBA.DateTime.DateSerial(2020, 13, 31));
        // Months are counted as boundaries crossed, so 31 December to 1 February gives 2.
        Assert.Equal(2, DraviVex.VBA.DateTime.DateDiff("m", new DateTime(2020, 12, 31), new DateTime(2021, 2, 1)));
    }

    [Fact]
    public void Vb6CollectionsKeepKeysAndItemsPaired() {
        var c = new VB6Collection<string>();
        c.Add("uno", "A");
        c.Add("dos", "B");
        c.Add("cero", "Z", "A");
        c.Add("tres", "C", "a");
        Assert.Equal(new[] { "tres", "cero", "uno", "dos" }, c.Values);
        Assert.Equal(new[] { "C", "Z", "A", "B" }, c.Keys);
        // Key lookups ignore case: "b" finds the key "B".
        Assert.True(c.ContainsKey("b") && c.Contains("dos"));

        // Remove(2) drops the second item, "cero"; Remove(0) then leaves the three, and 4 is past
        // the end and throws.
        c.Remove(2);
        c.Remove(0);
        Assert.Equal(new[] { "tres", "uno", "dos" }, c);
        Assert.Throws<ArgumentOutOfRangeException>(() => c.Remove(4));

        // Items added without a key get a GUID string as key, and indexes count from 0.
        var b0 = new VB6Base0Collection<string> { "x", "y" };
        b0.Remove(0);
        Assert.Equal(new[] { "y" }, b0.Values);
        Assert.True(Guid.TryParse(b0.Keys[0], out _));
    }
}
