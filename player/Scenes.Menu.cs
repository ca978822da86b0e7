// The menu scene's parts (the slideshow, the one music source, the menu buttons and their lists, the options, the unlock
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
        var music = MenuMusic; // SoundManager's source since MenuButton
        var lp = landing.GetComponent<LandingPageManagement>();
        lp.Musique = music;
        // the slideshow: the background and its pictures, each faded in over waitTime seconds
        lp.Fond = (Image)Add(Child(landing, "Fond"), typeof(Image));
        lp.ListeImages = new List<Sprite> { new Sprite { name = "Fond1" }, new Sprite { name = "Fond2" } };
        lp.waitTime = 2;
        // the lobby panel that btnMulti opens as it connects, holding what PhotonManager shows there
        lp.LobbyMulti = Child(landing, "LobbyMulti");
        foreach (var n in new[] { "btnEnterTheRoom", "btnNewRoom", "btnRefresh", "btnLeaveRoom", "changeName" })
            Child(Child(lp.LobbyMulti, n, typeof(Image), typeof(Button)), "Text", typeof(TextMeshProUGUI));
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

    /// <summary>The menu button and its list (languages, sound, track, quit, back), the tracks being the one music source.</summary>
    static void MenuButton(GameObject canvas)
    {
        var bm = (BoutonMenu)Add(Child(canvas, "BoutonMenu", typeof(Image), typeof(Button)), typeof(BoutonMenu));
        var music = MenuMusic;
        music.GetComponent<SoundManager>().source = music;
        bm.Musique1 = bm.Musique2 = bm.Musique3 = bm.Musique4 = bm.Musique5 = music.gameObject;
        bm.SoundOnOff = (bm.SoundBtn = Entry(bm.gameObject, "SoundBtn")).gameObject;
        bm.ChangeTrackBtn = (bm.TrackBtn = Entry(bm.gameObject, "TrackBtn")).gameObject;
        bm.Quit = (bm.QuitBtn = Entry(bm.gameObject, "QuitBtn")).gameObject;
        bm.BackLandingPage = (bm.BackLandingPageBtn = Entry(bm.gameObject, "BackLandingPageBtn")).gameObject;
    }

    /// <summary>The scene's one music source: the SoundManager object's.</summary>
    static AudioSource MenuMusic => roots.First(r => r.name == "SoundManager").GetComponent<AudioSource>();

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
