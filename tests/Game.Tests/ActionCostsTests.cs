// The action buttons' costs (player/action-costs.txt) and routed dialogue keys, played from the start.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActionCostsTests
{
    const string Army = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nclick Taiyuan/Armee1Token\nclick Inspect\n";

    // Training (TrainTroops, 2 Qi) opens its dialogue three times, each costing the army a point of morale; with no Qi
    // left its button is refused and its tooltip says why
    [Fact]
    public void TrainingSpendsQiUntilItsButtonIsRefused()
    {
        string screen = PlayerTests.Play(Army + string.Concat(Enumerable.Repeat("click RecruitBtn\nclick Training\nclick ChoixB\n", 3))
            + "click RecruitBtn\nclick Training\n");

        Assert.Contains("[TextePrincipal] ~TrainingnulDone", screen);
        Assert.Equal(0, GameSetUp.setup.PJ.Energie);
        Assert.Equal(3, GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>().moral);
        var training = GameObject.Find("Training(Clone)");
        Assert.False(training.GetComponent<Button>().interactable);
        Assert.Contains("notenoughenergy", training.GetComponent<UI_Infobulle>().InfobulleValue);
        Assert.EndsWith("nothing to click named Training\n", screen.Replace("\r", ""));
    }

    // RecruterSoldats (LeverTroupes, 2 Qi and 100 dollars) opens the levy's dialogue once ten turns have brought the money
    [Fact]
    public void RecruterSoldatsLeviesMenForAHundredDollars()
    {
        string tenTurns = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n"
            + string.Concat(Enumerable.Repeat("click btnNextTurn\n", 10)) + "click Taiyuan/Armee1Token\nclick Inspect\nclick RecruitBtn\n";
        PlayerTests.Play(tenTurns); // the same rolls each time: the army and the money before the levy
        int men = GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>().manpower, argent = GameSetUp.setup.PJ.Argent;

        string screen = PlayerTests.Play(tenTurns + "click RecruterSoldats\n");

        Assert.Contains("[TextePrincipal] ~LeverTroupesDoneA", screen);
        Assert.True(GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>().manpower > men);
        Assert.Equal(argent - 100, GameSetUp.setup.PJ.Argent);
    }

    // ExplosiveWorkshopHongKong's +20 relation stops at 100, as the other actions' gains do
    [Fact]
    public void ExplosiveWorkshopCapsTheRelationAtAHundred()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n");
        PnjManager pj = GameSetUp.setup.PJ;
        AssociationManager committee = SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee;
        committee.RelationsInfluenceurs[pj] = 90;

        ActionsManager.manager.ExplosiveWorkshopHongKong(pj, committee, false);

        Assert.Equal(100, committee.RelationsInfluenceurs[pj]);
    }

    // A unit with no spot (sent home, absorbed) is offered horsemen and a levy by the computer: neither is paid nor recruits
    [Fact]
    public void AUnitWithNoSpotRecruitsNothing()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n");
        PnjManager pj = GameSetUp.setup.PJ;
        var army = GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>();
        army.provinceSpots = null;
        int men = army.manpower, argent = pj.Argent;

        ActionsManager.manager.RecruitMoreHorsemen(pj, army, false);
        ActionsManager.manager.LeverTroupes(pj, army, false);

        Assert.Equal(men, army.manpower);
        Assert.Equal(argent, pj.Argent);
    }

    // Red Guards recruited where bandits roam take each joining bandit once: 35 bandits give 4 men beside the 10 recruits
    [Fact]
    public void RedGuardsRecruitCountsEachJoiningBanditOnce()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n");
        PnjManager pj = GameSetUp.setup.PJ;
        var army = GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>();
        pj.charismatique = pj.bandit = false;
        pj.province = army.origine = null;
        army.provinceSpots.PeasantsRelationsFactions[army.faction] = 8;
        army.provinceSpots.Bandits = 35;
        army.provinceSpots.BanditGuns = 35;
        int men = army.manpower;

        ActionsManager.manager.RedGuardsRecruit(pj, army, false);

        Assert.Equal(31, army.provinceSpots.Bandits);
        Assert.Equal(men + 14, army.manpower);
    }
}
