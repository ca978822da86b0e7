// The menu scene's parts (the slideshow, the music tracks, the menu buttons and their lists, the options, the unlock
// code, the links and credits, the lobby panel) and the game scene's music source.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void MenuParts(GameObject canvas, GameObject landing)
    {
        var music = MenuMusic;
        var lp = landing.GetComponent<LandingPageManagement>();
        lp.Musique = music;
        // the slideshow: the background and its pictures, each faded in over waitTime seconds
        lp.Fond = (Image)Add(Child(landing, "Fond"), typeof(Image));
        lp.ListeImages = new List<Sprite> { new Sprite { name = "Fond1" }, new Sprite { name = "Fond2" } };
        lp.waitTime = 2;
        // the lobby panel that btnMulti opens as it connects, holding what PhotonManager shows there
        lp.LobbyMulti = Child(landing, "LobbyMulti");
        foreach (var n in new[] { "btnEnterTheRoom", "btnNewRoom", "btnRefresh", "btnLeaveRoom", "changeName" })
        {
            var button = Child(lp.LobbyMulti, n, typeof(Image), typeof(Button));
            Child(button, "Text", typeof(TextMeshProUGUI));
            button.SetActive(n != "btnEnterTheRoom"); // PhotonManager shows it once a room is created or joined
        }
        Child(lp.LobbyMulti, "nameInputField", typeof(TMP_InputField));
        foreach (var n in new[] { "txtSatusConnexion", "PlayerNameTmp", "LabelTmp" }) Child(lp.LobbyMulti, n, typeof(TextMeshProUGUI));
        Child(lp.LobbyMulti, "MultiPanel");
        lp.LobbyMulti.SetActive(false);
        // the unlock code: hovering its icon opens its console
        var unlock = (UnlockContent)Add(Child(landing, "UnlockContent", typeof(Image)), typeof(UnlockContent));
        unlock.cheatConsole = Child(unlock.gameObject, "cheatConsole");
        unlock.codeInputField = (TMP_InputField)Add(Child(unlock.cheatConsole, "codeInputField"), typeof(TMP_InputField));
        unlock.GoCheat = (Button)Add(Child(unlock.cheatConsole, "GoCheat", typeof(Image)), typeof(Button));
        unlock.cheatConsole.SetActive(false);
        Add(Child(landing, "DiscordLink", typeof(Image), typeof(Button)), typeof(DiscordLink));
        ((InternetLink)Add(Child(landing, "InternetLink", typeof(Image), typeof(Button)), typeof(InternetLink))).targetUrl = "https://example.com";
        // the light menu button: its list (sound, quit, back, credits, the options panel)
        var light = (BoutonMenuLight)Add(Child(canvas, "BoutonMenuLight", typeof(Image), typeof(Button)), typeof(BoutonMenuLight));
        light.ImgBtn = light.GetComponent<Image>();
        light.Musique1 = music.gameObject;
        light.SoundOnOff = (light.SoundBtn = Entry(light.gameObject, "SoundBtn")).gameObject;
        light.Quit = (light.QuitBtn = Entry(light.gameObject, "QuitBtn")).gameObject;
        light.BackLandingPage = (light.BackLandingPageBtn = Entry(light.gameObject, "BackLandingPageBtn")).gameObject;
        light.Credit = (light.CreditsBtn = Entry(light.gameObject, "CreditsBtn")).gameObject;
        light.CompleteMenuBtn = Entry(light.gameObject, "CompleteMenuBtn");
        light.CreditPanel = Child(canvas, "CreditPanel");
        var credits = (UI_Internationalize)Add(Child(light.CreditPanel, "CreditsText", typeof(TextMeshProUGUI)), typeof(UI_Internationalize));
        credits.key = "credits";
        credits.TexteZone = credits.GetComponent<TextMeshProUGUI>();
        light.CreditPanel.SetActive(false);
        light.MenuPanel = Options(canvas);
    }

    /// <summary>The options panel (MenuManager): resolutions, languages, music; the save slots and the head-on tips, which act on a game, stay hidden.</summary>
    static GameObject Options(GameObject canvas)
    {
        var panel = Child(canvas, "MenuPanel", typeof(MenuManager));
        var menu = panel.GetComponent<MenuManager>();
        menu.Musique = MenuMusic;
        menu.SoundOnchecked = Child(panel, "SoundOnchecked"); // minor sounds are on until the toggle turns them off
        var unused = Child(panel, "InGameOnly");
        foreach (var n in new[] { "SaveBtn", "SaveBtnB", "SaveBtnC", "SaveBtnD", "SaveBtnE", "OpenFolder", "HeadOnTipsbtn" })
            Child(unused, n, typeof(Image), typeof(Button), typeof(UI_Infobulle));
        foreach (var n in new[] { "SavedTexte", "SavedTexteB", "SavedTexteC", "SavedTexteD", "SavedTexteE" }) Child(unused, n, typeof(TextMeshProUGUI));
        unused.SetActive(false);
        foreach (var (n, w, h) in new[] { ("Res1920x1080", 1920, 1080), ("Res1280x720", 1280, 720), ("ResDefault", 0, 0) })
        {
            var res = (SetResolution)Add(Child(panel, n, typeof(Image), typeof(Button)), typeof(SetResolution));
            res.resolWidth = w;
            res.resolHeight = h;
            res.setTodefault = w == 0;
            menu.Resolutions.Add(res);
        }
        var traits = Child(panel, "PanelTraitsChoice");
        traits.SetActive(false);
        foreach (var l in new[] { "EN", "DE", "ZH" })
        {
            var lang = (SetLanguage)Add(Child(panel, "Lang" + l, typeof(Image), typeof(Button)), typeof(SetLanguage));
            lang.Langue = l;
            lang.PanelTraitsChoice = traits;
        }
        panel.SetActive(false);
        return panel;
    }

    /// <summary>The menu button and its list (languages, sound, track, quit, back), switching its five tracks on and off.</summary>
    static void MenuButton(GameObject canvas, GameObject[] tracks)
    {
        var bm = (BoutonMenu)Add(Child(canvas, "BoutonMenu", typeof(Image), typeof(Button)), typeof(BoutonMenu));
        (bm.Musique1, bm.Musique2, bm.Musique3, bm.Musique4, bm.Musique5) = (tracks[0], tracks[1], tracks[2], tracks[3], tracks[4]);
        bm.SoundOnOff = (bm.SoundBtn = Entry(bm.gameObject, "SoundBtn")).gameObject;
        bm.ChangeTrackBtn = (bm.TrackBtn = Entry(bm.gameObject, "TrackBtn")).gameObject;
        bm.Quit = (bm.QuitBtn = Entry(bm.gameObject, "QuitBtn")).gameObject;
        bm.BackLandingPage = (bm.BackLandingPageBtn = Entry(bm.gameObject, "BackLandingPageBtn")).gameObject;
    }

    /// <summary>The menu's music: five tracks (`Musique1` ... `Musique5`), each playing its clip when shown (Play On Awake), the first
    /// one shown.</summary>
    static GameObject[] MenuTracks()
    {
        var music = Root("Music");
        return Enumerable.Range(1, 5).Select(i =>
        {
            var track = (AudioSource)Add(Child(music, "Musique" + i), typeof(AudioSource));
            track.clip = new AudioClip { name = "track" + i };
            track.gameObject.SetActive(i == 1);
            return track.gameObject;
        }).ToArray();
    }

    /// <summary>The menu's music source (LandingPageManagement's, the options' and the light menu's): the first track.</summary>
    static AudioSource MenuMusic => roots.First(r => r.name == "Music").transform.GetChild(0).GetComponent<AudioSource>();

    /// <summary>A list entry: a button hidden until its menu button opens the list.</summary>
    static Button Entry(GameObject menu, string name)
    {
        var go = Child(menu, name, typeof(Image), typeof(Button));
        go.SetActive(false);
        return go.GetComponent<Button>();
    }

    static partial void GameMusic(GameObject managersRoot)
    {
        var sound = Get<SoundManager>(managersRoot, "SoundManager");
        var menu = Get<MenuManager>(managersRoot, "MenuManager");
        menu.Musique = sound.source = sound.GetComponent<AudioSource>();
        menu.SoundOnchecked = Child(menu.gameObject, "SoundOnchecked");
    }
}
