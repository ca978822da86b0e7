using UnityEngine;
using Xunit;

public class GovernmentTests
{
    // the Beijing government recognised from its card, opened by the top bar's badge, taken with Beijing, a post filled
    [Fact]
    public void BeijingRecognisedTakenAndAPostFilled()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n"
            + "click BtnDiplomacy\nclick btnRconnaitre\nclick ChoixB\nclick OpenGov\nclick ClosePekinGvtBtn\nkey Escape\n"
            + "click Datong/Armee1Token\nclick MoveToBeijing\nclick Beijing/Armee1Token\nclick Inspect\nclick QuickReclaimBtn\nclick ChoixB\n"
            + "click OpenGov\nclick postPresident/BtnHire\nclick CandidatePlayer2\n");

        var beijing = SetUpAssociations.setup.PekinGovernment;
        Assert.Contains("[TextePrincipal] ~ReconnaitreGouvernementDone", screen);
        Assert.Same(beijing, GameSetUp.setup.PJ.faction.recognizedGovernment);
        Assert.Contains("[TextePost] ~BeijingPresidentOfChina", screen); // its page, opened by OpenGov
        Assert.Same(GameSetUp.setup.PJ.faction, beijing.Controller); // Beijing taken: the government passes to the Shanxi clique
        Assert.Contains("[TexteNameMan] H. H. Kung", screen); // the post's holder on its page
        Assert.Equal("HHKung", beijing.GetPjForRole("BeijingPresidentOfChina").nom);
    }

    // recognising the Beijing government raises the Shanxi clique's relation with its controller, the Zhili clique, by 25
    [Fact]
    public void RecognisingBeijingPleasesItsController()
    {
        int before = 0;
        PlayerTests.Play(out _, "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n",
            (System.Action)(() => before = GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.PekinGovernment.Controller]),
            "click BtnDiplomacy\nclick btnRconnaitre\nclick ChoixB\n");

        Assert.Equal(System.Math.Min(before + 25, 100), GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.PekinGovernment.Controller]);
    }

    // the diplomacy panel's default page, opened three times, shows its governments' flags once: the old copies go by their tag
    [Fact]
    public void GovernmentFlagsDoNotPileUp()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n"
            + "click BtnDiplomacy\nshow\nkey Escape\nclick BtnDiplomacy\nkey Escape\nclick BtnDiplomacy\nshow\n");

        string first = screen.Substring(screen.IndexOf("> show"), screen.IndexOf("> key Escape", screen.IndexOf("> show")) - screen.IndexOf("> show"));
        int Flags(string shown) => shown.Split("[ImgDrapeau]").Length - 1;
        Assert.True(Flags(first) > 0);
        Assert.Equal(Flags(first), Flags(screen.Substring(screen.LastIndexOf("> show"))));
    }

    // the Zhili clique, asked from the faction list to end the quarrels (the cheat yollo for the costs): the dialogue names its home
    // province, Zhili
    [Fact]
    public void EndQuarrelsWithTheZhiliClique()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n"
            + "key C\ntype codeInputField yollo\nclick GoCheat\nclick BtnDiplomacy\nclick FactionListBtn\nclick prefabFaction\nclick EndQuarrels\n");

        Assert.Contains("[TextePrincipal] ~EndQuarrelsDone", screen);
        Assert.Contains("clickable: +ChoixB", screen);
        Assert.Same(SetUpAssociations.setup.Zhili, SetUpAssociations.setup.FactionCliqueZhili.HomeProvince);
    }

    // a faction with no home province, asked to end the quarrels: the dialogue still opens, its choice to close it shown
    [Fact]
    public void EndQuarrelsWithAFactionWithoutHomeProvince()
    {
        string screen = PlayerTests.Play(out string errors, "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n"
            + "key C\ntype codeInputField yollo\nclick GoCheat\n", (System.Action)(() => SetUpAssociations.setup.FactionCliqueZhili.HomeProvince = null),
            "click BtnDiplomacy\nclick FactionListBtn\nclick prefabFaction\nclick EndQuarrels\n");

        Assert.DoesNotContain("Exception", errors);
        Assert.Contains("[TextePrincipal] ~EndQuarrelsDone", screen);
        Assert.Contains("clickable: +ChoixB", screen);
    }

    // the left panel of a post holder, H. H. Kung (its parts made here: the scene wires none): the social class line has its own
    // label, not the education line's
    [Fact]
    public void PostHolderPanelLabelsItsSocialClass()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n");
        var panel = DisplayPNJPanel.manager;
        foreach (var f in typeof(DisplayPNJPanel).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(panel, new GameObject(f.Name, typeof(RectTransform)));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.IsStatic) f.SetValue(panel, new GameObject(f.Name).AddComponent(f.FieldType));
        panel.DisplayInfosLeftPanel(ListManager.manager.GetListPersos().Find(p => p.nom == "HHKung"));

        Assert.False(panel.zoneTexteClasseSocialePNJ.text.StartsWith(I18n.DisplayText("education") + ":"), panel.zoneTexteClasseSocialePNJ.text);
    }
}
