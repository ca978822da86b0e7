/*
 * Provides a slide-in multiplayer chat panel. A button toggles the panel, and Update slides it
 * right until it reaches MaxHorizontalPosition. Messages typed locally are formatted, added to
 * Messages and sent to other players through a Photon RPC. Local and received messages both go
 * through RaffraichirConversation, which redraws only the tail of the history, and Alert flags
 * unseen messages while the panel is hidden.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;

public class MainRoomChat : MonoBehaviourPunCallbacks
{
    // Chat Parameters


    public Button HideShowChatBtn;
    public float HorizontalSpeed = 1f;
    public float MaxHorizontalPosition;
    public bool chatIsShowned;
    public bool isComing;
    public Vector2 StartingPosition;
    /// <summary>
    /// rectTransform is taken from the toggle button, and Start must run before HideShow or Update
    /// use it.
    /// </summary>
    private RectTransform rectTransform;

    public GameObject Alert;
    public TMP_InputField MessageInputField;
    public TextMeshProUGUI ConversationText;
    public TextMeshProUGUI TypedText;
    public List<string> Messages;


    // Use this for initialization
    void Start()
    {
        rectTransform = HideShowChatBtn.GetComponent<RectTransform>();
        HideShowChatBtn.onClick.AddListener(HideShow);
    }


    /// <summary>
    /// Tout ce qui concerne le chat ici en bas
    /// </summary>

    private void HideShow()
    {
        // The first press starts the slide, and a press while the panel is shown snaps it back to
        // StartingPosition at once. Presses during the slide do nothing.
        if (!isComing && !chatIsShowned)
        {
            isComing = true;
        }
        else if (chatIsShowned)
        {
            ResetMarquePage();
            isComing = false;
            chatIsShowned = false;
            SoundManager.manager.MakeClicSound();
        }
    }


    public void ResetMarquePage()
    {
        rectTransform.anchoredPosition = StartingPosition;
    }

    public void SendMessage()
    {
        SoundManager.manager.MakeNewMessageSound();
        Alert.SetActive(false);
        string Message = MessageInputField.text;

        // Longer messages are cut to their first 239 characters.
        if (Message.Length > 240)
        {
            Message = Message.Substring(0, 239);
        }

        // Rich-text tags colour the sender's nickname, and the trailing newline is what
        // RaffraichirConversation counts as a line.
        Message = "<color=yellow><b>" + PhotonNetwork.NickName + "</b>:</color> " + Message + "\n";
        Messages.Add(Message);
        RaffraichirConversation();

        if (PhotonNetwork.IsConnected)
        {
            // The message is sent only to the other players because it was already added locally.
            photonView.RPC("UpdateMessagerie", RpcTarget.Others, Message);
        }

        MessageInputField.text = "";
        MessageInputField.Select();
    }

    void RaffraichirConversation()
    {
        ConversationText.text = "";

        int StartSlot = 0;

        int i = 0;

        string text = "";

        // At most the last 10 messages are shown; with 15 messages, display starts at slot 5.
        if (Messages.Count - 10 > 0)
        {
            StartSlot = Messages.Count - 10;
            Debug.Log("START SLOT : " + StartSlot.ToString());
        }
        else
        {
            Debug.Log("MESSAGES COUNT : " + Messages.Count.ToString());
        }


        int lines = 0;

        i = 0;

        foreach (string str in Messages)
        {
            if (i >= StartSlot)
            {
                lines += Regex.Matches(str, "\n").Count;
            }
            i += 1;

        }

        // More of the oldest shown messages are dropped as the line count grows: over 32 lines
        // drops 5 more, over 24 drops 4, and over 20 drops 2.
        if (lines > 32)
        {
            StartSlot += 5;

        }
        else if (lines > 24)
        {
            StartSlot += 4;

        }
        else if (lines > 24)
        {
            StartSlot += 3;
        }
        else if (lines > 20)
        {
            StartSlot += 2;
        }

        if (StartSlot > Messages.Count)
        {
            StartSlot = Messages.Count;
        }


        i = 0;

        foreach (string str in Messages)
        {
            if (i >= StartSlot)
            {
                text += str;
                Debug.Log(str);
            }

            i += 1;
        }

        // When the text exceeds 2000 characters, only its last 1999 are kept.
        if (text.Length > 2000)
        {
            text = text.Substring(text.Length - 1999);
        }

        ConversationText.text = text;
    }

    [PunRPC]
    void UpdateMessagerie(string message)
    {
        Messages.Add(message);
        RaffraichirConversation();

        if (!chatIsShowned)
        {
            SoundManager.manager.MakeNewMessageSound();
            Alert.SetActive(true);
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (isComing)
        {
            Vector2 Position = rectTransform.anchoredPosition;

            //move the page
            if (Position.x < MaxHorizontalPosition)
            {
                // Movement is scaled by deltaTime and 100, so a HorizontalSpeed of 1 moves about
                // 100 units per second.
                Position.x += HorizontalSpeed * Time.deltaTime * 100f;
                rectTransform.anchoredPosition = Position;
            }

            if (Position.x >= MaxHorizontalPosition)
            {
                isComing = false;
                chatIsShowned = true;
                Alert.SetActive(false);


                MessageInputField.Select();
            }
        }


        // Return sends a message only while the panel is fully shown.
        if (Input.GetKeyDown(KeyCode.Return) && chatIsShowned == true)
        {
            SendMessage();
        }

    }
}
