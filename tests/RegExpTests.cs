using DraviVex;
using DraviVex.VBScript;
using Xunit;

namespace Tests;

public class RegExpTests {
    [Fact]
    public void ExecuteCountsMatchesAndReplaceRewritesEveryOne() {
        IRegExp re = new RegExp { Pattern = "a+" };

        Assert.Equal(3, re.Execute("caab a baaa").Count);
        Assert.Equal("c-b - b-", re.Replace("caab a baaa", "-"));
    }
}
