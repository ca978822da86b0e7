using UnityEngine;
using Xunit;

// I18n reads Resources/I18n/en.txt (and its category files) beside the build.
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
}
