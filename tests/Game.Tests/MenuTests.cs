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

    // the options' volume and music switch act on the title's music
    [Fact]
    public void VolumeAndMusicOffReachThePlayingSource()
    {
        PlayerTests.Play(Options + "click SoundVolumeDown\nclick MusicOnOffbtn\n");

        var source = GameObject.Find("LandingPage").GetComponent<LandingPageManagement>().Musique;
        Assert.Same(source, UnityEngine.Object.FindObjectOfType<MenuManager>().Musique);
        Assert.Equal(0.9f, source.volume, 3);
        Assert.False(source.isPlaying);
    }

    // the options' music off holds at the next start (PlayerPrefs kept in the player's folder), and on again plays
    [Fact]
    public void MusicOffHeldAtRestart()
    {
        PlayerTests.Play(Options + "click MusicOnOffbtn\n");
        string folder = Application.persistentDataPath;
        EngineLoop.Reset();
        Application.persistentDataPath = folder;
        var output = new StringWriter();
        PlayerConsole.Run(new StringReader("frames 5\nshow\n" + Options + "click MusicOnOffbtn\n"), output);

        Assert.Contains("[Musique1] music track1, volume 1, stopped", output.ToString());
        Assert.True(GameObject.Find("LandingPage").GetComponent<LandingPageManagement>().Musique.isPlaying);
    }

    // in the game scene too the options' music switch stops the playing music
    [Fact]
    public void GameMusicOffStopsThePlayingSource()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nframes 2\nkey M\nclick MusicOnOffbtn\n");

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
        string screen = PlayerTests.Play(Options + "click Res1280x720\nclick LangDE\nclick LangEN\n"); // English back: I18n's texts outlive a test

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

    // the game menu's OpenFolder and the bug button open the saves' folder (the file browser's stand-in prints it)
    [Fact]
    public void FolderOpens()
    {
        var console = Console.Out;
        var desktop = new StringWriter();
        Console.SetOut(desktop);
        try { PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey M\nclick OpenFolder\nclick BugBtn\n"); }
        finally { Console.SetOut(console); }

        Assert.Contains("Open folder: " + Application.persistentDataPath.Replace("/", "\\") + "\n", desktop.ToString());
        Assert.Contains("Open folder: " + Application.persistentDataPath + "\nOpen URL: https://example.com", desktop.ToString());
    }

    // the menu button opens its list; its track entry moves the music to the next track
    [Fact]
    public void MenuButtonListChangesTrack()
    {
        string screen = PlayerTests.Play("click BoutonMenu\nclick TrackBtn\nshow\n");

        Assert.Contains("+TrackBtn", screen);
        Assert.Equal(2, BoutonMenu.menu.Track);
        Assert.Contains("[Musique1] music track1, volume 1, stopped", screen);
        Assert.Contains("[Musique2] music track2, volume 1, playing", screen);
    }

    // a scenario's Launch stays locked until one of its sides is picked
    [Fact]
    public void LaunchLockedUntilASideIsPicked()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick Launch\nclick ZhouEnlai\n");

        Assert.Contains("nothing to click named Launch", screen);
        Assert.Contains("+Launch", screen.Substring(screen.IndexOf("> click ZhouEnlai")));
    }

    // choosing another scenario closes the character panel of the one chosen before (tagged ToTurnOff)
    [Fact]
    public void AnotherScenarioClosesTheFirstOnesCharacters()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ShanxiTraining\nclick ZhouEnlai\n");

        Assert.Contains("nothing to click named ZhouEnlai", screen);
    }

    // several objects of one name (the roster bar's entries): NAME#N clicks the Nth, in the order `show` lists them
    [Fact]
    public void NumberedNamePicksOneOfSeveral()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nclick CharacterPoolBtn\nkey C\n"
            + "type codeInputField yollo\nclick GoCheat\nclick PickCharacter1\nclick SelectBtn\nclick PrefabBtn\nclick PrefabBtn#1\n");

        Assert.Equal("YanXishan", GameSetUp.setup.PJ.nom);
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
