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
}
