// The parts the start joins last: the delegated characters' and the dead characters' reports, Shanghai's town marker on the China map
// and the travel from the province panel, the button back to China's map, the player's portrait, the officer change's cards.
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

    // the travel button of the province panel that Shanghai's marker opens travels to Shanghai, at its price (10 Qi, 10 dollars from Shanxi)
    [Fact]
    public void ProvincePanelTravelTakesThePlayerToItsProvince()
    {
        string screen = PlayerTests.Play(Shanxi + "click ShanghaiTownMarker\nclick Voyager\n");

        Assert.Contains("[TextePrincipal] ~VoyagerDone ~Shanghai", screen);
        Assert.Contains("[Qi] 89", screen);
        Assert.Contains("[Argent] 990", screen);
        Assert.Contains("(~Shanghai)", screen); // the roster
        Assert.Equal("Shanghai", GameSetUp.setup.PJ.Localisation.nom);
    }

    // from Shanghai's city map the button shows China's map again, its districts clickable, the city's not; ShanghaiUprising hides it
    [Fact]
    public void BtnChinaShowsChinasMap()
    {
        string screen = PlayerTests.Play(out _, Shanxi, (System.Action)(() => GameSetUp.setup.PJ.Localisation = GameObject.Find("Shanghai").GetComponent<Province>()),
            "click ShanghaiTownMarker\nclick BtnChina\n");

        string back = screen.Substring(screen.IndexOf("> click BtnChina"));
        Assert.Equal(1.8f, NavigationManager.manager.CarteChine.transform.localScale.x);
        Assert.Contains("+Taiyuan", back);
        Assert.Contains("-ZhabeiDistrictOnMapBtn", back);
        string shanghai = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\nclick BtnChina\nclick BtnDiplomacy\n");
        Assert.Contains("nothing to click named BtnChina", shanghai); // ShanghaiUprising hides China's map and the diplomacy menus
        Assert.Contains("nothing to click named BtnDiplomacy", shanghai);
    }

    // the portrait opens the player's sheet again once the other characters' list has hidden it
    [Fact]
    public void PortraitOpensThePlayersSheet()
    {
        PlayerTests.Play(Shanxi + "click OpenActionsBtn\nclick BtnPersonnage\n");

        Assert.True(characterPanel.manager.gameObject.activeInHierarchy);
        Assert.Equal("Yan Xishan", characterPanel.manager.TexteNom.text);
    }

    // a character of the player's side who dies (here the player, by the cheat sepuku) is reported with his deathBio, him speaking
    [Fact]
    public void DeadCharacterReportsHisDeathBio()
    {
        PlayerTests.Play(Shanxi + "key C\ntype codeInputField sepuku\nclick GoCheat\n");

        Assert.StartsWith("YanXishan died of Dysentery!", DialoguesManager.manager.TextePrincipal.text);
        Assert.Equal("Yan Xishan", DialoguesManager.manager.NomInterlocuteur.text);
    }

    // the generalissimo (cheat jackofalltrades) picks a card of the officer change: the validate button shows, and validating gives him the army
    [Fact]
    public void OfficerCardPickedBecomesTheArmysOfficer()
    {
        string screen = PlayerTests.Play(Shanxi + "key C\ntype codeInputField jackofalltrades\nclick GoCheat\nclick Taiyuan/Armee1Token\nclick Inspect\n"
            + "click OpenOfficerSelectionBtn\nclick Officer2CommanderBtn\nclick validateOfficerBtn\n");

        Assert.Contains("[Officer2commanderBio] Nan Guixin", screen);
        Assert.Contains("> click Officer2CommanderBtn\n  clickable: +validateOfficerBtn", screen.Replace("\r", ""));
        Assert.Equal("NanGuixin", GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>().Controller.nom);
    }
}
