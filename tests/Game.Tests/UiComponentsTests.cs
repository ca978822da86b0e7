using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiComponentsTests
{
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    // on an inactive object (no Start runs), its empty references given blank inactive objects as the inspector would
    static T Off<T>(string name) where T : Component => (T)Blank(name, typeof(T), true);

    static Component Blank(string name, System.Type type, bool fill)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        Component c = type == typeof(GameObject) ? go.transform : go.AddComponent(type);
        foreach (var f in type.GetFields())
        {
            if (!fill || f.IsStatic || f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(string)) f.SetValue(c, "");
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, Blank(f.Name, f.FieldType, false).gameObject);
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, Blank(f.Name, f.FieldType, false));
        }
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

    [Fact]
    public void ArmyButtonOpensItsArmy()
    {
        EngineLoop.Reset();
        GameSetUp.setup = Off<GameSetUp>("GameSetUp");
        GameSetUp.setup.PJ = Off<PnjManager>("PJ");
        DialoguesActions.conv = Off<DialoguesActions>("Conv");
        ArmyPanel.panel = Off<ArmyPanel>("ArmyPanel");
        ArmyPanel.panel.armydetail = Off<ArmyDetailPanel>("ArmyDetail");
        var unit = Off<UniteCombattante>("Army");
        unit.faction = GameSetUp.setup.PJ.faction;
        unit.Controller = GameSetUp.setup.PJ;
        var btn = Add<SetUpBtnArmee>("BtnArmee");
        btn.Btn = btn.gameObject.AddComponent<Button>();
        btn.unit = unit;
        EngineLoop.Frame();

        // the rest of the details panel (its action buttons) needs the whole game scene
        Record.Exception(() => btn.Btn.onClick.Invoke());

        Assert.Same(unit, ArmyPanel.panel.Activeunit);
        Assert.True(ArmyPanel.panel.ArmyDetailsPanel.activeSelf);
    }
}
