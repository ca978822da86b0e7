// The scenario ShanghaiUprising in the start: its menu buttons, the computer's scripts in the game scene, and
// Shanghai's world (the city, its associations, the four sides' fifteen characters and Bi Shusheng, the units an uprising puts on
// the city map), out of play until GameSetUp.SetUpShanghaiUprising brings it in.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The scenario button, its panel with the four sides' buttons (the keys SetUpPJ gives a side) and its launch.</summary>
    static partial void ShanghaiScenario(GameObject scenarioPanel) => Scenario(scenarioPanel, "ShanghaiUprising",
        ("NiuYongjian", "GMDshanghai"), ("ZhouEnlai", "CPPShanghai"), ("DuYuesheng", "GreenGangShanghai"), ("LiBaozhang", "SunChuenfengShanghai"));

    /// <summary>Every script AIManager dispatches to by pj.IA (a class with Resolve(PnjManager)), the Shanghai ones holding the city's
    /// associations and units; the uprising's end panels; the city map's counter, copied onto the city map by an uprising.</summary>
    static partial void ShanghaiScene(GameObject managersRoot, GameObject world)
    {
        var ai = Root("AIScripts"); // a root of its own, filled after the world (AIManager finds the scene's scripts by type)
        foreach (var t in typeof(AIManager).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && t.GetMethod("Resolve", new[] { typeof(PnjManager) }) != null).OrderBy(t => t.Name))
            Add(ai, t);
        AssociationManager A(string n) => Get<AssociationManager>(world, n);
        List<AssociationManager> As(params string[] n) => n.Select(A).ToList();
        var shanghai = Get<Province>(world, "Shanghai");
        var districts = As("ZhabeiDistrict", "NandaoDistrict", "PudongDistrict", "XiaoshaduDistrict");
        var factories = As("BritishAmericanTobacco", "CommercialPress", "CompagnieTramwayElectricite", "NagaiWata", "ToyodaCottonIndustry");
        var precincts = As("ShanghaiWusongPoliceHQ", "PudongPoliceHQ", "ZhabeiPoliceHQ");

        var niu = ai.GetComponent<GMD_Niu_ShanghaiUprising>();
        (niu.NavyHuangpu, niu.FedMarchandsRue, niu.JiangsuPartyAffairsCommittee, niu.Cornucopia, niu.FactionCollinesOuestShanghai) =
            (A("NavyHuangpu"), A("FedMarchandsRue"), A("JiangsuPartyAffairsCommittee"), A("CornucopiaTeaHouse"), A("FactionCollinesOuestShanghai"));
        niu.ListeUnitesNRA = new List<UniteCombattante> { A("FactionCollinesOuestShanghai").unitRecrut1 };
        niu.ListeUnitesGarrison = Enumerable.Range(1, 2).Select(i => Get<UniteCombattante>(world, "GarnisonShanghai_" + i)).ToList();
        var unionist = ai.GetComponent<CCP_Unionist_ShanghaiAI>();
        unionist.ListeUsines = factories;
        unionist.ListeQuartiers = districts;
        (unionist.JiangsuCommity, unionist.SGT, unionist.BaiChongxiHQ) = (A("JiangsuPartyAffairsCommittee"), A("SGTshanghai"), A("BaiChongxiHQ"));
        var worker = ai.GetComponent<CCP_PoliticalWorker_Shanghai_AI>();
        (worker.ListeQuartiers, worker.ListeComicos) = (districts, precincts);
        (worker.JiangsuCommity, worker.SGT, worker.Universite, worker.BaiChongxiHQ) = (A("JiangsuPartyAffairsCommittee"), A("SGTshanghai"), A("UniversiteShanghai"), A("BaiChongxiHQ"));
        var gang = ai.GetComponent<GreenGang_Shanghai_AI>();
        (gang.OpiumDens, gang.SGT, gang.Cornucopia) = (A("FrenchConcessionOpiumDens"), A("SGTshanghai"), A("CornucopiaTeaHouse"));
        gang.ListeUsines = factories;
        var policing = ai.GetComponent<GMDShanghaiPolicingAI>();
        (policing.ListeQuartiers, policing.ListeUsines, policing.ListeCommissariats) = (districts, factories, precincts);
        var gentry = ai.GetComponent<GMD_GentryShanghaiUprising>();
        (gentry.AssocDizaineSalutNat, gentry.AssocFedMarchandRue, gentry.AssocFedSalutNat, gentry.GouvernementProvisoirShanghai) =
            (A("FedDizainesSalutNat"), A("FedMarchandsRue"), A("FedSalutNat"), A("GouvernementMunicipalProvisoirShanghai"));
        var garrison = ai.GetComponent<Warlord_Shanghai_Garrison>();
        (garrison.Zhabei, garrison.Nandao, garrison.Pudong, garrison.Xiaoshadu) = (districts[0], districts[1], districts[2], districts[3]);
        (garrison.Cornucopia, garrison.Universite, garrison.SGT, garrison.Arsenal) = (A("CornucopiaTeaHouse"), A("UniversiteShanghai"), A("SGTshanghai"), A("ArsenalJiangnan"));
        (garrison.ListeQuartiers, garrison.ListeUsines, garrison.ListeCommissariats) = (districts, factories, precincts);
        var merchant = ai.GetComponent<Shanghai1920GMDmerchant>();
        merchant.listAssocs = As("ShanghaiChamberOfCommerce", "FedMarchandsRue", "QuianjiangGuildHQ", "AnhuiGuildHQ");

        // the uprisings' end panels, Shanghai's and Canton's (shown by UprisingManager's outcome check), each holding its button and text
        var uprising = Get<UprisingManager>(managersRoot, "UprisingManager");
        foreach (var end in new[] { "ShanghaiSurrender", "ShanghaiConclude", "CantonSurrender", "CantonConclude" })
        {
            var endPanel = Child(uprising.gameObject, end);
            Set(uprising, end, endPanel);
            Own(uprising, endPanel, "", end + "Btn", end + "Texte");
            endPanel.SetActive(false);
        }
        var actions = Get<ActionsManager>(managersRoot, "ActionsManager");
        // the saves name the associations' actions: the prefabs the world's associations hold, and those the code puts there (Scenes.Associations.cs)
        var save = Get<SaveManager>(managersRoot, "SaveManager");
        save.ListActions = world.transform.Find("AssociationActions").Cast<Transform>().Select(t => t.gameObject).ToList();
        actions.ShanghaiGunboat = uprising.ShanghaiGunboat = Get<GunboatOnCityMap>(world, "ShanghaiGunboat");
        // the association panel's actions sit on it, shown with it
        var panel = Get<PanelAssociationManager>(managersRoot, "PanelAssociationManager");
        panel.PanelAction ??= Child(panel.gameObject, "AssociationPanelAction"); // a name of its own: the other panels' PanelAction is another
        // the city map, and the counter an uprising copies onto it (a token whose child carries the counter)
        actions.CarteShanghai = shanghai.Map;
        actions.littleTokyo = Get<UprisingMapSpot>(world, "UprisingMapSpot_LittleTokyo");
        var held = Child(managersRoot, "ShanghaiPrefabs");
        actions.UprisingUnitPrefab = Child(held, "UprisingUnit");
        // the counter holds its tooltip (MapElementsUi: with it SetUnit makes the counter's unit the target of its attack and
        // shelling, PionUniteVille.cs:78-92), the attack on it that the player's selected counter offers (AttackMethode), the
        // shelling of it that the player's gunboat or armoured train offers (ShellMethode, GunboatOnCityMap.cs:85-88), and the
        // disband button the player's own counter offers (DisbandUnit removes the token)
        var pion = Child(actions.UprisingUnitPrefab, "PionUniteVille", typeof(SpriteRenderer), typeof(MapElementsUi), typeof(PionUniteVille)).GetComponent<PionUniteVille>();
        pion.tag = "UnitOnMap";
        // its box on the city map, where counters that touch fight or join forces (PionUniteVille.cs:313-436, the stand-in's contacts):
        // a quarter of the map's unit, so that a counter withdrawn from a fight (0.25 off, UniteCombattante.withdrawFromFight) parts
        pion.transform.localScale = new Vector3(0.25f, 0.25f, 1);
        pion.AttackAction = Child(pion.gameObject, "AttackAction", typeof(SpriteRenderer), typeof(AttackOnCityMap));
        pion.AttackMethode = pion.AttackAction.GetComponent<AttackOnCityMap>();
        pion.ShellAction = Child(pion.gameObject, "ShellAction", typeof(SpriteRenderer), typeof(BombardOnCityMap));
        pion.ShellMethode = pion.ShellAction.GetComponent<BombardOnCityMap>();
        pion.ActionDisband = Child(pion.gameObject, "ActionDisband", typeof(SpriteRenderer), typeof(DisbandUnit));
        var disband = pion.ActionDisband.GetComponent<DisbandUnit>();
        (disband.pion, disband.goPion) = (pion, actions.UprisingUnitPrefab);
        pion.AttackAction.SetActive(false);
        pion.ShellAction.SetActive(false);
        pion.ActionDisband.SetActive(false);
        held.SetActive(false);
    }

    /// <summary>Shanghai, a city province inside Jiangsu (its district ShanghaiVille leads into it), owned by Sun Chuanfang's
    /// warlords; its associations, the sides' fifteen characters and Bi Shusheng, the units on its map; all out of play until the scenario.</summary>
    static partial void ShanghaiWorld(GameObject world)
    {
        var provinces = world.transform.Find("listeProvincestranform").gameObject;
        var factionList = world.transform.Find("listeFactionstranform").gameObject;
        var persos = world.transform.Find("listePersostranform").gameObject;
        var armies = world.transform.Find("listeArmeestranform").gameObject;
        var assocs = world.transform.Find("listeAssociationstranform").gameObject;
        FactionManager Existing(string n) => factionList.transform.Find(n).GetComponent<FactionManager>();
        var gmd = Existing("factionRevolutionnaires");
        var communists = Existing("factionCommuniste");
        var greenGang = Faction(factionList, "factionBandeVerte");
        var warlord = Faction(factionList, "FactionSunChuanfang");
        var shandong = Faction(factionList, "FactionZhangZongchang"); // Bi Shusheng's (GameSetUp.NorthernExpedition.cs:492)
        greenGang.inGame = warlord.inGame = shandong.inGame = false;

        var jiangsu = Province(provinces, "Jiangsu", warlord);
        jiangsu.playable = false;
        var shanghai = Province(provinces, "Shanghai", warlord);
        shanghai.playable = false;
        shanghai.isTown = true;
        shanghai.TownProvince = jiangsu;
        var ville = District(jiangsu, "ShanghaiVille", warlord);
        ville.LinkedCity = shanghai;
        ville.CapitaleProvince = true;
        jiangsu.capitale = shanghai.capitale = shanghai.onMapSpot = ville;
        // the city map, collapsed as the province maps are until opened; the zones the uprising opens
        shanghai.Map = Child(world, "CarteShanghai");
        shanghai.Map.transform.localScale = new Vector3(0, 0, 1);
        foreach (var n in new[] { "ZONE_concessionFrancaise", "ZONE_vieilleville", "ZONE_Nandao", "ZONE_Longhua", "ZONE_Pudong", "ZONE_RoutesExterieureEst", "ZONE_Zhabei", "ZONE_RoutesExterieurOuest" })
            Child(world, n).transform.localScale = new Vector3(0, 0, 1);
        // the uprising spots, on a ring (each a neighbour of the next); Little Tokyo, where an uprising sends Japan's navy and
        // thugs (ActionsManager.littleTokyo), between Xiaoshadu and Zhabei. Each spot has its own move and attack icons, which
        // the code shows around the selected counter: MoveOnCityMap sends it to the spot (UprisingMapSpot.cs:161)
        var spots = new[] { "Zhabei", "GareNord", "Arsenal", "Nandao", "Pudong", "Xiaoshadu", "LittleTokyo" }.Select((n, i) =>
        {
            var s = (UprisingMapSpot)Add(Child(shanghai.Map, "UprisingMapSpot_" + n, typeof(SpriteRenderer)), typeof(UprisingMapSpot));
            s.province = shanghai;
            s.transform.localPosition = new Vector3((float)Math.Cos(i * 2 * Math.PI / 7), (float)Math.Sin(i * 2 * Math.PI / 7), 0);
            s.MapSpotsVoisins = new List<UprisingMapSpot>();
            s.IconeMove = Child(s.gameObject, "IconeMove", typeof(SpriteRenderer), typeof(MoveOnCityMap));
            s.IconeMove.GetComponent<MoveOnCityMap>().spot = s;
            s.IconeAttack = Child(s.gameObject, "IconeAttack", typeof(SpriteRenderer), typeof(AttackOnCityMap));
            s.IconeAttack.GetComponent<AttackOnCityMap>().spot = s;
            s.IconeMove.SetActive(false);
            s.IconeAttack.SetActive(false);
            return s;
        }).ToList();
        for (int i = 0; i < spots.Count; i++) { spots[i].MapSpotsVoisins.Add(spots[(i + 1) % spots.Count]); spots[(i + 1) % spots.Count].MapSpotsVoisins.Add(spots[i]); }
        shanghai.listUprisingSpots = spots;
        // the gunboat on the river, out of sight until an uprising brings it
        var gunboat = (GunboatOnCityMap)Add(Child(shanghai.Map, "ShanghaiGunboat", typeof(SpriteRenderer)), typeof(GunboatOnCityMap));
        gunboat.province = shanghai;
        gunboat.ShellableSpots = spots;
        gunboat.escapeRoute = new List<Vector3> { new Vector3(2, 0, 0), new Vector3(4, 0, 0) }; // its way out when the fight turns: down the river, off the map
        shanghai.gunboat = gunboat;
        gunboat.gameObject.SetActive(false);
        // the garrison's counters take the spots in turn (unit N the Nth), from the arsenal on
        shanghai.listSpawnMapSpotsGarrison = shanghai.listSpawnMapSpotsGarrisonB = spots.Skip(2).Concat(spots.Take(2)).ToList();
        shanghai.listSpawnCoordsGarrison = shanghai.listSpawnCoordsGarrisonB = shanghai.listSpawnMapSpotsGarrison.Select(sp => sp.transform.localPosition).ToList();
        (shanghai.SpotGarrison, shanghai.SpotGarrisonB) = (spots[2], spots[4]);
        (shanghai.SpotGareA, shanghai.SpotGareB) = (spots[1], spots[1]);
        (shanghai.CoordsSpotGareA, shanghai.CoordsSpotGareB) = (spots[1].transform.localPosition, spots[1].transform.localPosition);

        // the associations (a kind each, as the scripts and actions test them)
        AssociationManager Assoc(string nom, Action<AssociationManager> kind = null)
        {
            var a = (AssociationManager)Add(Child(assocs, nom), typeof(AssociationManager));
            a.nom = nom;
            a.localization = a.AffiniteProvinciale = shanghai;
            a.ListePnj = persos.transform;
            a.OnMapBtn = Child(shanghai.Map, nom + "OnMapBtn", typeof(SpriteRenderer)); // its button on the city map, which opens it
            var onMap = (GenerateActionsAssociations)Add(a.OnMapBtn, typeof(GenerateActionsAssociations));
            onMap.association = a;
            onMap.InfluenceZone = Child(a.OnMapBtn, "InfluenceZone", typeof(SpriteRenderer)); // its own, which the map's influence toggles draw
            onMap.InfluenceZone.SetActive(false);
            // its own status icons (GenerateActionsAssociations.Update shows them as its state asks) and actions count (Ctrl held, AssociationManager.cs:1125-1134)
            foreach (var icon in new[] { "iconTroupe", "iconGMDunion", "iconCPPunion", "iconDelegate", "iconSoviet", "DisplaynbreActions" })
                Set(onMap, icon, Child(a.OnMapBtn, icon, typeof(SpriteRenderer)));
            onMap.nbreActions = Child(onMap.DisplaynbreActions, "nbreActions", typeof(TextMeshPro)).GetComponent<TextMeshPro>();
            onMap.DisplaynbreActions.SetActive(false);
            kind?.Invoke(a);
            shanghai.listAssocs.Add(a);
            return a;
        }
        foreach (var n in new[] { "ZhabeiDistrict", "NandaoDistrict", "PudongDistrict", "XiaoshaduDistrict" }) Assoc(n, a => a.district = true);
        foreach (var n in new[] { "BritishAmericanTobacco", "CommercialPress", "CompagnieTramwayElectricite", "NagaiWata", "ToyodaCottonIndustry" }) Assoc(n, a => { a.factory = true; a.AffiniteMilieu = "ouvrier"; });
        foreach (var n in new[] { "ShanghaiWusongPoliceHQ", "PudongPoliceHQ", "ZhabeiPoliceHQ" }) Assoc(n, a => a.police = true);
        foreach (var n in new[] { "NavyHuangpu", "WusongGarrison", "ArsenalJiangnan", "BaiChongxiHQ", "GareNordShanghai" }) Assoc(n, a => a.military = true);
        foreach (var n in new[] { "ShanghaiChamberOfCommerce", "FedMarchandsRue", "QuianjiangGuildHQ", "AnhuiGuildHQ", "YuyunLodge", "ConsulatGeneralDeFrance" }) Assoc(n, a => { a.business = true; a.AffiniteMilieu = "bourgeois"; });
        foreach (var n in new[] { "CornucopiaTeaHouse", "FrenchConcessionOpiumDens" }) Assoc(n, a => { a.underworld = true; a.AffiniteTriades = true; });
        foreach (var n in new[] { "FedSalutNat", "FedDizainesSalutNat", "FedTravailleursMarins", "UniversiteShanghai", "GouvernementMunicipalProvisoirShanghai", "ShanghaiChinaMutualProgressAssociation" }) Assoc(n, a => a.civic = true);
        Assoc("ChineseRatePayerAssociation", a => { a.civic = true; a.notCreated = true; });
        Assoc("SGTshanghai", a => { a.revolutionary = a.AffiniteCommuniste = true; a.AffiniteMilieu = "ouvrier"; });
        Assoc("JiangsuPartyAffairsCommittee", a => a.revolutionary = true);
        assocs.transform.Find("BaiChongxiHQ").GetComponent<AssociationManager>().vitalite = 0; // the NRA's approach: at 100 its divisions reach the city
        var municipality = assocs.transform.Find("GouvernementMunicipalProvisoirShanghai").GetComponent<AssociationManager>();
        municipality.OnMapBtn.transform.localScale = new Vector3(0, 0, 1); // not founded yet: its map button lies collapsed
        Assoc("FactionCollinesOuestShanghai", a => a.AntiCommuniste = true);
        // each association's first action (taken at a relation of 0), as the scripts take it first there
        var actionPrefabs = Child(world, "AssociationActions");
        foreach (var (nom, action) in new[] { ("JiangsuPartyAffairsCommittee", "PlanUprising"), ("FedMarchandsRue", "ecouterrevendications"), ("NavyHuangpu", "ApproachHuangpuGunboats"),
            ("CornucopiaTeaHouse", "IntroduceToHuangJinrong"), ("FactionCollinesOuestShanghai", "RenouerContactWesternHills"), ("SGTshanghai", "entrisme"),
            ("UniversiteShanghai", "SensibilisationPolitique"), ("ShanghaiWusongPoliceHQ", "scoutPlace"), ("PudongPoliceHQ", "scoutPlace"), ("ZhabeiPoliceHQ", "scoutPlace") })
        {
            assocs.transform.Find(nom).GetComponent<AssociationManager>().Action0 = SharedAction(actionPrefabs, action);
        }
        actionPrefabs.SetActive(false);
        shanghai.CCPUprisingPlanningComitee = shanghai.GMDUprisingPlanningComitee = assocs.transform.Find("JiangsuPartyAffairsCommittee").GetComponent<AssociationManager>();

        // the fifteen characters the setup brings into play, each with the script that plays him when no human does
        PnjManager P(string nom, FactionManager f, string sub, string ia, string role)
        {
            var p = Perso(persos, nom, f, sub, shanghai);
            p.IA = ia;
            p.HorsJeu = true;
            typeof(PnjManager).GetField(role).SetValue(p, true);
            return p;
        }
        P("NiuYongjian", gmd, "GMDshanghai", "GMD_Niu_ShanghaiUprising", "politicalworker");
        P("YuQiaqing", gmd, "GMDshanghai", "GMD_GentryShanghaiUprising", "gentry").riche = true;
        P("WuZhihui", gmd, "GMDshanghai", "GMD_GentryShanghaiUprising", "statesman");
        P("ZhouEnlai", communists, "CPPShanghai", "CCP_Unionist_ShanghaiAI", "politicalworker").communiste = true;
        var wang = P("WangShouhua", communists, "CPPShanghai", "CCP_Unionist_ShanghaiAI", "unionist");
        wang.communiste = true;
        P("LuoYinong", communists, "CPPShanghai", "CCP_PoliticalWorker_Shanghai_AI", "politicalworker").communiste = true;
        P("ZhaoShiyan", communists, "CPPShanghai", "CCP_PoliticalWorker_Shanghai_AI", "politicalworker").communiste = true;
        P("Borodine", communists, "Komintern", "CCP_PoliticalWorker_Shanghai_AI", "sovietniki").communiste = true;
        P("Voitinsky", communists, "Komintern", "CCP_PoliticalWorker_Shanghai_AI", "sovietniki").communiste = true;
        P("DuYuesheng", greenGang, "GreenGangShanghai", "GreenGang_Shanghai_AI", "gamgman").triade = true;
        P("HuangJinrong", greenGang, "GreenGangShanghai", "GreenGang_Shanghai_AI", "gamgman").triade = true;
        P("ZhangXiaolin", greenGang, "GreenGangShanghai", "GreenGang_Shanghai_AI", "gamgman").triade = true;
        P("EtienneFiori", greenGang, "GreenGangShanghai", "GMDShanghaiPolicingAI", "police");
        var li = P("LiBaozhang", warlord, "SunChuenfengShanghai", "Warlord_Shanghai_Garrison", "warlord");
        li.officer = true;
        P("FuXiaoan", warlord, "SunChuenfengShanghai", "Shanghai1920GMDmerchant", "gentry").riche = true;
        ville.TaxeCollector = li;
        // Bi Shusheng, whom the warlords' victory conditions weigh beside Li (VictoryManager.ShanghaiUprisingAndGuangxi.cs:295-320) and SetUpPJ can pick
        // (GameSetUp.TrainingTutorialAndPlayerChoice.cs:248): out of play, as the setup leaves him, under Zhang Zongchang's Shandong clique (GameSetUp.NorthernExpedition.cs:491-492)
        P("BiShusheng", shandong, "CliqueShandong", "", "warlord");

        // the units on the city map: Sun Chuanfang's garrison in Shanghai, the General Trade Union's pickets in Zhabei,
        // the Western Hills' militia (raised by the GMD's Niu Yongjian)
        UniteCombattante Unit(string nom, FactionManager f, PnjManager controller, UprisingMapSpot spot, int men)
        {
            var u = (UniteCombattante)Add(Child(armies, nom), typeof(UniteCombattante));
            u.nom = nom;
            u.faction = f;
            u.Controller = controller;
            u.ListeFactions = factionList.transform;
            u.origine = u.province = shanghai;
            u.uprisingSpot = spot;
            u.spawnCoords = spot.transform.localPosition;
            u.manpower = men; u.guns = men / 2; u.loyaute = 75; u.moral = 5; u.qualite = 1; u.entrainement = 2;
            return u;
        }
        Unit("GarnisonShanghai_1", warlord, li, spots[2], 1500).Soldats = true;
        Unit("GarnisonShanghai_2", warlord, li, spots[4], 1000).Soldats = true;
        var pickets = Unit("MiliceOuvriereZhabei", communists, wang, spots[0], 600);
        pickets.Picket = true;
        pickets.ParentAssociation = assocs.transform.Find("ZhabeiDistrict").GetComponent<AssociationManager>();
        pickets.ParentAssociation.unitRecrut1 = pickets;
        var militia = Unit("NRAirregularMilitiaShanghai", gmd, null, spots[3], 0);
        militia.ParentAssociation = assocs.transform.Find("FactionCollinesOuestShanghai").GetComponent<AssociationManager>();
        militia.ParentAssociation.unitRecrut1 = militia;
        // what an uprising calls up (ActionsManager.LaunchShanghaiUprising): the districts' crowds under the crowd leaders
        // (the Communists' rising), and, when Japan is crossed, its navy's landing party and its thugs under the henchmen's leader;
        // the two leaders are out of play, as the rebels' and the brigands'
        var japan = Existing("Japan");
        var crowd = Leader(persos, "Crowdleaders", communists, shanghai);
        var henchmen = Leader(persos, "HenchmenLeader", japan, shanghai);
        foreach (var (nom, spot) in new[] { ("ShanghaiUprisingMobZhabei", spots[0]), ("ShanghaiUprisingMobNandao", spots[3]), ("ShanghaiUprisingMobPudong", spots[4]), ("ShanghaiUprisingMobXiaoxadu", spots[5]) })
            Unit(nom, communists, crowd, spot, 0).Mob = true;
        Unit("JapanNavy_Shanghai_1", japan, henchmen, spots[4], 500).Soldats = true;
        Unit("ShanghaiJapanThugs1", japan, henchmen, spots[6], 50);
    }

    /// <summary>An action's button (copied onto a panel), named after its ActionsManager method, as the Inspector makes them.</summary>
    static GameObject ActionPrefab(GameObject holder, string action)
    {
        var btn = (ActionBtn)Add(Child(holder, action, typeof(Image), typeof(Button)), typeof(ActionBtn));
        Inspector.Action(btn, action);
        btn.nomBtn = Child(btn.gameObject, "nomBtn", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>(); // its name, which setUp writes
        return btn.gameObject;
    }
}
