/*
 * Drives a lobby screen over Photon PUN. It picks and stores a player nickname, connects to the
 * master server, and either creates a randomly named four-player room or lists the rooms the lobby
 * reports. Room list callbacks pass through a name-keyed cache of RoomInfo. One button prefab is
 * instantiated per cached room under MultiPanel and tracked so it can be destroyed on the next
 * rebuild. Awake must run before any list callback because it creates both dictionaries, and
 * Update toggles the leave, refresh and new-room buttons every frame from the master-client flag.
 */
using ExitGames.Client.Photon;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PhotonManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// PlayerPrefs key under which the nickname is kept between sessions. SetDefaultPlayerName
    /// reads it, and SaveName, SetPlayerName and ValueChangeCheck write it.
    /// </summary>
    private const string playerNamePrefKey = "PlayerName";
    public string gameVersion; //like a unique release version that the server will use to match players
    public TextMeshProUGUI txtSatusConnexion;
    public TMP_InputField nameInputField;

    public TextMeshProUGUI PlayerNameTmp;
    public TextMeshProUGUI LabelTmp;
    public randomChinesName ChineseDefaultName;
    public Button changeName;
    public Button btnEnterTheRoom;
    public Button btnRefresh;
    public Button btnLeaveRoom;
    public Button btnNewRoom;
    /// <summary>
    /// Rooms known from OnRoomListUpdate, keyed by room name. An entry is replaced when its room is
    /// reported again and removed when the room closes, hides or is dropped from the list.
    /// </summary>
    private Dictionary<string, RoomInfo> cachedRoomList;
    /// <summary>
    /// List buttons keyed by room name. UpdateRoomListView fills it with Add, so ClearRoomListView
    /// must empty it first, or a room name already present would make Add throw.
    /// </summary>
    private Dictionary<string, GameObject> roomListEntries;
    /// <summary>
    /// Created on the first OnJoinedRoom if it is still null.
    /// </summary>
    private Dictionary<int, GameObject> playerListEntries;
    public GameObject RoomListEntryPrefab;
    public GameObject MultiPanel;
    /// <summary>
    /// Word lists for room names. When RoomNamePartOne has entries, GenerateDumbRoomName also
    /// indexes RoomNamePartTwo, so both need at least one entry.
    /// </summary>
    public List<string> RoomNamePartOne;
    public List<string> RoomNamePartTwo;

    private void Awake()
    {
        // #Critical
        // this makes sure we can use PhotonNetwork.LoadLevel() on the master client and all clients in the same room sync their level automatically
        PhotonNetwork.AutomaticallySyncScene = true;
        //https://doc.photonengine.com/fr-fr/pun/current/lobby-and-matchmaking/lobby-statistics#lobby-statistics
        PhotonNetwork.NetworkingClient.EnableLobbyStatistics = true;
        // Both dictionaries are built here, before Start or any PUN callback can reach
        // ClearRoomListView or UpdateCachedRoomList.
        cachedRoomList = new Dictionary<string, RoomInfo>();
        roomListEntries = new Dictionary<string, GameObject>();

        // Drops any existing connection, so the screen starts offline until Connect is called.
        PhotonNetwork.Disconnect();
    }

    // Start is called before the first frame update
    private void Start()
    {
        // The name is set before the listeners are attached, so writing nameInputField.text here
        // does not fire ValueChangeCheck.
        SetDefaultPlayerName();

        changeName.onClick.AddListener(() =>
        {
            SaveName();
        });
        btnRefresh.onClick.AddListener(() =>
        {
            RefreshList();
        });
        btnLeaveRoom.onClick.AddListener(() =>
        {
            LeaveRoom();
        });
        btnNewRoom.onClick.AddListener(() =>
        {
            CreateNewRoom();
        });
        // Every edit of the field saves the name through ValueChangeCheck, separately from the
        // changeName button.
        nameInputField.onValueChanged.AddListener(a =>
        {
            ValueChangeCheck();
        });
    }
    /// <summary>
    /// A stored name wins over a random one. The first random name only fills the field for a
    /// moment, because both branches overwrite it.
    /// </summary>
    public void SetDefaultPlayerName()
    {
        string RandomPlayerName = ChineseDefaultName.SetRandomPlayeeName();
        nameInputField.text = RandomPlayerName;
        if (PlayerPrefs.HasKey(playerNamePrefKey))
        {
            PhotonNetwork.NickName = PlayerPrefs.GetString(playerNamePrefKey);
            nameInputField.text = PhotonNetwork.NickName;
            return;
        }
        else
        {
            // Without a saved key, a second random name becomes the nickname, but nothing writes
            // it to PlayerPrefs here.
            PhotonNetwork.NickName = ChineseDefaultName.SetRandomPlayeeName();
            nameInputField.text = PhotonNetwork.NickName;
        }
    }
    public void SaveName()
    {
        PhotonNetwork.NickName = nameInputField.text;
        PlayerPrefs.SetString(playerNamePrefKey, nameInputField.text);
        Debug.Log(PhotonNetwork.NickName);
        LabelTmp.text = "Name saved!";
        // Hides the button after one save; typing in the field still saves through
        // ValueChangeCheck.
        changeName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only writes PlayerPrefs and leaves PhotonNetwork.NickName as it is.
    /// </summary>
    public void SetPlayerName(string newname)
    {
        PlayerPrefs.SetString(playerNamePrefKey, newname);
    }
    public void ValueChangeCheck()
    {
        // Empty text is skipped, so clearing the field keeps the last non-empty nickname both in
        // memory and in PlayerPrefs.
        if (nameInputField.text != "")
        {
            PhotonNetwork.NickName = nameInputField.text;
            PlayerPrefs.SetString(playerNamePrefKey, nameInputField.text);
        }
    }
    public override void OnConnectedToMaster()
    {
        txtSatusConnexion.text = "Connection status: connected to master";
        Debug.Log("PUN Basics Tutorial/Launcher: OnConnectedToMaster() was called by PUN");
        // Room handling starts here, once ConnectUsingSettings has reached the master server.
        DisplayRoomListOrCreateOne();
    }

    public void OnDisconnected()
    {
        txtSatusConnexion.text = "Connection status: Caramba! You have been Disconnected!";
    }
    public override void OnCreateRoomFailed(short returnCode, string message)
    {
        txtSatusConnexion.text = string.Format("Room creation failed with error code {0} and error message {1}", returnCode, message);
        //when a room creation failed for example
        Debug.LogErrorFormat("Room creation failed with error code {0} and error message {1}", returnCode, message);
    }
    public override void OnLeftRoom()
    {
        txtSatusConnexion.text = "Connection status: Ciao Comrade!";
        Debug.Log("bye bye");
    }

    public override void OnCreatedRoom()
    {
        Debug.Log("room created");
    }



    /// <summary>
    /// Rebuilds the whole view on each update. Old buttons are destroyed first, the cache takes in
    /// the changed rooms, then every cached room gets a new button.
    /// </summary>
    public override void OnRoomListUpdate(List<RoomInfo> roomList)
    {
        ClearRoomListView();
        UpdateCachedRoomList(roomList);
        UpdateRoomListView();
        Debug.Log("yo Update 1");
    }

    public override void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics)
    {
        Debug.Log("How Many Players :" + PhotonNetwork.CountOfPlayers);
    }
    public override void OnJoinedRoom()
    {
        // Every object tagged PrefabsToClean is destroyed and the room cache is emptied before the
        // enter button is shown for the joined room.
        GameObject[] prefabstoClean = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (GameObject prefabs in prefabstoClean)
        {
            Destroy(prefabs);
        }
        cachedRoomList.Clear();
        if (playerListEntries == null)
        {
            playerListEntries = new Dictionary<int, GameObject>();
        }

        foreach (Photon.Realtime.Player p in PhotonNetwork.PlayerList)
        {
        }
        // A room joined from its entry is entered like the one created (btnRefresh hid the button).
        btnEnterTheRoom.gameObject.SetActive(true);
        btnEnterTheRoom.GetComponentInChildren<TextMeshProUGUI>().text = "Enter " + PhotonNetwork.CurrentRoom.Name + " room";
    }

    public void Connect()
    {
        txtSatusConnexion.text = "Connection status: trying to connect...";
        // Returns early when already connected. Otherwise ConnectUsingSettings only starts the
        // connection, so the two checks after it read the state at call time, and the outcome
        // arrives through OnConnectedToMaster.
        if (PhotonNetwork.IsConnected)
        {
            Debug.Log("est connecté");
            return;
        }
        // Set before ConnectUsingSettings so the version goes with this connection.
        PhotonNetwork.GameVersion = this.gameVersion;
        PhotonNetwork.ConnectUsingSettings();
        if (PhotonNetwork.IsConnected)
        {
            txtSatusConnexion.text = "Connection status: connected";
        }
        if (PhotonNetwork.IsConnectedAndReady)
        {
            txtSatusConnexion.text += " and ready!";
        }
    }

    public void LeaveRoom()
    {
        // Hides the enter button before leaving, so it no longer names the room being left.
        btnEnterTheRoom.gameObject.SetActive(false);
        PhotonNetwork.LeaveRoom(true);
    }

    /// <summary>
    /// CountOfRooms comes from the lobby statistics enabled in Awake. With zero rooms a new room is
    /// requested at once, for example "Jade " + "Dragons" gives "Jade Dragons"; otherwise the
    /// cached list is drawn.
    /// </summary>
    public void DisplayRoomListOrCreateOne()
    {
        if (PhotonNetwork.CountOfRooms == 0)
        {
            txtSatusConnexion.text = "Connection status: they are no rooms";
            string randomRoomName = GenerateDumbRoomName();
            // Four players, open and visible so other clients see it in the lobby list, with user
            // IDs published to room members.
            RoomOptions options = new RoomOptions { MaxPlayers = 4, IsOpen = true, IsVisible = true, PublishUserId = true };
            PhotonNetwork.CreateRoom(randomRoomName, options, null);
            // Set right after the request, before OnCreatedRoom or OnCreateRoomFailed reports the
            // result.
            txtSatusConnexion.text = "Connection status: a new room has been created for you==> " + randomRoomName;
            if (btnEnterTheRoom != null)
            {
                btnEnterTheRoom.gameObject.SetActive(true);
                btnEnterTheRoom.interactable = true;
                btnEnterTheRoom.GetComponentInChildren<TextMeshProUGUI>().text = "Enter " + randomRoomName + " room";
            }
        }
        else
        {
            UpdateRoomListView();
            Debug.Log("nbre of rooms =" + PhotonNetwork.CountOfRooms);
        }
    }
    /// <summary>
    /// The same room request as in DisplayRoomListOrCreateOne, run from btnNewRoom whatever the
    /// current room count is.
    /// </summary>
    private void CreateNewRoom()
    {
        string randomRoomName = GenerateDumbRoomName();
        RoomOptions options = new RoomOptions { MaxPlayers = 4, IsOpen = true, IsVisible = true, PublishUserId = true };
        PhotonNetwork.CreateRoom(randomRoomName, options, null);
        txtSatusConnexion.text = "Connection status: a new room has been created for you==> " + randomRoomName;
        if (btnEnterTheRoom != null)
        {
            btnEnterTheRoom.gameObject.SetActive(true);
            btnEnterTheRoom.interactable = true;
            btnEnterTheRoom.GetComponentInChildren<TextMeshProUGUI>().text = "Enter " + randomRoomName + " room";
        }
    }
    /// <summary>
    /// Joins one random entry from each list with no separator, so any spacing comes from the first
    /// part: "Wild " + "Stars" gives "Wild Stars". Integer Random.Range excludes its upper bound,
    /// so both indices stay inside their lists.
    /// </summary>
    private string GenerateDumbRoomName()
    {
        string name = "";
        int rd1 = 0;
        int rd2 = 0;
        if (RoomNamePartOne.Count > 0)
        {
            rd1 = Random.Range(0, RoomNamePartOne.Count);
            rd2 = Random.Range(0, RoomNamePartTwo.Count);
            name = RoomNamePartOne[rd1] + RoomNamePartTwo[rd2];
        }
        else
        {
            // Built-in word lists, used only when RoomNamePartOne is empty.
            string[] RoomPartOne = new string[] { "Flying ", "Wild ", "Water ", "Jade ", "Stone ", "Bold ", "Fire ", "Earth ", "Shiny ", "Wood ", "White ", "Yellow ", "Carbon ", "Fiber ", "Steel ", "Stealth ", "Iron ", "Rusty ", "Golden ", "Red ", "Roosters & ", "Dogs & ", "Pigs & ", "Rats & ", "Oxs & ", "Tigers & ", "Rabbits & ", "Dragons & ", "Snakes & ", "Horses & ", "Goats & ", "Monkeys & ", "The Rise of the ", "Cloaks & " };
            string[] roomPartTwo = new string[] { "Boars", "Roosters", "Dogs", "Pigs", "Rats", "Oxs", "Tigers", "Rabbits", "Dragons", "Snakes", "Horses", "Goats", "Monkeys", "Daggers", "Swords", "Stars", "Suns", "Moon", "Dudes", "Caverns", "Donkeys", "Weathermen", "Widows", "Sons of the Revenge" };
            rd1 = Random.Range(0, RoomPartOne.Length);
            rd2 = Random.Range(0, roomPartTwo.Length);
            name = RoomPartOne[rd1] + roomPartTwo[rd2];
        }
        return name;
    }
    private void ClearRoomListView()
    {
        // Destroy takes effect at the end of the frame, while the dictionary is emptied at once,
        // so new buttons can be added under the same names straight away.
        foreach (GameObject entry in roomListEntries.Values)
        {
            Destroy(entry);
        }
        roomListEntries.Clear();
    }
    /// <summary>
    /// Entries that are closed, hidden or flagged RemovedFromList leave the cache. Any other entry
    /// is added or replaces the stored one, so a room reported twice keeps its latest info.
    /// </summary>
    private void UpdateCachedRoomList(List<RoomInfo> roomList)
    {
        foreach (RoomInfo info in roomList)
        {
            // Remove room from cached room list if it got closed, became invisible or was marked as removed
            if (!info.IsOpen || !info.IsVisible || info.RemovedFromList)
            {
                if (cachedRoomList.ContainsKey(info.Name))
                {
                    cachedRoomList.Remove(info.Name);
                }

                continue;
            }
            // Update cached room info
            if (cachedRoomList.ContainsKey(info.Name))
            {
                cachedRoomList[info.Name] = info;
            }
            else
            {
                // Add new room info to cache
                cachedRoomList.Add(info.Name, info);
            }
        }
    }
    private void UpdateRoomListView()
    {
        // Joins the lobby when not in one, because room list updates only come through a lobby.
        // The buttons drawn below come from the current cache.
        if (!PhotonNetwork.InLobby)
        {
            PhotonNetwork.JoinLobby();
        }
        txtSatusConnexion.text = "Rooms List : " + cachedRoomList.Count;
        // Buttons stack downward from y = 150 in steps of 75: the first goes at 150, the second at
        // 75 and the third at 0.
        float posx = 150;
        foreach (RoomInfo info in cachedRoomList.Values)
        {
            txtSatusConnexion.text += info.Name + " , ";
            GameObject entry = Instantiate(RoomListEntryPrefab, new Vector3(0, 0, 0), Quaternion.identity);
            entry.transform.SetParent(MultiPanel.transform);
            entry.GetComponent<RectTransform>().localPosition = new Vector3(0, posx, 0);
            entry.GetComponent<RoomButton>().Initialize(info.Name, (byte)info.PlayerCount, (byte)info.MaxPlayers);

            roomListEntries.Add(info.Name, entry);
            posx = posx - 75;

        }
    }


    private void RefreshList()
    {
        btnEnterTheRoom.gameObject.SetActive(false);
        // Reports the player count and master flag before acting on them.
        txtSatusConnexion.text = "Players not in a room " + PhotonNetwork.CountOfPlayersOnMaster;
        txtSatusConnexion.text += "\nPlayers is Master Client " + PhotonNetwork.IsMasterClient;
        // A master client first asks to leave its current room.
        if (PhotonNetwork.IsMasterClient)
        {
            txtSatusConnexion.text += "\nCurrent Room " + PhotonNetwork.CurrentRoom;
            PhotonNetwork.LeaveRoom(true);
        }
        // If any rooms exist, the list is rebuilt and nothing else happens.
        if (PhotonNetwork.CountOfRooms > 0)
        {
            ClearRoomListView();
            UpdateRoomListView();
            return;
        }
        // With no rooms, a client that is not master client requests a new random room, as
        // CreateNewRoom does.
        if (PhotonNetwork.CountOfRooms == 0 && PhotonNetwork.IsMasterClient == false)
        {
            string randomRoomName = GenerateDumbRoomName();
            RoomOptions options = new RoomOptions { MaxPlayers = 4, IsOpen = true, IsVisible = true, PublishUserId = true };
            PhotonNetwork.CreateRoom(randomRoomName, options, null);
            txtSatusConnexion.text = "Connection status: a new room has been created for you==> " + randomRoomName;
            if (btnEnterTheRoom != null)
            {
                btnEnterTheRoom.gameObject.SetActive(true);
                btnEnterTheRoom.interactable = true;
                btnEnterTheRoom.GetComponentInChildren<TextMeshProUGUI>().text = "Enter " +randomRoomName + " room";
            }
        }
    }

    /// <summary>
    /// Every frame, a master client sees only the leave button, and any other client sees refresh
    /// and new room instead.
    /// </summary>
    private void Update()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            btnLeaveRoom.gameObject.SetActive(true);
            btnRefresh.gameObject.SetActive(false);
            btnNewRoom.gameObject.SetActive(false);

        }
        else
        {
            btnLeaveRoom.gameObject.SetActive(false);
            btnRefresh.gameObject.SetActive(true);
            btnNewRoom.gameObject.SetActive(true);
        }
    }
}
