// The menu scene's jobs, played from the start: slideshow, music, options, unlock code, links, menu buttons, lobby.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    const string Options = "click BoutonMenuLight\nclick CompleteMenuBtn\n";

    // the title's background fades in its first picture, holds it, then switches to the next
    [Fact]
    public void SlideshowSwitchesImage()
    {
        PlayerTests.Play("frames 100\n");
        Assert.Equal(0.75f, GameObject.Find("Fond").GetComponent<Image>().color.a, 2);
        PlayerTests.Play("frames 510\n");
        Assert.Equal("Fond2", GameObject.Find("Fond").GetComponent<Image>().sprite.name);
    }

    // the options' volume and music switch act on the source that plays the music (SoundManager's, the title's too)
    [Fact]
    public void VolumeAndMusicOffReachThePlayingSource()
    {
        PlayerTests.Play(Options + "click SoundVolumeDown\nclick MusicOnOffbtn\n");

        var source = SoundManager.manager.source;
        Assert.Same(source, GameObject.Find("LandingPage").GetComponent<LandingPageManagement>().Musique);
        Assert.Equal(0.9f, source.volume, 3);
        Assert.False(source.isPlaying);
    }

    // in the game scene too the options' music switch stops the playing music
    [Fact]
    public void GameMusicOffStopsThePlayingSource()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nframes 2\nclick MusicOnOffbtn\n");

        Assert.False(SoundManager.manager.source.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayMusic", 1));
    }

    // the minor sounds' checkmark shows them on, so the first click turns them off
    [Fact]
    public void SoundToggleTurnsOffOnFirstClick()
    {
        PlayerTests.Play(Options + "click SoundOnOffbtn\n");

        Assert.False(SoundManager.manager.MinorSoundsOn);
    }

    // a resolution and a language chosen from the options: the screen's size, the menu button's label
    [Fact]
    public void ResolutionAndLanguageChosen()
    {
        string screen = PlayerTests.Play(Options + "click Res1280x720\nclick LangDE\n");

        Assert.Equal(1280, Screen.width);
        Assert.Contains("[TexteBtn1] Charakter erstellen", screen);
    }

    // hovering the unlock icon opens its console; a wrong and an empty code are refused and nothing is unlocked
    [Fact]
    public void WrongAndEmptyCodesRefused()
    {
        string screen = PlayerTests.Play("hover UnlockContent\ntype codeInputField catnip\nclick GoCheat\ntype codeInputField\nclick GoCheat\n");

        Assert.Contains("[codeInputField] WRONG CODE", screen.Substring(screen.IndexOf("> type codeInputField\n")));
        Assert.Equal("", PlayerPrefs.GetString("greengang", ""));
    }

    // the links print the address the browser gets; the light menu's credits open
    [Fact]
    public void LinksAndCredits()
    {
        var console = Console.Out;
        var browser = new StringWriter();
        Console.SetOut(browser);
        string screen;
        try { screen = PlayerTests.Play("click DiscordLink\nclick InternetLink\nclick BoutonMenuLight\nclick CreditsBtn\n"); }
        finally { Console.SetOut(console); }

        Assert.Contains("Open URL: https://discordapp.com/invite/EXAMPLE", browser.ToString());
        Assert.Contains("Open URL: https://example.com", browser.ToString());
        Assert.Contains("[CreditsText] ~credits", screen);
    }

    // the menu button opens its list; its track entry moves the music to the next track
    [Fact]
    public void MenuButtonListChangesTrack()
    {
        string screen = PlayerTests.Play("click BoutonMenu\nclick TrackBtn\n");

        Assert.Contains("+TrackBtn", screen);
        Assert.Equal(2, BoutonMenu.menu.Track);
        Assert.Equal("track3", SoundManager.manager.source.clip.name);
        Assert.True(SoundManager.manager.source.isPlaying);
    }

    // the lobby's buttons sit in the panel btnMulti opens as it connects
    [Fact]
    public void LobbyButtonsOnlyAfterConnecting()
    {
        string screen = PlayerTests.Play("click btnNewRoom\nclick btnMulti\n");

        Assert.Contains("nothing to click named btnNewRoom", screen);
        Assert.Contains("+btnEnterTheRoom", screen);
    }
}
