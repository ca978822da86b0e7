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

    // the army list (shown when the details close) opens the army of the row clicked: the last row, Zhili's
    [Fact]
    public void ArmyButtonOpensItsArmy()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nclick Taiyuan/Armee1Token\nclick Inspect\n"
            + "click CloseAmyDetailsBtn\nclick BtnArmee\n");

        Assert.Equal("ZhiliArmyA", ArmyPanel.panel.Activeunit.nom);
        Assert.True(ArmyPanel.panel.ArmyDetailsPanel.activeInHierarchy);
    }
}
