// The parts the start joins last: the delegated characters' report and Shanghai's town marker on the China map.
using UnityEngine;
using Xunit;

public class JoinsTests
{
    const string Shanxi = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\nkey C\ntype codeInputField yollo\nclick GoCheat\n";

    // three of the pool's four and a created officer brought in, the fourth (Shang Zhen) delegated and, disloyal, answering no more
    // the calls: at the next turn DelegatedAI writes that in his bio, which the report shows with him speaking
    [Fact]
    public void DelegatedCharacterReportsHisBioAtTheNextTurn()
    {
        PlayerTests.Play(out _, Shanxi + "click CharacterPoolBtn\nclick PickCharacter1\nclick SelectBtn\nclick PickCharacter1\nclick SelectBtn\n"
            + "click PickCharacter1\nclick SelectBtn\nclick btnCreateOfficer\nclick PickCharacter2\nclick SelectBtn\nclick PickCharacter1\n"
            + "click delegateToAIBtn\nclick delegateToAIYESBtn", (System.Action)(() => GameObject.Find("ShangZhen").GetComponent<PnjManager>().Loyaute = 5), "click btnNextTurn");

        Assert.Contains("answersnomorethecalls", DialoguesManager.manager.TextePrincipal.text);
        Assert.Equal("Shang Zhen", DialoguesManager.manager.NomInterlocuteur.text);
    }

    // Shanghai's marker opens the province panel on the town, whose tabs show their pages; for a character in Shanghai it zooms
    // into the city map instead
    [Fact]
    public void ShanghaiTownMarkerOpensTheProvincePanelOrTheCity()
    {
        string screen = PlayerTests.Play(Shanxi + "click ShanghaiTownMarker\nclick BudgetBtn\nclick RelationsBtn\nclick HazardsBtn\nclick CloseProvincePanelBtn\n");

        Assert.Contains("[zoneTitre] ~shanghai", screen);
        Assert.Contains("[zoneTexteBudget] ~budgetprovincial", screen);
        Assert.Contains("[zoneTexteBudget] ~RelationsSociety", screen);
        Assert.Contains("[zoneTexteBudget] ~Provincehazards", screen);
        PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\nclick Shanxi\nclick ShanghaiTownMarker\n");
        Assert.Equal(2.2f, GameObject.Find("Shanghai").GetComponent<Province>().Map.transform.localScale.x);
        Assert.Equal(0f, NavigationManager.manager.CarteChine.transform.localScale.x);
    }
}
