// The game scene's panels, map navigation, army HQ, battles, operations and reports, played from the start.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests
{
    // from the menu into ShanxiTraining, the scenario's context panel closed
    const string Start = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n";
    // Yan Xishan's army in Taiyuan attacks Cao Kun's in Baoding
    const string Attack = Start + "click Taiyuan/Armee1Token\nclick MoveToBaoding\nframes 100\nclick ChoixB\n";

    static UniteCombattante Unit(string nom) => GameObject.Find(nom).GetComponent<UniteCombattante>();

    // a session played with what it logs on standard error (a fault in a click is logged there as an exception)
    static string Play(string commands, out string errors) => PlayerTests.Play(out errors, commands);

    // a closed panel's buttons are not on screen: the dialogue's choices, the HQ's, the delegation's, the gift's
    [Fact]
    public void ClosedPanelsButtonsCannotBeClicked()
    {
        string screen = PlayerTests.Play(Start + "click ChoixA\nclick GoToProvinceBtn\nclick delegateToAIYESBtn\nclick ValidateTransfer\nclick BtnRapport\n");

        foreach (var n in new[] { "ChoixA", "GoToProvinceBtn", "delegateToAIYESBtn", "ValidateTransfer", "BtnRapport" })
            Assert.Contains("nothing to click named " + n, screen);
    }

    // an arrow key scrolls the map: the camera moves up
    [Fact]
    public void ArrowKeyMovesTheCamera()
    {
        string screen = PlayerTests.Play(Start + "frames 20\nkey UpArrow\nframes 2\n");

        Assert.Contains("[Main Camera] (0.00, ", screen);
        Assert.True(Camera.main.transform.position.y > 0);
    }

    // Escape closes the district panel (NavigationManager's panels)
    [Fact]
    public void EscapeClosesTheDistrictPanel()
    {
        string screen = PlayerTests.Play(Start + "click Taiyuan\nkey Escape\n");

        Assert.Contains("-BtnCloseToActionMenu", screen);
        Assert.False(NavigationManager.manager.CheckIfPanelOpen());
    }

    // Escape skips the dialogue shown: the first story event the cheat testdialogue queues goes, the next shows
    [Fact]
    public void EscapeSkipsADialogue()
    {
        string screen = PlayerTests.Play(Start + "key C\ntype codeInputField testdialogue\nclick GoCheat\nkey Escape\nclick btnNextTurn\nkey Escape\n");

        string skipped = screen.Substring(screen.LastIndexOf("> key Escape"));
        Assert.Contains("[TextePrincipal] ~ShanghaiMassacreGMD", screen);
        Assert.Contains("[TextePrincipal] ~MandateofHeaven", skipped);
    }

    // the province HQ lists the province's districts on its rows
    [Fact]
    public void ProvinceHQListsTheDistricts()
    {
        string screen = PlayerTests.Play(Start + "click Shanxi\nclick OpenProvinceHQBtn\nclick ShowDistrictsBtns\n");

        Assert.Contains("[DistrictNameTxt] Taiyuan", screen);
        Assert.Contains("[DistrictNameTxt] Yuncheng", screen);
    }

    // the army button opens the HQ's list of the player's armies, sorted by controller then province
    [Fact]
    public void ArmyButtonOpensTheHQList()
    {
        string screen = PlayerTests.Play(Start + "click BtnArmee\n");

        Assert.Equal(new[] { "ShanxiArmyA", "ShanxiArmyB" }, HQpanel.hq.listeArmees.Select(u => u.nom));
        Assert.Contains("[txtNomProvinceSpot] Datong", screen);
    }

    // the army details close to the list and open again from the token
    [Fact]
    public void ArmyDetailsCloseAndReopen()
    {
        string screen = PlayerTests.Play(Start + "click Taiyuan/Armee1Token\nclick Inspect\nclick CloseAmyDetailsBtn\nclick Inspect\n");

        Assert.Contains("-CloseAmyDetailsBtn", screen);
        Assert.True(ArmyDetailPanel.manager.gameObject.activeInHierarchy);
    }

    // the beaten attacker retreats to Taiyuan, the defender holds Baoding
    [Fact]
    public void BeatenArmyRetreats()
    {
        PlayerTests.Play(Attack);

        Assert.Equal("Taiyuan", Unit("ShanxiArmyA").provinceSpots.nom);
        Assert.Equal("Baoding", Unit("ZhiliArmyA").provinceSpots.nom);
    }

    // the battle leaves its marker on Baoding, which opens the battle record
    [Fact]
    public void BattleMarkerOpensTheRecord()
    {
        string screen = PlayerTests.Play(Attack + "click Baoding/Battlerapport\n");

        Assert.Contains("[txttitre] ~battlerecord", screen);
    }

    // an operation into the neighbouring province is launched from the army's panel (its 100 Influence from the cheat yollo), then opened on the map
    [Fact]
    public void OperationLaunchedThenOpened()
    {
        string screen = PlayerTests.Play(Start + "key C\ntype codeInputField yollo\nclick GoCheat\nclick Taiyuan/Armee1Token\nclick Inspect\nclick OperationsBtn\nclick NewOperation\nclick ChoixB\nclick OperationShanxiZhili\n");

        Assert.Same(Unit("ShanxiArmyA").operation, GameObject.Find("OperationShanxiZhili").GetComponent<Operation>());
        Assert.Contains("[zoneProgression] 1%", screen);
    }

    // the world reports button opens the reports panel on the characters' reports
    [Fact]
    public void ReportsButtonOpensTheReports()
    {
        string screen = PlayerTests.Play(Start + "click BtnWorkdReports\n");

        Assert.Contains("+ShowUnitsReportsBtn", screen);
        Assert.Contains("[CharName] Yan Xishan", screen);
    }

    // the scenario's context types a letter a frame
    [Fact]
    public void ContextTypesALetterAFrame()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nframes 20\n");

        Assert.InRange(GameSetUp.setup.ContextMachine.TexteZone.text.Length, 15, 25);
    }

    // an army HQ row's button opens its army and nothing else: no district, no quick action (Qi unchanged), no fault
    [Fact]
    public void HQArmyRowOpensItsArmyAlone()
    {
        Play(Start + "click BtnArmee\nclick OpenARmyPanelBtn\n", out string errors);

        Assert.True(ArmyDetailPanel.manager.gameObject.activeInHierarchy);
        Assert.False(NavigationManager.manager.districtPanelManager.gameObject.activeInHierarchy);
        Assert.Equal(6, GameSetUp.setup.PJ.Energie);
        Assert.DoesNotContain("Exception", errors);
    }

    // the province HQ's rows: one for each of Shanxi's three districts, a row's army button opening that army
    [Fact]
    public void ProvinceHQRowsOpenTheirDistrictsArmies()
    {
        string screen = Play(Start + "click Shanxi\nclick OpenProvinceHQBtn\nclick ShowDistrictsBtns\nclick DistrictHQ4\nclick ArmeeAbtn\n", out string errors);

        Assert.Contains("nothing to click named DistrictHQ4", screen);
        Assert.Contains("[TexteNomUnite] ~ShanxiArmyB", screen);
        Assert.DoesNotContain("Exception", errors);
    }

    // a district offers the quick actions it allows (Taiyuan: not the lamas', the road's until begun), no city button
    // without a playable city, not the province panel's buttons; Escape takes its action buttons away
    [Fact]
    public void DistrictOffersItsOwnButtons()
    {
        string screen = PlayerTests.Play(Start + "click Taiyuan\nclick WooLamasQuick\nclick EnterCityBtn\nclick BudgetBtn\nclick RoadBuildingQuick\nclick RoadBuildingQuick\nkey Escape\nclick RoadBuilding\n");

        foreach (var n in new[] { "WooLamasQuick", "EnterCityBtn", "BudgetBtn", "RoadBuildingQuick", "RoadBuilding" })
            Assert.Contains("nothing to click named " + n, screen);
        Assert.Equal(1, GameObject.Find("Taiyuan").GetComponent<ProvinceSpots>().progression_Routes);
    }

    // the city button of a district with a playable city opens it: Shanghai's, from ShanghaiVille
    [Fact]
    public void CityButtonOpensTheCity()
    {
        PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\nclick Shanxi\nclick ShanghaiVille\nclick EnterCityBtn\n");

        Assert.Equal(8f, Camera.main.orthographicSize);
    }

    // the language button shows its message in its own label, not in the context's
    [Fact]
    public void ChineseButtonShowsItsMessage()
    {
        PlayerTests.Play(Start + "click ChineseBtn\nframes 2\n");

        Assert.EndsWith("ChineseTadam", GameObject.Find("ChineseTranslation").GetComponent<ChineseTranslation>().TexteZone.text);
    }

    // the menu's Chinese streamer toggle, with no game set up, sets the option and touches no world
    [Fact]
    public void MenuChineseStreamerToggles()
    {
        Play("click BoutonMenuLight\nclick CompleteMenuBtn\nclick ChineseStreamerbtn\n", out string errors);

        Assert.Equal(1, PlayerPrefs.GetInt("ChineseStreamer", 0));
        Assert.DoesNotContain("Exception", errors);
    }

    // a jump board's token of an army whose district holds an enemy hides the board's move, as the district's token does
    [Fact]
    public void JumpBoardTokenHidesTheMoveBesideAnEnemy()
    {
        ArmyProvincialMove move = null;
        PlayerTests.Play(out _, Start, (System.Action)(() =>
        {
            var taiyuan = GameObject.Find("Taiyuan").GetComponent<ProvinceSpots>();
            taiyuan.Armee2Token.unit = Unit("ZhiliArmyA");
            var board = new GameObject("Board");
            board.SetActive(false);
            var jb = board.AddComponent<JumpBoard>();
            (jb.move, jb.province) = (move = taiyuan.movesList.First(m => m.name == "MoveToBaoding").GetComponent<ArmyProvincialMove>(), taiyuan.province);
            taiyuan.Armee1Token.jumpBoardToken = jb;
        }), "click Taiyuan/Armee1Token\n");

        Assert.False(move.gameObject.activeSelf);
    }
}
