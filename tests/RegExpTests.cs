/*
 * Checks the VBScript-style RegExp through IRegExp: Execute counts the matches, and Replace
 * rewrites only the first match unless Global is set. IgnoreCase lets the lower-case pattern match
 * capitals.
 */
using DraviVex;
using DraviVex.VBScript;
using Xunit;

namespace Tests;

public class RegExpTests {
    [Fact]
    public void ExecuteCountsMatchesAndReplaceRewritesEveryOne() {
        IRegExp re = new RegExp { Pattern = "a+", Global = true };

        Assert.Equal(3, re.Execute("caab a baaa").Count);
        // Each run of a's becomes one dash: aa, a and aaa give c-b - b-.
        Assert.Equal("c-b - b-", re.Replace("caab a baaa", "-"));
    }

    [Fact]
    public void ReplaceKeepsToTheFirstMatchUnlessGlobalAndHonoursIgnoreCase() {
        IRegExp re = new RegExp { Pattern = "a+" };
        Assert.Equal("c-b a baaa", re.Replace("caab a baaa", "-"));

        re.IgnoreCase = true;
        re.Global = true;
        Assert.Equal(3, re.Execute("cAab A bAAa").Count);
        Assert.Equal("c-b - b-", re.Replace("cAab A bAAa", "-"));
    }
}
