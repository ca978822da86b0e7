// The game's three scenes, built from the game's own classes as Unity's player loads them (shared/DESIGN.md,
// "The start"): menu, mainroom and SampleScene, the game scene, which holds a small world for the scenario
// ShanxiTraining (the province of Shanxi and its neighbour Zhili). Objects are made inactive, filled by the
// Inspector, then activated: Awake/OnEnable run then, Start on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    static List<GameObject> roots = new List<GameObject>();

    /// <summary>SceneManager.LoadScene builds the scenes with these builders.</summary>
    public static void Install() => SceneManager.SceneBuilder = Build;

    public static void Build(string name)
    {
        roots = new List<GameObject>();
        if (name == "menu") Menu();
        else if (name == "mainroom") MainRoom();
        else if (name == "SampleScene") Game();
        else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        Inspector.FillScene(roots);
        foreach (var r in roots) r.SetActive(true);
    }

    static GameObject Root(string name, params Type[] comps)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        foreach (var t in comps) Add(go, t);
        return go;
    }

    static GameObject Child(GameObject parent, string name, params Type[] comps)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        foreach (var t in comps) Add(go, t);
        return go;
    }

    /// <summary>Adds the component, and a PhotonView when it receives RPCs.</summary>
    static Component Add(GameObject go, Type t)
    {
        var c = go.AddComponent(t);
        if (go.GetComponent<PhotonView>() == null && Inspector.ReceivesRpcs(t)) go.AddComponent<PhotonView>();
        return c;
    }

    static T Get<T>(GameObject go, string name = null) where T : Component
        => (name == null ? go : go.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject).GetComponent<T>();

    // ---------------------------------------------------------------- menu and mainroom
    static void Menu()
    {
        // the menu's SoundManager holds no music source, so its playlist (SoundManager.Update) plays in the game only: made
        // outside the scene's roots, which the inspector fills; the menu's music is its own tracks (MenuTracks)
        new GameObject("SoundManager", typeof(SoundManager)).GetComponent<SoundManager>().ListeBo = new List<AudioClip>();
        var tracks = MenuTracks(); // before the canvas: the first track plays on awake, then LandingPageManagement's Awake applies the stored switch
        var canvas = Root("Canvas");
        var landing = Child(canvas, "LandingPage", typeof(LandingPageManagement));
        MenuButton(canvas, tracks);
        Root("PhotonManager", typeof(PhotonManager));
        var panel = Child(canvas, "ScenarioPanel");
        var launch = ScenarioButtons(panel);
        foreach (var b in panel.GetComponentsInChildren<Button>(true).Where(b => b.tag == "LaunchBtn")) b.interactable = false; // locked until a side is picked
        panel.SetActive(false);
        MenuParts(canvas, landing);
        var lp = landing.GetComponent<LandingPageManagement>();
        lp.LaunchGame = launch;
        // the load buttons start the game scene on a save (GameSetUp reads the scenario name)
        var slots = new[] { ("btnLoadSave", "LoadDefaultSavedGame", "LoadTexteA"), ("btnLoadSaveB", "LoadSavedGameB", "LoadTexteB"), ("btnLoadSaveC", "LoadSavedGameC", "LoadTexteC"),
            ("btnLoadSaveD", "LoadSavedGameD", "LoadTexteD"), ("btnLoadSaveE", "LoadSavedGameE", "LoadTexteE"), ("btnLoadAutoSave", "LoadAutoSavedGame", null) };
        foreach (var (button, scenario, label) in slots)
        {
            var load = (LaunchScenario)Add(Child(landing, button, typeof(Image), typeof(Button)), typeof(LaunchScenario));
            load.scenename = "SampleScene";
            load.scenarioName = scenario;
            if (label != null) Set(lp, label, Child(load.gameObject, label, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>()); // the slot's label, on it
            load.gameObject.SetActive(false); // btnToggleSave shows them
        }
    }

    static void MainRoom()
    {
        var sound = Root("SoundManager", typeof(AudioSource), typeof(SoundManager));
        var source = sound.GetComponent<SoundManager>().source = sound.GetComponent<AudioSource>();
        source.playOnAwake = false; // the playlist plays it: the menu button's tracks (this object) switched off and on move it to the next track
        var canvas = Root("Canvas", typeof(ScenarioRoomPhotonManager), typeof(MainRoomChat), typeof(WhoIsConnected), typeof(LeaveMulti));
        MenuButton(canvas, Enumerable.Repeat(sound, 5).ToArray());
        ScenarioButtons(Child(canvas, "ScenarioPanel"));
    }

    /// <summary>The scenario buttons, each with its panel holding the character buttons and the launch button; returns ShanxiTraining's.</summary>
    static Button ScenarioButtons(GameObject panel)
    {
        var launch = Scenario(panel, "ShanxiTraining", ("YanXishan1920", "YanXishan1920"));
        ShanghaiScenario(panel);
        TutorialScenario(panel);
        return launch;
    }

    /// <summary>A scenario's button and its panel: a button for each side (named `button`, setting up the character key `key`), then Launch,
    /// which the panel's LaunchScenario shows (online to the master only) and starts.</summary>
    static Button Scenario(GameObject panel, string name, params (string button, string key)[] sides)
    {
        var scenario = Child(panel, name, typeof(Image), typeof(Button), typeof(ScenarioSelection));
        scenario.tag = "selectscenaricon";
        var characters = Child(panel, "Panel" + name);
        characters.tag = "ToTurnOff"; // choosing another scenario closes it (ScenarioSelection.cs:73-77)
        scenario.GetComponent<ScenarioSelection>().PanelScenario = characters;
        var picks = sides.Select(side =>
        {
            var pick = Child(characters, side.button, typeof(Image), typeof(Button), typeof(SelectCharacter));
            pick.tag = "selectcharactericon";
            pick.GetComponent<SelectCharacter>().nomPerso = side.key;
            return pick.GetComponent<SelectCharacter>();
        }).ToList();
        var launch = Child(characters, "Launch", typeof(Image), typeof(Button));
        launch.tag = "LaunchBtn";
        foreach (var select in picks) select.Launch = launch.GetComponent<Button>();
        var ls = (LaunchScenario)Add(characters, typeof(LaunchScenario)); // on the panel: its Update runs on while it hides Launch
        ls.LauchGameBtn = launch.GetComponent<Button>();
        ls.scenename = "SampleScene";
        ls.scenarioName = name;
        characters.SetActive(false);
        return launch.GetComponent<Button>();
    }

    // ---------------------------------------------------------------- the game scene
    // The managers and panels of the game scene; those listed in `closed` sit on panels that open on demand.
    static readonly Type[] managers =
    {
        typeof(SoundManager), typeof(UIManager), typeof(ListManager), typeof(NavigationManager), typeof(DialoguesManager),
        typeof(DialoguesActions), typeof(DialoguesIntro), typeof(ActionsManager), typeof(AIManager), typeof(NextTurnResolve),
        typeof(SaveManager), typeof(VictoryManager), typeof(CharacterManager), typeof(CharacterPoolManager), typeof(ChatManager),
        typeof(DiplomacyManager), typeof(OperationManager), typeof(SpawnUnitsManager), typeof(UprisingManager), typeof(TutoManager),
        typeof(TutorialManager), typeof(ChineseTranslation), typeof(SetUpAssociations), typeof(SwitchPJ_Hub), typeof(MenuManager),
        typeof(BugManager), typeof(ReportsPanelManager), typeof(TraitsPanelManager), typeof(DisplayPNJPanel), typeof(characterPanel),
        typeof(ArmyPanel), typeof(ArmyDetailPanel), typeof(AutresPersosPanel), typeof(HQpanel), typeof(PanelListesOrgas),
        typeof(PositionInfobulle), typeof(OperationPanelManager), typeof(PanelAssociationManager), typeof(TypingMachine),
        typeof(TopBarInfoDisplay), typeof(DistrictHQManager), typeof(BattleRepportPanelManager), typeof(PolicyWiki),
    };

    static void Game()
    {
        var managersRoot = Root("Managers");
        foreach (var t in managers)
        {
            var go = Child(managersRoot, t == typeof(TypingMachine) ? "ContextMachine" : t.Name, t);
            if (t == typeof(SoundManager)) go.AddComponent<AudioSource>();
        }
        Child(managersRoot, "PanelDistrict", typeof(ProvinceDistrictManager)).SetActive(false);
        // panels that open on demand: the resource exchange (the top bar's PanelExchange) and the cheat console (key C)
        Child(managersRoot, "PanelExchange", typeof(ExchangePanel)).SetActive(false);
        var cheat = (CheatCodes)Add(Child(managersRoot, "CheatConsole"), typeof(CheatCodes));
        Child(cheat.gameObject, "codeInputField", typeof(TMP_InputField));
        Child(cheat.gameObject, "GoCheat", typeof(Image), typeof(Button));
        cheat.cheatConsole = cheat.gameObject;
        cheat.gameObject.SetActive(false);
        Panel(managersRoot, "PanelProvince"); // the district panel's province page (by name)
        var provincePanel = Panel(managersRoot, "ProvincePanelManager"); // the province panel: nothing opens it, its buttons with it
        Add(provincePanel, typeof(ProvincePanelManager));
        var camera = Root("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        var setup = Root("GameSetUp", typeof(GameSetUp)).GetComponent<GameSetUp>(); // after the managers: its Start runs the scenario, which the world's Starts read
        Root("DiplomacyTopMenu", typeof(DiplomacyTopMenu)); // after GameSetUp too: its Start reads the player's faction
        var world = Root("World");
        World(world);
        // the containers the inspector pointed these at
        Transform Container(string n) => world.transform.Find(n);
        setup.ListePnj = Get<NextTurnResolve>(managersRoot, "NextTurnResolve").PJList = Container("listePersostranform");
        var spawner = Get<SpawnUnitsManager>(managersRoot, "SpawnUnitsManager");
        spawner.ArmiesTransform = Get<ActionsManager>(managersRoot, "ActionsManager").ArmyLists = Container("listeArmeestranform");
        spawner.ListeFactions = Container("listeFactionstranform");
        provincePanel.GetComponent<ProvincePanelManager>().ListeTroupes = Get<OperationPanelManager>(managersRoot, "OperationPanelManager").ListeTroupes = Container("listeArmeestranform");
        // the rebels' and the brigands' leaders command the bands that risings and banditry raise
        var assoc = Get<SetUpAssociations>(managersRoot, "SetUpAssociations");
        assoc.Rebels = Get<FactionManager>(world, "factionPeasantRebels");
        spawner.Rebelleader = assoc.RebelLeader = Get<PnjManager>(world, "RebelLeader");
        spawner.Banditleader = assoc.BanditLeader = Get<PnjManager>(world, "BanditLeader");
        // one end-of-turn button (NextTurnResolve's btnNextTurn by name); the final screen holds VictoryManager's texts and ContinueBtn
        var nav = Get<NavigationManager>(managersRoot, "NavigationManager");
        nav.ChinaSize = nav.CantonSize = nav.ShanghaiSize = Vector3.one; // the maps' scale when shown (0 hides a map)
        nav.BtnNextTurn = Child(nav.gameObject, "btnNextTurn", typeof(Image), typeof(Button));
        var victory = Get<VictoryManager>(managersRoot, "VictoryManager");
        var ecranFinal = Child(victory.gameObject, "EcranFinal");
        foreach (var n in new[] { "zoneTexteEcranFinal", "zoneTitreEcranFinal" }) Child(ecranFinal, n, typeof(TextMeshProUGUI));
        victory.continueBtn = Child(ecranFinal, "ContinueBtn", typeof(Image), typeof(Button)).GetComponent<Button>();
        ecranFinal.SetActive(false);
        var chat = Get<ChatManager>(managersRoot, "ChatManager"); // the channels GameSetUp opens by name in the Shanghai scenarios
        var btnChat = (BtnChat)Add(Child(chat.gameObject, "BtnChat", typeof(Image), typeof(Button)), typeof(BtnChat));
        btnChat.Panel = Child(chat.gameObject, "ChatPanel"); // NavigationManager's ChatPanel too (by name); BtnChat opens it
        chat.ListeCanaux = new[] { "ChatGeneral", "ChatGMDCCP", "ChatGMDGreenGang", "ChatGMDWarlord", "ChatCCPGreenGang", "ChatCCPWarlord", "ChatGrrenGangWarlord" }
            .Select(n => (ChatCanalBtn)Add(Child(btnChat.Panel, n, typeof(Image), typeof(Button)), typeof(ChatCanalBtn))).ToList();
        Own(chat, btnChat.Panel, "", "ConversationText", "MessageInputField", "CloseBtn"); // the panel holds the channels, the conversation, the input and its close button
        btnChat.Panel.SetActive(false);
        nav.CharacterListPanel = Get<AutresPersosPanel>(managersRoot, "AutresPersosPanel").gameObject;
        // the province HQ's character cards: twenty a side (the player's, allies', enemies'), shown as it fills them
        var hq = Get<DistrictHQManager>(managersRoot, "DistrictHQManager");
        List<CharacterInProvince> Cards(string side) => Enumerable.Range(1, 20).Select(i =>
        {
            var card = Child(hq.gameObject, side + i, typeof(Image), typeof(Button));
            card.SetActive(false);
            return (CharacterInProvince)Add(card, typeof(CharacterInProvince));
        }).ToList();
        hq.ListCharJoueurBtns = Cards("CharJoueur");
        hq.ListCharAlliesBtns = Cards("CharAllies");
        hq.ListCharEnnemisBtns = Cards("CharEnnemis");
        // the character pool's fifteen buttons, one per available character
        var pool = Get<CharacterPoolManager>(managersRoot, "CharacterPoolManager");
        pool.ParentPJs = Container("listePersostranform").gameObject; // the characters it creates join the world's
        // the character CreateOfficer copies (a held prefab): an available character out of play, as a pool character is, until
        // SelectBtn brings him in (CharacterPoolManager.cs:999-1000)
        var held = Child(pool.gameObject, "PoolPrefabs");
        pool.PrefabPJ = Child(held, "PrefabPJ", typeof(PnjManager));
        pool.PrefabPJ.GetComponent<PnjManager>().HorsJeu = true;
        held.SetActive(false);
        pool.ListBtnsPJ = Enumerable.Range(1, 15).Select(i => Child(pool.gameObject, "PickCharacter" + i, typeof(Image), typeof(Button), typeof(PickAvailableCharacter))).ToList();
        GameMusic(managersRoot);
        GamePanels(managersRoot, world);
        ActionPanels(managersRoot, world);
        CharacterPanels(managersRoot, world);
        ShanghaiScene(managersRoot, world);
        TutorialScene(managersRoot, world);
        GovernmentScene(managersRoot, world);
        GameWiring(managersRoot, world);
        ClosedLists(managersRoot, world);
        ClosedPanels(managersRoot, world);
        GameJoins(managersRoot, world);
        Associations(managersRoot, world);
        Tooltips(managersRoot);
        FactionFields(world);
    }

    // The scene scripts' faction fields named otherwise than the world's factions (the others resolve by name): the faction the
    // code means by each (UprisingManager.BandeVerte the Green Gang, compared with the player's at UprisingManager.cs:817; the AI
    // scripts' Bandits and Rebels the brigands and the peasant rebels, whose units they look for; ActionsManager.USSR the Soviet Union).
    static readonly Dictionary<string, string> factionFields = new (string nom, string fields)[]
    {
        ("factionCommuniste", "Communists Communist CCP"), ("factionRevolutionnaires", "GMD"), ("factionBandeVerte", "BandeVerte GreenGang"),
        ("FactionSunChuanfang", "SunChanfang WarlordSunChuanfang"), ("factionUK", "UK"), ("factionSovietUnion", "URSS USSR"), ("Japan", "factionJapan"),
        ("factionRandomBrigands", "Bandits bandits BanditsFaction Brigands"), ("factionPeasantRebels", "Rebels rebels RebelFaction"),
        ("FactionCliqueZhili", "Zhili"), ("factionWuPeifu", "FactionWuPeifu"),
    }.SelectMany(p => p.fields.Split(' ').Select(field => (field, p.nom))).ToDictionary(p => p.field, p => p.nom);

    static void FactionFields(GameObject world)
    {
        foreach (var c in roots.Where(r => r != world).SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)))
            foreach (var f in Inspector.Serialized(c.GetType()))
                if (f.FieldType == typeof(FactionManager) && f.GetValue(c) == null && factionFields.TryGetValue(f.Name, out var nom))
                    f.SetValue(c, Get<FactionManager>(world, nom));
    }

    // The scene parts in files of their own (Scenes.*.cs); a part not written is no call.
    static partial void MenuParts(GameObject canvas, GameObject landing);
    static partial void ShanghaiScenario(GameObject scenarioPanel);
    static partial void TutorialScenario(GameObject scenarioPanel);
    static partial void GameMusic(GameObject managersRoot);
    static partial void GamePanels(GameObject managersRoot, GameObject world);
    static partial void ActionPanels(GameObject managersRoot, GameObject world);
    static partial void CharacterPanels(GameObject managersRoot, GameObject world);
    static partial void ShanghaiScene(GameObject managersRoot, GameObject world);
    static partial void TutorialScene(GameObject managersRoot, GameObject world);
    static partial void GovernmentScene(GameObject managersRoot, GameObject world);
    static partial void GameWiring(GameObject managersRoot, GameObject world);
    static partial void ClosedLists(GameObject managersRoot, GameObject world);
    static partial void ClosedPanels(GameObject managersRoot, GameObject world);
    static partial void GameJoins(GameObject managersRoot, GameObject world);
    static partial void ShanghaiWorld(GameObject world);
    static partial void HunanWorld(GameObject world);
    static partial void GovernmentWorld(GameObject world);
    static partial void Associations(GameObject managersRoot, GameObject world);
    static partial void Tooltips(GameObject managersRoot);

    /// <summary>Shanxi (three districts) and Zhili (one), the Shanxi clique and the Zhili clique, the characters
    /// ShanxiTraining and SetUpPJ name and Shang Zhen, the clique's fifth, three armies.</summary>
    static void World(GameObject world)
    {
        var provinces = Child(world, "listeProvincestranform");
        var factions = Child(world, "listeFactionstranform");
        var persos = Child(world, "listePersostranform");
        var armies = Child(world, "listeArmeestranform");
        foreach (var n in new[] { "listeOperationstranform", "listeAutresPersostranform", "listeAssociationstranform", "listeGovstranform", "listeForeignProvincestransform" })
            Child(world, n);
        // the city maps' zones lie collapsed until an uprising opens them (their scale tells the code one is under way)
        foreach (var n in new[] { "ZONE_concessionInternationale", "ZONE_Shameen" }) Child(world, n).transform.localScale = new Vector3(0, 0, 1);

        var shanxiClique = Faction(factions, "FactionShanxiClique");
        var zhiliClique = Faction(factions, "FactionCliqueZhili");
        shanxiClique.Enemies.Add(zhiliClique);
        zhiliClique.Enemies.Add(shanxiClique);
        shanxiClique.Argent = 100; shanxiClique.Armes = 20;
        shanxiClique.createOfficer = true; // the pool's create button a warlord clique has (CreateOfficer's warlords and bandits)
        zhiliClique.Argent = 50; zhiliClique.Armes = 20;
        // the powers and parties the managers' fields name, under the names the code compares (faction.nom: "factionUK",
        // "factionSovietUnion", "factionCommuniste", "factionRevolutionnaires" the GMD): out of play until a scenario brings them in
        foreach (var n in new[] { "Japan", "factionUK", "USA", "France", "factionSovietUnion", "factionCommuniste", "factionRevolutionnaires" }) Faction(factions, n).inGame = false;
        var rebels = Faction(factions, "factionPeasantRebels"); // the peasant risings' and the brigands' factions, out of play
        var brigands = Faction(factions, "factionRandomBrigands");
        rebels.inGame = brigands.inGame = false;

        var shanxi = Province(provinces, "Shanxi", shanxiClique);
        var zhili = Province(provinces, "Zhili", zhiliClique);
        shanxi.ProvincesVoisines.Add(zhili);
        zhili.ProvincesVoisines.Add(shanxi);

        var taiyuan = District(shanxi, "Taiyuan", shanxiClique);
        var datong = District(shanxi, "Datong", shanxiClique);
        var yuncheng = District(shanxi, "Yuncheng", shanxiClique);
        var baoding = District(zhili, "Baoding", zhiliClique);
        datong.Sud = taiyuan; taiyuan.Nord = datong;
        yuncheng.Nord = taiyuan; taiyuan.Sud = yuncheng;
        taiyuan.Est = baoding; baoding.Ouest = taiyuan;
        shanxi.capitale = taiyuan; zhili.capitale = baoding;
        taiyuan.CapitaleProvince = true; baoding.CapitaleProvince = true;
        foreach (var d in new[] { taiyuan, datong, yuncheng, baoding }) Moves(d);

        var yan = Perso(persos, "YanXishan", shanxiClique, "CliqueShanxi", shanxi);
        yan.warlord = true; yan.statesman = true; yan.officer = true; yan.factionleadership = 10;
        Perso(persos, "HHKung", shanxiClique, "CliqueShanxi", shanxi).statesman = true;
        Perso(persos, "ZhaoDaiwen", shanxiClique, "CliqueShanxi", shanxi).officer = true;
        Perso(persos, "NanGuixin", shanxiClique, "CliqueShanxi", shanxi).officer = true;
        var shang = Perso(persos, "ShangZhen", shanxiClique, "CliqueShanxi", shanxi); // the clique's fifth (GameSetUp.RedBases1927.cs:775): in the pool, as ShanxiTraining leaves him
        shang.officer = true;
        shang.IA = "GeneralistOfficerAI";
        var cao = Perso(persos, "CaoKun", zhiliClique, "FactionCliqueZhili", zhili);
        cao.warlord = true; cao.factionleadership = 10;
        Leader(persos, "RebelLeader", rebels, shanxi);
        Leader(persos, "BanditLeader", brigands, shanxi);
        foreach (var d in new[] { taiyuan, datong, yuncheng }) d.TaxeCollector = yan;
        baoding.TaxeCollector = cao;

        Army(armies, "ShanxiArmyA", shanxiClique, taiyuan, yan);
        Army(armies, "ShanxiArmyB", shanxiClique, datong, yan);
        Army(armies, "ZhiliArmyA", zhiliClique, baoding, cao);
        ShanghaiWorld(world);
        HunanWorld(world);
        GovernmentWorld(world);
    }

    static FactionManager Faction(GameObject container, string nom)
    {
        var f = (FactionManager)Add(Child(container, nom), typeof(FactionManager));
        f.nom = nom;
        f.inGame = true;
        return f;
    }

    static Province Province(GameObject container, string nom, FactionManager owner)
    {
        var go = Child(container, nom, typeof(SpriteRenderer), typeof(MapElementsUi));
        var p = (Province)Add(go, typeof(Province));
        p.nom = nom;
        p.owner = owner;
        owner.HomeProvince ??= p; // a faction's first province is its home
        p.playable = true;
        p.ListeDistricts = new List<ProvinceSpots>();
        p.ProvincesVoisines = new List<Province>();
        return p;
    }

    static ProvinceSpots District(Province province, string nom, FactionManager owner)
    {
        var go = Child(province.gameObject, nom, typeof(SpriteRenderer));
        var d = (ProvinceSpots)Add(go, typeof(ProvinceSpots));
        d.nom = nom;
        d.province = province;
        d.owner = owner;
        d.vitalite = 50;
        d.revenusAgriculture = d.Base_revenusAgriculture = 4;
        d.revenusTaxesCommerce = d.Base_revenusTaxesCommerce = 2;
        d.revenusMines = d.Base_revenusMines = 2;
        d.Armee1Token = (ArmyToken)Add(Child(go, "Armee1Token", typeof(SpriteRenderer)), typeof(ArmyToken));
        d.Armee2Token = (ArmyToken)Add(Child(go, "Armee2Token", typeof(SpriteRenderer)), typeof(ArmyToken));
        d.Armee1 = d.Armee1Token.gameObject; // a token shows only while an army stands there
        d.Armee2 = d.Armee2Token.gameObject;
        d.Armee1.tag = d.Armee2.tag = "Armytokens"; // Escape unselects them by this tag
        d.Armee1.SetActive(false);
        d.Armee2.SetActive(false);
        province.ListeDistricts.Add(d);
        return d;
    }

    /// <summary>A token's arrows to the district's neighbours (shown when an army there is selected), and its
    /// Inspect circle, which opens the army's panel.</summary>
    static void Moves(ProvinceSpots d)
    {
        var moves = new[] { d.Nord, d.Sud, d.Est, d.Ouest }.Where(n => n != null).Select(n =>
        {
            var go = Child(d.gameObject, "MoveTo" + n.nom, typeof(SpriteRenderer));
            var move = (ArmyProvincialMove)Add(go, typeof(ArmyProvincialMove));
            move.StartingSpot = d;
            move.destinationSpot = n;
            go.SetActive(false);
            return go;
        }).ToList();
        foreach (var token in new[] { d.Armee1Token, d.Armee2Token })
        {
            token.movesList = moves;
            token.Inspect = Child(token.gameObject, "Inspect", typeof(SpriteRenderer));
            ((OpenUnitPanel)Add(token.Inspect, typeof(OpenUnitPanel))).piontoken = token;
            token.Inspect.SetActive(false);
        }
    }

    static PnjManager Perso(GameObject container, string nom, FactionManager faction, string subfaction, Province where)
    {
        var p = (PnjManager)Add(Child(container, nom), typeof(PnjManager));
        p.nom = nom;
        p.faction = faction;
        p.subfaction = subfaction;
        p.Localisation = where;
        p.province = where;
        p.Available = true;
        p.Energie = 6; p.Argent = 10; p.Influence = 5; p.Partisans = 5; p.Armes = 2;
        p.Loyaute = 75; // loyal: the code gives one who joins a faction 50 to 100 (PnjManager.cs:1009, 1067)
        faction.factionMembers.Add(p);
        return p;
    }

    /// <summary>A leader out of play, in no pool: the one who commands the bands or units the code raises for his faction.</summary>
    static PnjManager Leader(GameObject container, string nom, FactionManager faction, Province where)
    {
        var leader = Perso(container, nom, faction, "", where);
        leader.HorsJeu = true;
        leader.Available = false;
        return leader;
    }

    static void Army(GameObject container, string nom, FactionManager faction, ProvinceSpots spot, PnjManager controller)
    {
        var u = (UniteCombattante)Add(Child(container, nom), typeof(UniteCombattante));
        u.nom = nom;
        u.faction = faction;
        u.origine = u.province = spot.province;
        u.provinceSpots = u.homedistrict = spot;
        u.Controller = controller;
        u.manpower = 3000; u.guns = 2500; u.loyaute = 75; u.moral = 6; u.qualite = 2; u.entrainement = 3;
        u.Soldats = true;
        var token = spot.Armee1Token.unit == null ? spot.Armee1Token : spot.Armee2Token;
        token.unit = u;
        token.gameObject.SetActive(true);
    }
}
