using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AIManagerTests
{
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static ProvinceSpots Spot(string name, Province province, FactionManager owner)
    {
        var spot = Add<ProvinceSpots>(name);
        spot.province = province;
        spot.owner = owner;
        spot.movesList = new List<GameObject>();
        return spot;
    }

    static void Link(ProvinceSpots from, ProvinceSpots to)
    {
        var move = Add<ArmyProvincialMove>(from.nom + "-" + to.nom);
        move.destinationSpot = to;
        from.movesList.Add(move.gameObject);
    }

    [Theory]
    [InlineData("Bandits", true)]
    [InlineData("Humains", false)]
    public void ComputerCharacterMovesItsArmyThroughItsScriptUnlessHisSubfactionIsPlayed(string subfaction, bool moves)
    {
        EngineLoop.Reset();
        var lists = Add<ListManager>("ListManager");
        lists.listePersostranform = new GameObject("Persos").transform;
        lists.listeArmeestranform = new GameObject("Armees").transform;
        ListManager.manager = lists;
        GameSetUp.setup = Add<GameSetUp>("GameSetUp");
        GameSetUp.setup.listmanager = lists;
        GameSetUp.setup.PlayedSubFactions = new List<string> { "Humains" };
        SpawnUnitsManager.manager = Add<SpawnUnitsManager>("Spawn");
        SpawnUnitsManager.manager.prefabMovingUnit = new GameObject("MovingUnit");
        SpawnUnitsManager.manager.prefabMovingUnit.AddComponent<MovingArmyProvinceMap>().ImageUnite = Add<SpriteRenderer>("Logo");

        var ai = Add<AIManager>("AIManager");
        ai.gameObject.AddComponent<BanditLeaderAI>().ai = ai;
        var bandits = Add<FactionManager>("factionRandomBrigands");
        var province = Add<Province>("Henan");
        province.playable = true;
        province.Map = new GameObject("Carte");
        var camp = Spot("Camp", province, bandits);
        camp.JumpBoard = true;
        camp.Armee1Token = Add<ArmyToken>("Token1");
        camp.Armee2Token = Add<ArmyToken>("Token2");
        var village = Spot("Village", province, Add<FactionManager>("factionZhili"));
        Link(camp, village);

        var chef = Add<PnjManager>("BaiLang");
        chef.transform.SetParent(lists.listePersostranform);
        chef.IA = "BanditLeaderAI";
        chef.subfaction = subfaction;
        var bande = Add<UniteCombattante>("Bande");
        bande.transform.SetParent(lists.listeArmeestranform);
        bande.BanditArmy = true;
        bande.Controller = chef;
        bande.faction = bandits;
        bande.manpower = 2000;
        bande.province = province;
        bande.provinceSpots = camp;

        ai.ResolveAITurn();

        Assert.Equal(moves ? village : camp, bande.provinceSpots);
    }

    [Fact]
    public void MigrationGoesToTheNeighbourOnThatSideOrNowhere()
    {
        EngineLoop.Reset();
        var ai = Add<AIManager>("AIManager");
        var province = Add<Province>("Hunan");
        province.playable = true;
        var centre = Spot("Centre", province, null);
        centre.Nord = Spot("Nord", province, null);
        centre.Est = Spot("Est", province, null);
        var armee = Add<UniteCombattante>("Armee");
        armee.provinceSpots = centre;

        Assert.Equal(centre.Nord, ai.GetDestinationMigration(armee, "Nord"));
        Assert.Equal(centre.Est, ai.GetDestinationMigration(armee, "SudEst"));
        Assert.Equal(centre.Nord, ai.GetDestinationMigration(armee, "NordOuEst"));
        Assert.Contains(ai.GetDestinationMigration(armee, "NordEst"), new[] { centre.Nord, centre.Est });
        Assert.Null(ai.GetDestinationMigration(armee, "Ouest"));
    }

    [Fact]
    public void RailPatrolStepsAlongTheLineTowardTheTerminusAndStopsThere()
    {
        EngineLoop.Reset();
        var ai = Add<AIManager>("AIManager");
        var province = Add<Province>("Zhili");
        province.playable = true;
        var baoding = Spot("Baoding", province, null);
        var gare = Spot("Gare", province, null);
        var champs = Spot("Champs", province, null);
        var beijing = Spot("Beijing", province, null);
        Link(baoding, champs);
        Link(baoding, gare);
        Link(gare, beijing);
        Link(champs, beijing);
        var train = Add<UniteCombattante>("Train");
        train.provinceSpots = baoding;
        var ligne = new List<ProvinceSpots> { baoding, gare, beijing };

        Assert.Equal(gare, ai.GetRailPatrolDestination(train, beijing, ligne));
        train.provinceSpots = beijing;
        Assert.Null(ai.GetRailPatrolDestination(train, beijing, ligne));
    }

    // a Sichuan warlord's demoralised army off the map (no district) on a third turn: his script spends nothing on it (no plunder,
    // coolies or levy where it has no district) and plays his turn to the end
    [Fact]
    public void SichuanWarlordsTurnGoesOnPastAnArmyWithoutDistrict()
    {
        EngineLoop.Reset();
        var lists = ListManager.manager = Add<ListManager>("ListManager");
        lists.listeArmeestranform = new GameObject("Armees").transform;
        GameSetUp.setup = Add<GameSetUp>("GameSetUp");
        GameSetUp.setup.Turn = 3;
        ActionsManager.manager = Add<ActionsManager>("ActionsManager");
        var script = Add<SichuanLocalWarlord>("SichuanLocalWarlord");
        script.ai = Add<AIManager>("AIManager");
        script.Sichuan = Add<Province>("Sichuan");
        script.Sichuan.ListeDistricts = new List<ProvinceSpots>();
        var warlord = Add<PnjManager>("LiuXiang");
        warlord.faction = Add<FactionManager>("factionSichuan");
        warlord.Energie = 10;
        var armee = Add<UniteCombattante>("Armee");
        armee.transform.SetParent(lists.listeArmeestranform);
        (armee.Controller, armee.faction, armee.province, armee.manpower, armee.Soldats, armee.Paid, armee.moral, armee.loyaute)
            = (warlord, warlord.faction, script.Sichuan, 2000, true, true, 3, 50);

        script.Resolve(warlord);

        Assert.Equal(10, warlord.Energie);
    }

    // a spot's railway to Mukden (RailwayLine.testIfConnectedToTerminus, its supply from the food factory) holds only while every
    // station on the way is allied: one held by another faction two stations along cuts it
    [Fact]
    public void RailLineToMukdenIsCutByAnyUnalliedStationOnTheWay()
    {
        EngineLoop.Reset();
        var province = Add<Province>("Fengtian");
        var fengtien = Add<FactionManager>("FactionFengtien");
        fengtien.MukdenFoodFactory = true;
        var mukden = Spot("Mukden", province, fengtien);
        var jinzhou = Spot("Jinzhou", province, fengtien);
        var gare = Spot("Gare", province, fengtien);
        var line = Add<RailwayLine>("Line");
        line.Stations = new List<ProvinceSpots> { jinzhou, gare, Spot("Xinmin", province, Add<FactionManager>("FactionZhili")), mukden };

        Assert.False(line.testIfConnectedToTerminus(jinzhou, mukden));
        line.Stations[2].owner = fengtien;
        Assert.True(line.testIfConnectedToTerminus(jinzhou, mukden));
    }

    // ShanxiTraining, Face from the cheat yollo: with the clique's four brought in from the pool, an officer created with the pool's
    // create button joins the world's characters, the delegation button hands him to the computer, and he plays through DelegatedAI
    // at the next turn (serving another faction than his loyalty's costs him a point of loyalty)
    [Fact]
    public void PoolCharacterDelegatedToTheComputerPlaysAtTheNextTurn()
    {
        string pick = "click PickCharacter1\nclick SelectBtn\n";
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\nkey C\ntype codeInputField yollo\nclick GoCheat\n"
            + "click CharacterPoolBtn\n" + pick + pick + pick + pick + "click btnCreateOfficer\nclick PickCharacter1\nclick delegateToAIBtn\nclick delegateToAIYESBtn\nclick btnNextTurn\n");

        var officer = CharacterPoolManager.charpool.selectedpj;
        Assert.Equal("listePersostranform", officer.transform.parent.name);
        Assert.True(officer.AI_delegated);
        Assert.Equal("DelegatedAI", officer.IA);
        Assert.Equal(49, officer.Loyaute); // 50 when created
    }

    // a district taken (the conquests call UnsetAllNonCompletedPolicies) drops its reforms under way, the arsenal's among them,
    // and keeps those completed
    [Fact]
    public void TakenDistrictDropsItsArsenalUnderWay()
    {
        EngineLoop.Reset();
        var spot = Add<ProvinceSpots>("Hanyang");
        (spot.progression_DevelopperArsenal, spot.progression_Arsenal2) = (40, 100);

        spot.UnsetAllNonCompletedPolicies();

        Assert.Equal(0, spot.progression_DevelopperArsenal);
        Assert.Equal(100, spot.progression_Arsenal2);
    }

    // Chen's marshal on his militia plan (roll 3 under seed 1) in a Guangzhou with a militia but no finished police increase and
    // the second army slot free: he mobilizes the militia (10 Influence, 10 partisans), and smuggles no rifles
    [Fact]
    public void ChenMarshalRaisesTheMilitiaOfHisDistrict()
    {
        EngineLoop.Reset();
        ListManager.manager = Add<ListManager>("ListManager");
        ListManager.manager.listeArmeestranform = new GameObject("Armees").transform;
        GameSetUp.setup = Add<GameSetUp>("GameSetUp");
        ActionsManager.manager = Add<ActionsManager>("ActionsManager");
        SpawnUnitsManager.manager = Add<SpawnUnitsManager>("Spawn");
        SpawnUnitsManager.manager.PrefabMinutan = Add<UniteCombattante>("Minutan").gameObject;
        var script = Add<ChenFederalistMarshall1920>("Chen");
        script.ai = Add<AIManager>("AIManager");
        script.ChenJiongming = Add<FactionManager>("factionChen");
        script.Guangdong = Add<Province>("Guangdong");
        script.MaYuhang = Add<PnjManager>("MaYuhang");
        var city = script.ZhangZhou = Spot("Guangzhou", script.Guangdong, script.ChenJiongming);
        (city.Armee1Token, city.Armee2Token, city.Minutan, city.JumpBoard) = (Add<ArmyToken>("Token1"), Add<ArmyToken>("Token2"), true, true);
        city.GetMediumInfluence(script.ChenJiongming); // seeds its five class relations
        script.Guangdong.ListeDistricts = new List<ProvinceSpots> { city };
        var pj = Add<PnjManager>("Marshal");
        (pj.faction, pj.Localisation, pj.Energie, pj.Influence, pj.Partisans, pj.Argent) = (script.ChenJiongming, script.Guangdong, 5, 10, 10, 1000);

        Random.InitState(1);
        script.Resolve(pj);

        Assert.False(city.Minutan);
        Assert.Equal((0, 1000), (pj.Partisans, pj.Argent));
    }

    // The spirit-soldier scripts take over peasant rebels in the leader's province (dialogue off); an army not on a district
    // of the map fails the roll and the action ends with its costs paid
    [Fact]
    public void SpiritRebelsTakeOverOfAnArmyOffTheMapEndsWithItsCostsPaid()
    {
        EngineLoop.Reset();
        var province = Add<Province>("Henan");
        var chef = Add<PnjManager>("Chef");
        chef.faction = Add<FactionManager>("factionSpirits");
        chef.province = province;
        chef.Energie = 4; chef.Partisans = 20; chef.Influence = 20;
        var rebels = Add<UniteCombattante>("Rebels");
        rebels.province = province;
        rebels.Peasants = true;

        Add<ActionsManager>("ActionsManager").SpiritRebelsTakeOverRevolt(chef, rebels, false);

        Assert.Null(rebels.Controller);
        Assert.Equal(2, chef.Energie);
        Assert.Equal(10, chef.Partisans);
        Assert.Equal(10, chef.Influence);
    }
}
