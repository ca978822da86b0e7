// Tests of the character panels as the start joins them: roster bar, pool, resource exchange, gifts, faction list, chat, wiki, head-on tips,
// the province HQ's arrows.
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterPanelsTests
{
    const string Start = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n";
    // H. H. Kung joins the roster from the pool (the cheat console gives the Face he costs)
    const string KungJoins = Start + "click CharacterPoolBtn\nkey C\ntype codeInputField yollo\nclick GoCheat\nclick PickCharacter1\nclick SelectBtn\n";

    static PnjManager Perso(string nom) => GameObject.Find(nom).GetComponent<PnjManager>();

    // the roster bar holds one entry per character (the old ones cleared by their tag); a click on one takes its character
    [Fact]
    public void RosterBarSwitchesCharacter()
    {
        PlayerTests.Play(KungJoins + "click PrefabBtn\n");

        Assert.Equal("HHKung", GameSetUp.setup.PJ.nom);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("SwitchPJbtn").Length);
    }

    // each of the pool's rows shows its own character
    [Fact]
    public void PoolRowsShowEachCharacter()
    {
        string screen = PlayerTests.Play(Start + "click CharacterPoolBtn\n");

        Assert.Contains("[PickCharacter1txtnom] H. H. Kung", screen);
        Assert.Contains("[PickCharacter2txtnom] Zhao Daiwen", screen);
    }

    // the exchange's rows move money from the played character to another, a fixed trade buys Qi, and the panel closes
    [Fact]
    public void ExchangeMovesMoneyThenCloses()
    {
        PlayerTests.Play(KungJoins + "click PrefabBtn\nclick ExchangeResourcesBtn\nclick exchangesCharacter1/MoneyPlus\nclick exchangesCharacter1/MoneyPlus\n"
            + "click IntercharacterTransfer\nclick TradeMoney2\nclick PanelExchange/close\n");

        Assert.Equal(1002, Perso("YanXishan").Argent);
        Assert.Equal(993, Perso("HHKung").Argent);
        Assert.Equal(99, Perso("HHKung").Energie); // one Qi for the transfer, one back from the trade
        Assert.False(NavigationManager.manager.pjswitch.PanelExchange.activeSelf);
    }

    // the character sheet's ExchangeBtn opens the exchange panel
    [Fact]
    public void CharacterSheetOpensExchange()
    {
        PlayerTests.Play(Start + "click ExchangeBtn\n");

        Assert.True(GameObject.Find("PanelExchange").activeInHierarchy);
    }

    // a fellow member's actions offer the gift, whose panel gives him money
    [Fact]
    public void GiftGivesMoneyToAFellowMember()
    {
        PlayerTests.Play(Start + "click Shanxi\nclick OpenProvinceHQBtn\nclick CharJoueur2\nclick GiveRessources\n"
            + "click MoneyPlus\nclick MoneyPlus\nclick ValidateTransfer\n");

        Assert.Equal(12, Perso("HHKung").Argent);
        Assert.Equal(8, Perso("YanXishan").Argent);
    }

    // the faction list shows the factions; one opened, an action is taken on it
    [Fact]
    public void FactionListOpensAFactionForAnAction()
    {
        string screen = PlayerTests.Play(KungJoins + "click BtnDiplomacy\nclick FactionListBtn\nclick prefabFaction\nclick CircularTelegramCondemn\n");

        Assert.Contains("[txtnom] Zhili clique", screen);
        Assert.Contains("~CircularTelegramCondemnDone", screen);
    }

    // the chat button stays hidden in a solo game, and no channel is selected until one opens
    [Fact]
    public void ChatHiddenInSolo()
    {
        PlayerTests.Play(Start);

        Assert.False(GameSetUp.setup.ChatBtn.activeSelf);
        Assert.Null(ChatManager.manager.CanalActif);
    }

    // the wiki's button opens it, a group shows its entries, an entry its text
    [Fact]
    public void WikiShowsAnEntry()
    {
        string screen = PlayerTests.Play(Start + "click BtnWiki\nclick Characterbtn\nclick QIbtn\n");

        Assert.Contains("[WikiDataTitle] ~wikiQI_title", screen);
    }

    // a head-on zone on the map opens its tip
    [Fact]
    public void MapZoneOpensHeadOnTip()
    {
        string screen = PlayerTests.Play(Start + "click HeadOnShanxi\n");

        Assert.Contains("[zoneTexteHeadOnTitle] ~AutomaticProvinceControlheadontitle", screen);
    }

    // at launch the closed panels' buttons can't be clicked: the HQ's arrows, the faction panels', the pool's, the chat's, the character sheet's text arrows
    [Fact]
    public void ClosedPanelsHoldTheirButtons()
    {
        var names = new[] { "VerticalArrowA", "NextProvinceBtn", "DefileFactionNext", "DefileFactionUp", "SelectBtn", "btnCreateOfficer", "DefileLeft", "ChatGeneral", "CloseBtn", "DefileTextUp" };
        string screen = PlayerTests.Play(Start + string.Concat(names.Select(n => "click " + n + "\n")));

        foreach (var n in names) Assert.Contains("nothing to click named " + n, screen);
        Assert.False(Object.FindObjectOfType<BtnWiki>().Panel.GetComponent<WikiManager>().DefileTextUp.gameObject.activeSelf);
    }

    // the HQ's province switch opens the next province; its arrows page a province of more than twelve districts
    [Fact]
    public void ProvinceHQSwitchesAndPages()
    {
        string screen = PlayerTests.Play(Start + "click Shanxi\nclick OpenProvinceHQBtn\nclick ShowDistrictsBtns\nclick NextProvinceBtn\n");
        Assert.Contains("[TitleTxt] Zhili", screen);

        var hq = Object.FindObjectOfType<DistrictHQManager>();
        var shanxi = GameObject.Find("Shanxi").GetComponent<Province>();
        while (shanxi.ListeDistricts.Count < 12) shanxi.ListeDistricts.Add(shanxi.ListeDistricts[0]);
        shanxi.ListeDistricts.Add(GameObject.Find("Baoding").GetComponent<ProvinceSpots>());
        hq.SetList(shanxi);
        Assert.True(hq.VerticalArrowA.gameObject.activeInHierarchy);
        hq.VerticalArrowA.onClick.Invoke();
        Assert.Equal("Baoding", hq.DistrictsBtns[0].district.nom);
    }

    // a faction's panel pages to the next faction
    [Fact]
    public void FactionPanelPagesToTheNextFaction()
    {
        string screen = PlayerTests.Play(Start + "click BtnDiplomacy\nclick FactionListBtn\nclick prefabFaction\nclick DefileFactionNext\n");

        Assert.Contains("[TextenonFaction] Shanxi clique", screen.Substring(screen.IndexOf("> click DefileFactionNext")));
    }

    // the pool's SelectBtn recruits once: its panel closes with the recruit
    [Fact]
    public void SelectBtnRecruitsOnce()
    {
        string screen = PlayerTests.Play(KungJoins + "click SelectBtn\n");

        Assert.Contains("nothing to click named SelectBtn", screen);
        Assert.Equal(975, Perso("YanXishan").Influence);
    }

    // the wiki's text arrows show for a long text only, and page it
    [Fact]
    public void WikiArrowsPageALongText()
    {
        PlayerTests.Play(Start + "click BtnWiki\nclick MapNavigationbtn\n");
        var wiki = Object.FindObjectOfType<WikiManager>();
        Assert.False(wiki.DefileTextDown.gameObject.activeInHierarchy);

        wiki.RapportADefiler(new string('a', 800) + new string('b', 100));
        wiki.DefileTextDown.onClick.Invoke();
        Assert.Equal(new string('a', 10) + new string('b', 100), wiki.WikiDataTexte.text);
    }

    // the head-on panel holds its tip: a district opened over it closes it, title and text with it; it is the tutorial's head-on panel
    [Fact]
    public void HeadOnTipCloses()
    {
        string screen = PlayerTests.Play(Start + "key Escape\nclick HeadOnShanxi\nclick Taiyuan\nshow\n");

        Assert.Contains("[zoneTexteHeadOnTitle] ~AutomaticProvinceControlheadontitle", screen);
        Assert.DoesNotContain("[zoneTexteHeadOnTitle]", screen.Substring(screen.LastIndexOf("> show")));
        Assert.Same(GameSetUp.setup.HeadOnPanel, Object.FindObjectOfType<TutorialManager>().HeadonPanel);
    }

    // the head-on panel's close button closes the scenario's tip; a later tip opens it again
    [Fact]
    public void HeadOnTipClosesByItsButton()
    {
        string screen = PlayerTests.Play(Start + "key Escape\nclick CloseHeadOnBtn\nshow\nclick HeadOnShanxi\n");

        string closed = screen.Substring(screen.LastIndexOf("> show"));
        Assert.DoesNotContain("[zoneTexteHeadOnTitle]", closed.Substring(0, closed.IndexOf("> click HeadOnShanxi")));
        Assert.Contains("[zoneTexteHeadOnTitle] ~AutomaticProvinceControlheadontitle", closed);
    }

    // online, the chat's panel holds its channels and input: a message sent on a channel shows, and the panel closes
    [Fact]
    public void ChatSendsInItsPanel()
    {
        string screen = PlayerTests.Play("click btnMulti\nframes 1\nclick btnEnterTheRoom\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n"
            + "click BtnChat\nclick ChatGeneral\ntype MessageInputField hello\nkey Return\nclick CloseBtn\nclick ChatGeneral\n");

        Assert.Contains("[ConversationText] [General] ", screen);
        Assert.Contains("nothing to click named ChatGeneral", screen.Substring(screen.IndexOf("> click CloseBtn")));
    }

    // with nine characters in the roster the bar's arrows show and page it: ArrowRight moves it on by one
    [Fact]
    public void RosterArrowsPageTheBar()
    {
        var hub = (SwitchPJ_Hub)null;
        string screen = PlayerTests.Play(out _, Start, (System.Action)(() =>
        {
            hub = Object.FindObjectOfType<SwitchPJ_Hub>();
            foreach (var p in ListManager.manager.GetListPersos().Where(p => !p.isDead).Take(9)) (p.subfaction, p.HorsJeu) = (GameSetUp.setup.subFaction, false);
            hub.RefreshList();
        }), "click ArrowRight\n");

        Assert.DoesNotContain("nothing to click", screen);
        Assert.Equal(1, hub.ShowIndex);
    }

    // a faction with nobody left in play creates its first character free, as the create button shows
    [Fact]
    public void FirstCreatedCharacterCostsWhatTheButtonShows()
    {
        string screen = PlayerTests.Play(out _, Start, (System.Action)(() =>
        {
            foreach (var p in GameSetUp.setup.PJ.faction.GetListFactionMembers()) (p.HorsJeu, p.Available) = (true, false);
        }), "click CharacterPoolBtn\nclick btnCreateOfficer\n");

        Assert.Contains("[coutCreateOfficer] 0", screen);
        Assert.Equal(5, GameSetUp.setup.PJ.Partisans);
    }
}
