// Tests of the character panels as the start joins them: roster bar, pool, resource exchange, gifts, faction list, chat, wiki, head-on tips.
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
        string screen = PlayerTests.Play(KungJoins + "click FactionListBtn\nclick prefabFaction\nclick CircularTelegramCondemn\n");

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
}
