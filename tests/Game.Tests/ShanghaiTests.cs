// ShanghaiUprising through the start: the computer's sides play their scripts, and an uprising is fought out on the city map.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShanghaiTests
{
    internal const string AsZhouEnlai = "click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\n";

    internal static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // a turn ended as Zhou Enlai: the other sides' characters act through the scripts their IA names (Niu Yongjian plans the uprising with the committee)
    [Fact]
    public void OtherSidesPlayTheirScripts()
    {
        PlayerTests.Play(AsZhouEnlai + "click btnNextTurn\n");

        var committee = Find<AssociationManager>("JiangsuPartyAffairsCommittee");
        Assert.True(committee.RelationsInfluenceurs[Find<PnjManager>("NiuYongjian")] > 0);
        Assert.True(Find<PnjManager>("LiBaozhang").Energie < 6); // the garrison commander spent energy on his actions
        Assert.Equal(817, GameSetUp.setup.Turn);
    }

    // two turns on, the characters' influence differs: each side is led by its most influential character (the leader the play
    // passes to when the played character falls)
    [Fact]
    public void SidesAreLedByTheirMostInfluentialCharacter()
    {
        PlayerTests.Play(AsZhouEnlai + "click btnNextTurn\nclick btnNextTurn\n");

        foreach (var nom in new[] { "ZhouEnlai", "NiuYongjian", "DuYuesheng" })
        {
            var pj = Find<PnjManager>(nom);
            var side = pj.faction.GetListFactionMembers().Where(p => p.subfaction == pj.subfaction);
            Assert.Equal(side.Max(p => p.Influence), pj.faction.GetSubFactionLeader(pj.subfaction).Influence);
        }
    }

    // the cheat redsu raises the Communists in Shanghai: the counters go on the city map, the garrison's move, and the outcome check
    // offers to conclude, which puts the uprising down
    [Fact]
    public void UprisingIsFoughtAndConcluded()
    {
        string screen = PlayerTests.Play(AsZhouEnlai + "key C\ntype codeInputField redsu\nclick GoCheat\nframes 1500\nclick ShanghaiConcludeBtn\n");

        Assert.Contains("[ShanghaiConcludeTexte]", screen);
        Assert.NotEqual("UprisingMapSpot_Nandao", Find<UniteCombattante>("GarnisonShanghai_2").uprisingSpot.name); // its counter left its spawn spot
        Assert.Contains("~InsurrectionShanghaiContreeInsurgents", screen);
        Assert.Equal(0f, SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x);
    }

    // as Du Yuesheng, the Communists' script launches the uprising by its own conditions at turn 831: it calls up the districts'
    // crowds under the crowd leaders (Zhabei's joins the union's pickets it meets there) and Japan's units, all on the city map with their sides
    [Fact]
    public void ComputerLaunchedUprisingCallsUpItsUnits()
    {
        string turns = string.Concat(System.Linq.Enumerable.Repeat("click btnNextTurn\n", 16));
        string screen = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick DuYuesheng\nclick Launch\nclick ChoixB\n" + turns
            + "click ChoixB\n");

        Assert.Contains("[TextePrincipal] ~OtherFactionShanghaiUprising", screen);
        foreach (var nom in new[] { "ShanghaiUprisingMobZhabei", "ShanghaiUprisingMobPudong", "JapanNavy_Shanghai_1", "ShanghaiJapanThugs1" })
        {
            var unit = Find<UniteCombattante>(nom);
            Assert.True(unit.pionInsurrection.gameObject.activeInHierarchy); // its counter on the city map
            Assert.Same(unit.faction, unit.Controller.faction);
        }
        Assert.Same(SetUpAssociations.setup.Crowdleaders, Find<UniteCombattante>("ShanghaiUprisingMobXiaoxadu").Controller);
        Assert.Same(Find<PnjManager>("WangShouhua"), Find<UniteCombattante>("ShanghaiUprisingMobZhabei").Controller); // it touched the pickets there: joined them
        Assert.Contains("+ShanghaiConcludeBtn", screen);
    }

    // as Li Baozhang, the victory conditions weigh Niu Yongjian's relations with Li and with Bi Shusheng, out of play in the world
    [Fact]
    public void WarlordVictoryShowsBiShusheng()
    {
        string screen = PlayerTests.Play(out string errors, "click btnSolo\nclick ShanghaiUprising\nclick LiBaozhang\nclick Launch\nclick ChoixB\nclick btnNextTurn\nclick BtnVC\n");

        Assert.Contains("~VCshanghaiUprisingGoodRelationsNiuYiongjianBiConditions 0%", screen);
        Assert.DoesNotContain("Exception", errors);
        Assert.True(Find<PnjManager>("BiShusheng").HorsJeu);
    }

    // during the uprising (redsu): as Li Baozhang, given the gunboat (the cheat inthenavy), its shell button on the pickets' counter
    // shells them; as Zhou Enlai, the pickets ordered to attack the garrison at the arsenal march onto it and fight it when they
    // touch: losses on both sides
    [Fact]
    public void CountersShellAndFight()
    {
        string shelled = PlayerTests.Play(out string errors, "click btnSolo\nclick ShanghaiUprising\nclick LiBaozhang\nclick Launch\nclick ChoixB\nkey C\n"
            + "type codeInputField redsu\nclick GoCheat\nkey C\ntype codeInputField inthenavy\nclick GoCheat\nclick ShanghaiGunboat\nclick ShellAction\n");
        Assert.Contains("[TexteInfo] ~shelledByGunboat", shelled.Substring(shelled.IndexOf("> click ShellAction")));
        Assert.DoesNotContain("Exception", errors);

        var garrison = 0;
        PlayerTests.Play(out errors, AsZhouEnlai + "key C\ntype codeInputField redsu\nclick GoCheat\nclick PionUniteVille#1\nclick UprisingMapSpot_GareNord/IconeMove\nframes 600\n",
            (Action)(() => garrison = Find<UniteCombattante>("GarnisonShanghai_1").manpower), "click PionUniteVille#1\nclick AttackAction\nframes 300\n");
        Assert.True(Find<UniteCombattante>("GarnisonShanghai_1").manpower < garrison);
        Assert.Equal(0, Find<UniteCombattante>("MiliceOuvriereZhabei").manpower);
        Assert.DoesNotContain("Exception", errors);
    }

    // on the city map, a side's influence toggle shows each association's zone scaled by that side's best score there
    // (ShowInfluenceShanghai.cs:185-250); the vitality toggle switches them to the associations' vitality
    [Fact]
    public void InfluenceTogglesDrawTheirSidesZones()
    {
        float Band(int v) => v >= 90 ? 1 : v >= 50 ? v / 10 / 10f : v >= 1 ? 0.4f : 0;
        GenerateActionsAssociations[] zones = null;
        float[] gmd = null;
        PlayerTests.Play(out _, AsZhouEnlai + "click btnNextTurn\nclick ShowInfluence_factionRevolutionnaires\n", (Action)(() =>
        {
            zones = UnityEngine.Object.FindObjectsOfType<GenerateActionsAssociations>();
            gmd = zones.Select(z => z.InfluenceZone.transform.localScale.x).ToArray();
        }), "click ShowInfluence_Vitality\n");

        Assert.Equal(zones.Select(z => Band(z.association.RelationsInfluenceurs.Where(r => r.Key.faction.nom == "factionRevolutionnaires" && !r.Key.HorsJeu).Select(r => r.Value).DefaultIfEmpty().Max())), gmd);
        Assert.Contains(gmd, x => x > 0);
        Assert.All(zones, z => Assert.Equal(Band(z.association.vitalite), z.InfluenceZone.transform.localScale.x));
    }

    // on the city map only the selected influence toggle wears its aura: another toggle clicked takes it from the first, and the
    // selected one clicked again (its zones hidden) drops it
    [Fact]
    public void OnlyTheSelectedInfluenceToggleWearsItsAura()
    {
        bool first = true;
        PlayerTests.Play(out _, AsZhouEnlai + "click ShowInfluence_factionRevolutionnaires\nclick ShowInfluence_Vitality\n",
            (Action)(() => first = Find<ShowInfluenceShanghai>("ShowInfluence_factionRevolutionnaires").selectedAura.activeSelf), "click ShowInfluence_Vitality\n");

        Assert.False(first);
        Assert.False(Find<ShowInfluenceShanghai>("ShowInfluence_Vitality").selectedAura.activeSelf);
    }

    // the communists hold 30 in the Jiangnan arsenal and nothing in the districts: Li Baozhang's garrison script reads the
    // arsenal's communist influence (GetMaxInfluenceCoco), not a district's, and sanctions the garrison in his turn
    [Fact]
    public void WarlordSanctionsTheGarrisonTheCommunistsWork()
    {
        PlayerTests.Play(out _, AsZhouEnlai, (Action)(() =>
        {
            var garrison = UnityEngine.Object.FindObjectOfType<Warlord_Shanghai_Garrison>();
            foreach (var a in garrison.ListeQuartiers.Append(garrison.Arsenal))
                foreach (var p in a.RelationsInfluenceurs.Keys.Where(p => p.faction != null && p.faction.nom == "factionCommuniste").ToList())
                    a.RelationsInfluenceurs[p] = a == garrison.Arsenal ? 30 : 0;
        }), "click btnNextTurn");

        Assert.Contains(Find<AssociationManager>("ArsenalJiangnan").ListeRapportsMineurs, r => r.Contains("SanctionsGarrisonIA"));
    }
}
