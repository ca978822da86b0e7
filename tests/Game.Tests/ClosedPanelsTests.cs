// Tests of the closed panels holding their parts: diplomacy's and its pages, the pool's, the dialogue's, Canton's
// uprising ends, character creation's, the province HQ's, the game menu on the object that opens, the Tutorial's map.
using System.IO;
using UnityEngine;
using Xunit;

public class ClosedPanelsTests
{
    const string Start = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n";

    // a session whose line "# Canton" opens Canton's uprising ends, as UprisingManager's outcome check does
    class Canton : StringReader
    {
        public Canton(string s) : base(s) { }
        public override string ReadLine()
        {
            string line = base.ReadLine();
            if (line == "# Canton") { UprisingManager.manager.CantonSurrender.SetActive(true); UprisingManager.manager.CantonConclude.SetActive(true); }
            return line;
        }
    }

    // after launch nothing of the closed panels shows; each shows and works once its panel opens
    [Fact]
    public void ClosedPanelsShowTheirPartsOnlyOpen()
    {
        EngineLoop.Reset(); // as PlayerTests.Play, with the session above
        Random.InitState(4);
        I18n.LoadLanguage();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "player-tests-" + System.Guid.NewGuid());
        var output = new StringWriter();
        PlayerConsole.Run(new Canton(Start + "show\n# Canton\nshow\nclick BtnDiplomacy\nclick FactionListBtn\nclick btnSortbyMen\nclick btnClosePanelC\nclick FactionListBtn\n"
            + "click prefabFaction\nclick leaderBtn\nkey Escape\nclick CharacterPoolBtn\nclick PickCharacter1\n"), output);
        string screen = output.ToString(), launch = screen.Substring(screen.IndexOf("> show"), screen.IndexOf("> show", screen.IndexOf("> show") + 1) - screen.IndexOf("> show"));

        foreach (var n in new[] { " btnClosePanelB", " btnClosePanelC", " btnSortbyMen", " btnSortbyRelations", " leaderBtn", " btnTraitors", " btnPersonalBounds",
            " btnFactionPool", " btnInfoTraitors", " btnInfoPersonalBounds", " CantonSurrenderBtn", " CantonConcludeBtn", " ChoixSkip", "[CantonSurrenderTexte]",
            "[Han]", "[ManiacoDepressif]", "[CreationFinie]", "[TexteTraitPoints]", "[DialoguePanel]", "[PersonnageDialogue]" })
            Assert.DoesNotContain(n, launch);
        Assert.Contains("[CantonSurrenderTexte]", screen);
        Assert.Contains(" CantonConcludeBtn", screen.Substring(screen.LastIndexOf("> show")));
        Assert.DoesNotContain("nothing to click", screen);
        Assert.Contains("+btnSortbyMen", screen);
        Assert.Contains("[TexteNom] Cao Kun (Zhili)", screen); // the faction leader's sheet
        Assert.Contains("[TexteCharacterPool]", screen);
        Assert.Contains("+btnInfoTraitors", screen);
        Assert.Contains("[TexteNomCharacter] H. H. Kung", screen);
    }

    // Escape closes the pool; the dialogue's skip button is in it: not clickable alone, it skips an open dialogue, whose texts go with it
    [Fact]
    public void EscapeClosesThePoolAndTheDialogueHoldsItsSkipAndTexts()
    {
        string screen = PlayerTests.Play(Start + "click ChoixSkip\nclick CharacterPoolBtn\nclick PickCharacter1\nkey Escape\nclick SelectBtn\nclick PickCharacter2\n"
            + "click Taiyuan\nclick EconomyBtn\nclick CollectNextyearsTaxes\nclick ChoixSkip\nshow\n");

        Assert.Contains("nothing to click named ChoixSkip", screen);
        Assert.Contains("nothing to click named SelectBtn", screen);
        Assert.Contains("nothing to click named PickCharacter2", screen);
        Assert.Contains("[TexteChoixB] ~CollectNextyearsTaxesBtn", screen);
        Assert.False(DialoguesManager.manager.PanelDialogue.activeSelf);
        string after = screen.Substring(screen.LastIndexOf("> show"));
        Assert.DoesNotContain("[TexteChoixB]", after);
        Assert.DoesNotContain("[TextePrincipal]", after);
        Assert.DoesNotContain("[TexteCharacterPool]", after);
    }

    // diplomacy's pages hold their parts and close one another (ListPanels): the faction page closes the list and the cards, its close
    // button its texts and actions; the budget page holds its tip's button; Escape closes the panel, the budget page with it
    [Fact]
    public void DiplomacyPagesHoldTheirPartsAndEscapeClosesThem()
    {
        string screen = PlayerTests.Play(Start + "click BtnHeadOnTooltipBudget\nkey C\ntype codeInputField yollo\nclick GoCheat\nclick BtnDiplomacy\nclick FactionListBtn\n"
            + "click prefabFaction\nclick btnRconnaitre\nclick btnSortbyMen\nclick btnClosePanelC\nclick btnClosePanelB\nclick CircularTelegramCondemn\nshow\n"
            + "click OpenBudgetBtn\nkey Escape\nshow\n");

        foreach (var n in new[] { "BtnHeadOnTooltipBudget", "btnRconnaitre", "btnSortbyMen", "btnClosePanelC", "CircularTelegramCondemn" })
            Assert.Contains("nothing to click named " + n, screen);
        Assert.Contains("+CircularTelegramCondemn", screen);
        string closed = screen.Substring(screen.IndexOf("> show"), screen.IndexOf("> click OpenBudgetBtn") - screen.IndexOf("> show"));
        Assert.DoesNotContain("[TextenonFaction]", closed);
        Assert.DoesNotContain("[nomBtn] ~CircularTelegramCondemn", closed);
        Assert.Contains("[Texteincome]", screen);
        Assert.DoesNotContain("[Texteincome]", screen.Substring(screen.LastIndexOf("> show")));
    }

    // the province HQ's title and the pool's role icons (with their tooltips' buttons) close with their panels
    [Fact]
    public void HqTitleAndPoolRolesCloseWithTheirPanels()
    {
        string screen = PlayerTests.Play(Start + "click Shanxi\nclick OpenProvinceHQBtn\nkey Escape\nclick CharacterPoolBtn\nclick PickCharacter1\nshow\nkey Escape\nshow\nclick ChoiceBtn\n");
        string after = screen.Substring(screen.LastIndexOf("> show"));

        Assert.Contains("[TitleTxt] Shanxi", screen);
        Assert.Contains("[Role1] image statesman", screen);
        Assert.DoesNotContain("[TitleTxt]", after);
        Assert.DoesNotContain("[Role", after);
        Assert.Contains("nothing to click named ChoiceBtn", after);
    }

    // the game menu opened again after a save reads Save Game (MenuManager's OnEnable)
    [Fact]
    public void GameMenuOpenedAgainAfterASaveReadsSaveGame()
    {
        string screen = PlayerTests.Play(Start + "key M\nclick SaveBtn\nkey Escape\nkey M\n");

        Assert.Contains("[SavedTexte] Saved!", screen);
        Assert.Contains("[SavedTexte] Save Game", screen.Substring(screen.LastIndexOf("> key M")));
    }

    // the Tutorial shows Hunan's map: China's, which holds Shanxi's districts, is hidden; ShanxiTraining shows China's
    [Fact]
    public void TutorialShowsHunansMap()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick Tutorial\nclick TangShengzhi\nclick Launch\nclick Taiyuan\nclick Changsha\n");

        Assert.Contains("[zoneTexteTitlepanel] Hunan", screen);
        Assert.DoesNotContain("~China", screen);
        Assert.Contains("nothing to click named Taiyuan", screen);
        Assert.Contains("[zoneTitre] Changsha", screen);
    }
}
