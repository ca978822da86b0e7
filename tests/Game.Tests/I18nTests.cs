using System.Linq;
using UnityEngine;
using Xunit;

// I18n reads Resources/I18n/<lang>.txt (and its category files) beside the build, English as the fallback.
public class I18nTests
{
    [Fact]
    public void KnownKeyGivesItsValueAndUnknownKeyTheMissingText()
    {
        EngineLoop.Reset();
        PlayerPrefs.SetString("langue", "EN");
        I18n.LoadLanguage();

        Assert.Equal("Turn 341", I18n.DisplayText("turn341"));
        Assert.StartsWith("Oups! Some text is missing here", I18n.DisplayText("noSuchKey"));
        Assert.Equal("", I18n.DisplayText("noSuchKey", false));
    }

    // a stored language with no file of its own reads English
    [Fact]
    public void LanguageWithoutItsFileFallsBackToEnglish()
    {
        EngineLoop.Reset();
        PlayerPrefs.SetString("langue", "FR");
        I18n.LoadLanguage();
        string turn = I18n.DisplayText("turn341");
        PlayerPrefs.SetString("langue", "EN"); // English back: I18n's texts outlive a test
        I18n.LoadLanguage();

        Assert.Equal("Turn 341", turn);
    }

    // German and Chinese hold every English key, so every label follows the language
    [Theory]
    [InlineData("DE", "Runde 341")]
    [InlineData("ZH", "第341回合")]
    public void LanguageHoldsEveryEnglishKey(string langue, string turn341)
    {
        EngineLoop.Reset();
        PlayerPrefs.SetString("langue", langue);
        I18n.LoadLanguage();
        string turn = I18n.DisplayText("turn341");
        var lacking = I18n.BackupFields.Keys.Except(I18n.Fields.Keys).ToList();
        PlayerPrefs.SetString("langue", "EN"); // English back: I18n's texts outlive a test
        I18n.LoadLanguage();

        Assert.Equal(turn341, turn);
        Assert.Empty(lacking);
    }
}
