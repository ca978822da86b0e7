using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiComponentsTests
{
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    // on an inactive object (no Start runs), its empty references filled as the start fills a scene
    static T Off<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        Inspector.FillScene(new[] { go });
        return c;
    }

    [Fact]
    public void ChatMessageReachesItsOpenChannelNotAClosedOne()
    {
        EngineLoop.Reset();
        SoundManager.manager = Add<SoundManager>("Sound");
        SoundManager.manager.MinorSoundsOn = false;
        var go = new GameObject("Chat");
        go.AddComponent<PhotonView>();
        var chat = go.AddComponent<ChatManager>();
        chat.ListeCanaux = new List<ChatCanalBtn>();
        chat.Messages = new List<string>();
        chat.ConversationText = Add<TextMeshProUGUI>("Conversation");
        chat.MessageInputField = Add<TMP_InputField>("Input");
        chat.btnChat = Add<BtnChat>("BtnChat");
        chat.btnChat.Panel = new GameObject("Panel");
        chat.btnChat.Alert = new GameObject("Alert");
        chat.btnChat.Panel.SetActive(false);
        chat.btnChat.Alert.SetActive(false);
        foreach (string name in new[] { "ChatGeneral", "ChatGMDCCP" })
        {
            var canal = Add<ChatCanalBtn>(name);
            canal.chat = chat;
            chat.ListeCanaux.Add(canal);
        }
        chat.ListeCanaux[0].Activate();
        chat.ListeCanaux[1].Desactivate();
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.CreateRoom("Game");
        EngineLoop.Frame();

        chat.MessageInputField.text = "hello";
        chat.EnvoyerMessage();
        chat.photonView.RPC("RecevoirMessage", RpcTarget.All, "ChatGeneral", "from general\n");
        chat.photonView.RPC("RecevoirMessage", RpcTarget.All, "ChatGMDCCP", "secret\n");

        Assert.Contains("hello", chat.ConversationText.text);
        Assert.Contains("from general", chat.ConversationText.text);
        Assert.DoesNotContain("secret", chat.ConversationText.text);
        Assert.True(chat.btnChat.Alert.activeSelf);
    }

    const string Shanxi = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n";
    const string Shanghai = "click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\n";

    // the game menu's saves and options sit in its panel, which `key M` opens; a save there saves
    [Fact]
    public void GameMenuHoldsTheSaves()
    {
        string screen = PlayerTests.Play(Shanxi + "click SaveBtn\nkey M\nclick SaveBtn\n");

        Assert.Contains("nothing to click named SaveBtn", screen);
        Assert.Contains("[SavedTexte] Saved!", screen);
        Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/Data.dat"));
    }

    // the policy wiki's panel holds its close button, which closes it
    [Fact]
    public void PolicyWikiCloses()
    {
        string screen = PlayerTests.Play(Shanxi + "key Escape\nclick Taiyuan\nclick EconomyBtn\nclick CloseEconomyWikiBtn\n");

        Assert.Contains("clickable: -CloseEconomyWikiBtn", screen);
        Assert.False(Object.FindObjectOfType<PolicyWiki>().EconomyWikiPanel.activeSelf);
    }

    // the context's title and picture close with the context panel; the dialogue's text sits in the dialogue's panel
    [Fact]
    public void ContextAndDialogueTextsCloseWithTheirPanels()
    {
        string screen = PlayerTests.Play(Shanxi + "key Escape\nshow\n");

        Assert.Contains("[ContextTitre] ", screen);
        Assert.DoesNotContain("[ContextTitre]", screen.Substring(screen.LastIndexOf("> show")));
        Assert.Same(DialoguesManager.manager.PanelDialogue, DialoguesManager.manager.TextePrincipal.transform.parent.gameObject);
    }

    // the menu's load slots hold their labels: the second btnToggleSave hides both
    [Fact]
    public void LoadSlotsLabelsHideWithTheSlots()
    {
        string screen = PlayerTests.Play("click btnToggleSave\nclick btnToggleSave\nshow\n");

        Assert.Contains("[LoadTexteA] Empty slot", screen);
        Assert.DoesNotContain("[LoadTexteA]", screen.Substring(screen.LastIndexOf("> show")));
    }

    // a tooltip's text sits in its container: it goes when the pointer leaves (a faction's action, in NavigationManager's
    // infobulleMax; a pool role icon) and when Escape closes the tooltips (ListeTooltips)
    [Fact]
    public void TooltipTextsCloseWithTheirContainers()
    {
        string[] shows = PlayerTests.Play(Shanxi + "key Escape\nclick BtnDiplomacy\nclick FactionListBtn\nclick prefabFaction\nhover CircularTelegramCondemn\nhover btnClosePanelB\nshow\n"
            + "hover CircularTelegramCondemn\nkey Escape\nshow\nclick CharacterPoolBtn\nclick PickCharacter1\nhover Role1\nhover SelectBtn\nshow\n").Split("> show");

        Assert.Contains("[zoneTexteInfobulleMax] ~CircularTelegramCondemn", shows[0]);
        Assert.DoesNotContain("zoneTexteInfobulleMax", shows[1].Substring(0, shows[1].IndexOf("> hover")));
        Assert.DoesNotContain("zoneTexteInfobulleMax", shows[2].Substring(0, shows[2].IndexOf("> click")));
        Assert.Contains("~statesmanrole", shows[2]);
        Assert.DoesNotContain("statesmanrole", shows[3]);
    }

    // an association's badge holds its button: a police precinct has no delegate, so no DelegateSentBtn
    [Fact]
    public void AssociationBadgesHoldTheirButtons()
    {
        string screen = PlayerTests.Play(Shanghai + "click Police\nclick BtnOrga\nclick DelegateSentBtn\n");

        Assert.Contains("nothing to click named DelegateSentBtn", screen);
    }

    // the city map's buttons open their association (Zhabei's is ActionsManager's ZhabeiTchonOnMap); ShanxiTraining shows none
    [Fact]
    public void CityMapButtonOpensItsAssociation()
    {
        Assert.Contains("nothing to click named ZhabeiTchonOnMap", PlayerTests.Play(Shanxi + "click ZhabeiTchonOnMap\n"));
        PlayerTests.Play(Shanghai + "click Shanxi\nclick ShanghaiVille\nclick EnterCityBtn\nkey Escape\nclick ZhabeiDistrictOnMapBtn\n");

        var panel = NavigationManager.manager.AssociationPanel.GetComponent<PanelAssociationManager>();
        Assert.True(panel.gameObject.activeInHierarchy);
        Assert.Equal("ZhabeiDistrict", panel.association.nom);
        Assert.Same(panel.association.OnMapBtn, ActionsManager.manager.ZhabeiTchonOnMap);
    }
}
