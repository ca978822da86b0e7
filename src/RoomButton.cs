using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

/// <summary>
/// One line of the lobby's room list (PhotonManager.UpdateRoomListView): the room and its players;
/// a click joins the room. A full room can't be clicked.
/// </summary>
public class RoomButton : MonoBehaviour
{
    public Button Btn;
    public TextMeshProUGUI RoomNameText;
    public TextMeshProUGUI RoomPlayersText;
    private string roomName;

    void Start()
    {
        Btn.onClick.AddListener(JoinRoom);
    }

    public void Initialize(string name, byte players, byte maxPlayers)
    {
        roomName = name;
        RoomNameText.text = name;
        RoomPlayersText.text = players + " / " + maxPlayers;
        // MaxPlayers 0 means no limit for Photon.
        Btn.interactable = maxPlayers == 0 || players < maxPlayers;
    }

    void JoinRoom()
    {
        PhotonNetwork.JoinRoom(roomName);
    }
}
