// ShanghaiUprising through the start: the computer's sides play their scripts, and an uprising is fought out on the city map.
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
}

