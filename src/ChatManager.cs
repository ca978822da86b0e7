using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

/// <summary>
/// In-game chat. GameSetUp opens the channels of the played side (ListeCanaux) and closes the
/// others; a message typed on the selected channel goes by RPC to every player and shows only where
/// that channel is open. Sits on an object that stays active (with a PhotonView); BtnChat opens
/// its Panel and carries the alert.
/// </summary>
public class ChatManager : MonoBehaviourPunCallbacks
{
    public static ChatManager manager;

    public List<ChatCanalBtn> ListeCanaux;
    public ChatCanalBtn CanalActif;
    public BtnChat btnChat;
    public Button CloseBtn;
    public TMP_InputField MessageInputField;
    public TextMeshProUGUI ConversationText;
    public List<string> Messages;

    void Awake()
    {
        manager = this;
    }

    void Start()
    {
        CloseBtn.onClick.AddListener(ClosePanel);
    }

    void ClosePanel()
    {
        SoundManager.manager.MakeClicSound();
        btnChat.Panel.SetActive(false);
    }

    /// <summary>
    /// Sends the typed text on the selected channel; nothing is sent on a closed channel.
    /// </summary>
    public void EnvoyerMessage()
    {
        string Message = MessageInputField.text;
        if (Message == "" || CanalActif == null || !CanalActif.gameObject.activeSelf) { return; }
        if (Message.Length > 240) { Message = Message.Substring(0, 239); }
        Message = "<color=yellow><b>" + PhotonNetwork.NickName + "</b>:</color> " + Message + "\n";

        if (PhotonNetwork.InRoom)
        {
            photonView.RPC("RecevoirMessage", RpcTarget.All, CanalActif.gameObject.name, Message);
        }
        else
        {
            RecevoirMessage(CanalActif.gameObject.name, Message);
        }
        MessageInputField.text = "";
    }

    /// <summary>
    /// Every player receives every message; a side whose channel of that name is closed drops it.
    /// </summary>
    [PunRPC]
    void RecevoirMessage(string canal, string message)
    {
        ChatCanalBtn btn = ListeCanaux.Find(c => c.gameObject.name == canal);
        if (btn == null || !btn.gameObject.activeSelf) { return; }

        Messages.Add("[" + canal.Replace("Chat", "") + "] " + message);
        if (Messages.Count > 30) { Messages.RemoveAt(0); }
        ConversationText.text = string.Join("", Messages);

        if (!btnChat.Panel.activeSelf)
        {
            SoundManager.manager.MakeNewMessageSound();
            btnChat.Alert.SetActive(true);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) && btnChat.Panel.activeInHierarchy)
        {
            EnvoyerMessage();
        }
    }
}
