/*
 * Tests of NextTurnResolve, driven only through its button. The constructor builds a minimal
 * running game out of mostly inactive objects: the static managers are set by hand, and there is
 * one playable province whose one district is collected by the player. xUnit builds a new instance
 * for each test, so every test starts from this state. Each test adjusts some values, calls
 * PressNextTurn one or more times, then checks which values the turn reset, paid or kept.
 */
using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NextTurnTests
{
    GameSetUp setup;
    NextTurnResolve nextTurn;
    ProvinceSpots district;
    PnjManager pj;

    static GameObject Off()
    {
        GameObject go = new GameObject();
        go.SetActive(false);
        return go;
    }

    // a running game: turn 5 of 10, one playable district whose collector is the player
    public NextTurnTests()
    {
        EngineLoop.Reset();
        setup = Off().AddComponent<GameSetUp>();
        // The static instances are assigned here because the turn's code reaches these objects
        // through them.
        GameSetUp.setup = setup;
        setup.Turn = 5;
        setup.EndTurn = 10;
        setup.DateUI = new GameObject().AddComponent<TextMeshProUGUI>();
        ListManager lists = Off().AddComponent<ListManager>();
        ListManager.manager = lists;
        lists.listeProvincestranform = new GameObject().transform;
        lists.listeArmeestranform = new GameObject().transform;
        lists.listeGovstranform = new GameObject().transform;
        lists.listePersostranform = new GameObject().transform;
        lists.listeFactionstranform = new GameObject().transform;
        new GameObject().AddComponent<AIManager>();
        DialoguesManager.manager = Off().AddComponent<DialoguesManager>();
        DialoguesManager.manager.ListDialogues = new List<string>();
        SetUpAssociations.setup = Off().AddComponent<SetUpAssociations>();
        DiplomacyManager.diplomacy = Off().AddComponent<DiplomacyManager>();

        Province province = Off().AddComponent<Province>();
        // Objects take part in the turn by being children of ListManager's transforms, and the
        // tests parent provinces, armies and factions the same way.
        province.transform.SetParent(lists.listeProvincestranform);
        province.playable = true;
        GameObject spot = Off();
        spot.AddComponent<PhotonView>();
        district = spot.AddComponent<ProvinceSpots>();
        district.province = province;
        province.ListeDistricts = new List<ProvinceSpots> { district };
        district.JumpBoard = true; // no map display to redraw
        district.Armee1Token = Off().AddComponent<ArmyToken>();
        district.Armee2Token = Off().AddComponent<ArmyToken>();
        district.movesList = new List<GameObject>();
        // The first test's expected money and vitality are computed from these two values.
        district.revenusAgriculture = 10;
        district.vitalite = 20;

        GameObject turnObject = Off();
        nextTurn = turnObject.AddComponent<NextTurnResolve>();
        turnObject.AddComponent<PhotonView>();
        nextTurn.btnNextTurn = new GameObject().AddComponent<Button>();
        nextTurn.DateUI = new GameObject().AddComponent<TextMeshProUGUI>();
        nextTurn.PJList = new GameObject().transform;
        nextTurn.EcranFinal = Off();
        // Activated only after every field of NextTurnResolve used here has been set.
        turnObject.SetActive(true);

        pj = Player("pj");
        setup.PJ = pj;
        // Because the player collects this district, its revenue is paid into pj.Argent.
        district.TaxeCollector = pj;
    }

    /// <summary>
    /// Parents the new player under nextTurn.PJList, so it must only be called after nextTurn has
    /// been built, as the constructor does.
    /// </summary>
    PnjManager Player(string name)
    {
        GameObject go = Off();
        go.name = name;
        go.transform.SetParent(nextTurn.PJList);
        go.AddComponent<PhotonView>();
        return go.AddComponent<PnjManager>();
    }

    /// <summary>
    /// Runs one engine frame, then calls the button's onClick listeners directly, just as a click
    /// would.
    /// </summary>
    void PressNextTurn()
    {
        EngineLoop.Frame();
        nextTurn.btnNextTurn.onClick.Invoke();
    }

    [Fact]
    public void NextTurnResolvesTheDistrictsAndAdvancesTheTurn()
    {
        int argent = pj.Argent;
        pj.Energie = 0;
        pj.endurant = true;
        pj.ExchangeDone = true;
        // A second player whose energy of 99 must come through the turn unchanged.
        PnjManager cheater = Player("cheater");
        cheater.Energie = 99;
        FactionManager faction = Off().AddComponent<FactionManager>();
        faction.transform.SetParent(ListManager.manager.listeFactionstranform);
        // A dead player left in the faction's list; the turn must empty that list.
        faction.pjsKilledThisTurn.Add(pj);
        UniteCombattante army = Off().AddComponent<UniteCombattante>();
        army.transform.SetParent(ListManager.manager.listeArmeestranform);
        army.Pinned = true;
        PressNextTurn();

        Assert.Equal(4, pj.Energie); // 3 as CharacterManager, +1 endurant
        Assert.Equal(99, cheater.Energie);
        Assert.False(pj.ExchangeDone);
        Assert.Empty(faction.pjsKilledThisTurn);
        Assert.False(army.Pinned);
        Assert.Equal(6, setup.Turn);
        Assert.Equal(I18n.DisplayText("turn6", true), nextTurn.DateUI.text);
        Assert.Equal(argent + 10, pj.Argent); // ResolveRevenus pays the collector
        Assert.Equal(24, district.vitalite); // ResolveGainVitalite: +3 below 25, +1 tradition below 50
    }

    [Fact]
    public void TheGameEndsAtEndTurn()
    {
        setup.Turn = setup.EndTurn - 1; // as the endgame cheat
        PressNextTurn();
        Assert.Equal(setup.EndTurn, setup.Turn);
        Assert.True(nextTurn.EcranFinal.activeSelf);

        // After the end screen is shown, another press must leave both the turn number and the
        // money unchanged.
        int argent = pj.Argent;
        PressNextTurn();
        Assert.Equal(setup.EndTurn, setup.Turn);
        Assert.Equal(argent, pj.Argent);
    }

    // an army the district cannot feed: its truck feeds 500 of 1500 men, cattle feed the other 1000
    [Fact]
    public void AStarvingArmyEatsCattleOnlyForTheMenItsTrucksLeaveUnfed()
    {
        UniteCombattante army = Off().AddComponent<UniteCombattante>();
        army.transform.SetParent(ListManager.manager.listeArmeestranform);
        army.provinceSpots = district;
        district.Armee1Token.unit = army;
        // No farm income, so the district cannot feed the army and its trucks and cattle must do
        // it.
        district.revenusAgriculture = 0;
        district.rapport = Off(); // the land suffers and says so
        district.rapport.AddComponent<Blink>();
        army.Paid = true;
        army.manpower = 1500;
        army.trucks = 1;
        army.cattle = 2000;
        PressNextTurn();

        // 2000 cattle minus the 1000 used for the men the truck leaves unfed gives 1000, and no
        // men are lost.
        Assert.Equal(1000, army.cattle);
        Assert.Equal(1500, army.manpower);
    }

    [Fact]
    public void OnlineTheMasterResolvesOnlyWhenAllPlayersHaveFinished()
    {
        PnjManager other = Player("other");
        other.ActifAsOtherPlayer = true;
        // In offline mode the room created here makes this client its master, with other counted
        // as a second active player.
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.CreateRoom("room");

        // The first press only marks pj as finished, because other has not finished yet, so the
        // turn stays at 5.
        PressNextTurn();
        Assert.True(pj.HasFinishedTurn);
        Assert.Equal(5, setup.Turn);

        // With both players finished the turn resolves, and the finished flags are cleared for the
        // next turn.
        other.HasFinishedTurn = true;
        PressNextTurn();
        Assert.Equal(6, setup.Turn);
        Assert.False(pj.HasFinishedTurn);
    }
}
