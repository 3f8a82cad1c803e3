/*
 * xUnit facts on AvatarNameValidationUtil. CheckName accepts a name made of letters, digits, a
 * space and an underscore, but refuses one with a slash or a NUL character. Sanitize turns each
 * refused character into one underscore, giving a name CheckName accepts. MatchFileName's first
 * group is the name before ".vroid" with its inner dots kept, and a .vrm name does not match.
 */
using VRoidStudio;
using Xunit;

/// <summary>The name rules the VRM export and save dialogs rest on.</summary>
public class ExporterRulesTests
{
    [Fact]
    public void AvatarNameValidationAcceptsAPlainNameAndRejectsOneWithAnInvalidCharacter()
    {
        Assert.True(AvatarNameValidationUtil.CheckName("My Avatar_01"));
        Assert.False(AvatarNameValidationUtil.CheckName("my/avatar"));
        Assert.False(AvatarNameValidationUtil.CheckName("my\0avatar"));
    }

    [Fact]
    public void SanitizeReplacesEachInvalidCharacterAndKeepsTheLength()
    {
        var sanitized = AvatarNameValidationUtil.Sanitize("a/b\0c");
        Assert.Equal("a_b_c", sanitized);
        Assert.True(AvatarNameValidationUtil.CheckName(sanitized));
    }

    [Fact]
    public void MatchFileNameTakesTheBaseNameOfAModelFileOnly()
    {
        var match = AvatarNameValidationUtil.MatchFileName("girl.v2.vroid");
        Assert.True(match.Success);
        Assert.Equal("girl.v2", match.Groups[1].Value);
        Assert.False(AvatarNameValidationUtil.MatchFileName("girl.vrm").Success);
    }
}
