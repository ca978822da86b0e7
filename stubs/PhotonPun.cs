// Stand-in for Photon PUN 2 (Photon.Pun): PhotonNetwork plays the game server in-process for this one
// client. Operations (connect, lobby, create/join/leave room) answer in the next frame through the
// MonoBehaviourPunCallbacks callbacks of every live, enabled component, as Photon's dispatch does.
// A room's master client is its first player. PhotonView.RPC calls the [PunRPC] methods
// of the view's GameObject at once for every target that includes this client (MasterClient: only on the master).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public enum RpcTarget { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

    public class MonoBehaviourPun : MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviourPun
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnRoomListUpdate(List<RoomInfo> roomList) { }
        public virtual void OnLobbyStatisticsUpdate(List<TypedLobbyInfo> lobbyStatistics) { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
        public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
    }

    public class PhotonView : MonoBehaviour
    {
        private static int lastViewId;
        private int viewId;
        /// <summary>
        /// In this stub, a view whose ViewID is 0 gets the next number from a static counter the
        /// first time it is read. In PUN, the getter only returns the stored ID, which comes from
        /// scene setup, instantiation or AllocateViewID.
        /// </summary>
        public int ViewID { get { if (viewId == 0) viewId = ++lastViewId; return viewId; } set { viewId = value; } }

        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            if (PhotonNetwork.CanSendRpc(methodName) && target != RpcTarget.Others && target != RpcTarget.OthersBuffered
                && (target != RpcTarget.MasterClient || PhotonNetwork.IsMasterClient))
                ExecuteRpc(methodName, parameters ?? new object[0]);
        }

        public void RPC(string methodName, Player targetPlayer, params object[] parameters)
        {
            if (PhotonNetwork.CanSendRpc(methodName) && targetPlayer != null && targetPlayer.IsLocal)
                ExecuteRpc(methodName, parameters ?? new object[0]);
        }

        // as PUN: every component of this GameObject with a [PunRPC] method of that name whose parameters fit
        private void ExecuteRpc(string methodName, object[] args)
        {
            int found = 0;
            var receivers = new List<(MonoBehaviour, MethodInfo)>();
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
            {
                if (mb == null) continue;
                foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (m.Name != methodName || !m.IsDefined(typeof(PunRPC), true)) continue;
                    found++;
                    ParameterInfo[] ps = m.GetParameters();
                    // The parameter count must match exactly. So a method with PhotonMessageInfo
                    // as its last parameter is reported as having wrong parameters here, although
                    // PUN accepts that optional parameter and fills it in.
                    bool fits = ps.Length == args.Length;
                    for (int i = 0; fits && i < ps.Length; i++)
                        fits = args[i] == null || ps[i].ParameterType.IsAssignableFrom(args[i].GetType());
                    if (fits) receivers.Add((mb, m));
                }
            }
            string argsString = string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name));
            if (receivers.Count == 0 && found == 0)
                Debug.LogError(string.Format("RPC method '{0}({2})' not found on object with PhotonView {1}. Implement as non-static. Apply [PunRPC]. Components on children are not found. Return type must be void or IEnumerator (if you enable RunRpcCoroutines). RPCs are a one-way message.", methodName, ViewID, argsString));
            else if (receivers.Count == 0)
                Debug.LogError(string.Format("RPC method '{0}' found on object with PhotonView {1} but has wrong parameters. Implement as '{0}({2})'. PhotonMessageInfo is optional as final parameter.Return type must be void or IEnumerator (if you enable RunRpcCoroutines).", methodName, ViewID, argsString));
            else if (receivers.Count > 1)
                Debug.LogError(string.Format("RPC method '{0}({2})' found {1}x on object with PhotonView {3}. Only one component should implement it.Return type must be void or IEnumerator (if you enable RunRpcCoroutines).", methodName, receivers.Count, argsString, ViewID));
            foreach ((MonoBehaviour mb, MethodInfo m) in receivers)
            {
                object result;
                try { result = m.Invoke(mb, args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                // An IEnumerator result always starts as a coroutine here. PUN does this only
                // while PhotonNetwork.RunRpcCoroutines is true.
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
        }
    }

    public static class PhotonNetwork
    {
        private enum State { Disconnected, Connecting, Master, JoiningLobby, Lobby, Joining, Joined, Leaving }
        private static State state;
        private static bool offline;
        private static Room room;
        private static readonly List<Room> rooms = new List<Room>();
        private static List<Action> pending = new List<Action>();
        private static PhotonHandler handler;

        public static string GameVersion;
        public static bool AutomaticallySyncScene;
        public static readonly LoadBalancingClient NetworkingClient = new LoadBalancingClient();
        public static readonly Player LocalPlayer = new Player();
        public static string NickName { get => LocalPlayer.NickName; set => LocalPlayer.NickName = value; }

        // true: connected at once (no server), OnConnectedToMaster at once, rooms stay off the server's list
        public static bool OfflineMode
        {
            get => offline;
            set
            {
                if (value == offline) return;
                if (value && IsConnected) { Debug.LogError("Can't start OFFLINE mode while connected!"); return; }
                if (!value) { Disconnect(); return; }
                offline = true;
                state = State.Master;
                Call(c => c.OnConnectedToMaster());
            }
        }

        public static bool IsConnected => state != State.Disconnected;
        public static bool IsConnectedAndReady => state == State.Master || state == State.Lobby || state == State.Joined;
        public static bool InLobby => state == State.Lobby;
        public static bool InRoom => state == State.Joined;
        public static bool IsMasterClient => offline || LocalPlayer.IsMasterClient;
        public static Room CurrentRoom => room;
        public static Player[] PlayerList => room == null ? new Player[0] : room.players.OrderBy(p => p.ActorNumber).ToArray();
        public static int CountOfRooms => rooms.Count;
        /// <summary>
        /// This count is derived from the local client alone. In PUN it comes from the server's
        /// statistics for all players.
        /// </summary>
        public static int CountOfPlayersOnMaster => IsConnected && room == null ? 1 : 0;
        public static int CountOfPlayers => CountOfPlayersOnMaster + rooms.Sum(r => r.PlayerCount);

        public static bool ConnectUsingSettings()
        {
            if (state != State.Disconnected)
            {
                Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + state);
                return false;
            }
            state = State.Connecting;
            Later(() => { if (state == State.Connecting) { state = State.Master; Call(c => c.OnConnectedToMaster()); } });
            return true;
        }

        public static void Disconnect()
        {
            bool wasInRoom = room != null;
            if (wasInRoom) QuitRoom();
            // No OnDisconnected callback follows, and this stub's callbacks class declares none.
            // PUN reports a disconnect through OnDisconnected.
            state = State.Disconnected;
            offline = false;
            if (wasInRoom) Later(() => Call(c => c.OnLeftRoom()));
        }

        public static bool JoinLobby()
        {
            if (!OnMaster("JoinLobby")) return false;
            state = State.JoiningLobby;
            Later(() =>
            {
                if (state != State.JoiningLobby) return;
                state = State.Lobby;
                // Only the room list is delivered here. PUN first calls OnJoinedLobby, which this
                // stub's callbacks class does not declare.
                Call(c => c.OnRoomListUpdate(rooms.Where(r => r.IsVisible).Cast<RoomInfo>().ToList()));
                if (NetworkingClient.EnableLobbyStatistics) Call(c => c.OnLobbyStatisticsUpdate(new List<TypedLobbyInfo> { new TypedLobbyInfo() }));
            });
            return true;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null, TypedLobby typedLobby = null)
            => Matchmaking("CreateRoom", () => Enter(roomName, roomOptions, true));

        public static bool JoinRoom(string roomName) => Matchmaking("JoinRoom", () => Enter(roomName, null, false));

        public static bool LeaveRoom(bool becomeInactive = true)
        {
            if (room == null)
            {
                Debug.LogWarning("PhotonNetwork.CurrentRoom is null. You don't have to call LeaveRoom() when you're not in one. State: " + state);
                return false;
            }
            if (state != State.Joined) return false;
            state = State.Leaving;
            Later(() =>
            {
                if (state != State.Leaving) return;
                QuitRoom();
                state = State.Connecting;   // back to the master server: OnConnectedToMaster follows
                Call(c => c.OnLeftRoom());
                Later(() => { if (state == State.Connecting) { state = State.Master; Call(c => c.OnConnectedToMaster()); } });
            });
            return true;
        }

        /// <summary>
        /// This loads the scene locally only. AutomaticallySyncScene is stored but never read,
        /// whereas in PUN the master client also publishes the loaded scene so that other clients
        /// in the room load it too.
        /// </summary>
        public static void LoadLevel(string levelName) => UnityEngine.SceneManagement.SceneManager.LoadScene(levelName);

        internal static bool CanSendRpc(string methodName)
        {
            if (string.IsNullOrEmpty(methodName)) { Debug.LogError("RPC method name cannot be null or empty."); return false; }
            if (!IsConnected) { Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!"); return false; }
            if (room == null) { Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all."); return false; }
            return true;
        }

        private static bool OnMaster(string operation)
        {
            if (state == State.Master || state == State.Lobby) return true;
            Debug.LogError(operation + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster. State: " + state);
            return false;
        }

        private static State before;

        private static bool Matchmaking(string operation, Action answer)
        {
            if (!OnMaster(operation)) return false;
            before = state;
            state = State.Joining;
            Later(() => { if (state == State.Joining) answer(); });
            return true;
        }

        private static bool Full(Room r) => r.MaxPlayers > 0 && r.PlayerCount >= r.MaxPlayers;

        // a name taken fails the creation; a missing, closed or full room fails the join (OnJoinRoomFailed, which no script overrides)
        private static void Enter(string name, RoomOptions options, bool create)
        {
            Room r = rooms.FirstOrDefault(x => x.Name == name);
            if (create && r != null) { state = before; Call(c => c.OnCreateRoomFailed(32766, "A game with the specified id already exist.")); return; }
            if (!create && (r == null || !r.IsOpen || Full(r))) { state = before; return; }
            if (create)
            {
                r = new Room(name ?? Guid.NewGuid().ToString(), options ?? new RoomOptions());
                if (!offline) rooms.Add(r);
            }
            LocalPlayer.ActorNumber = ++r.lastActor;
            r.players.Add(LocalPlayer);
            room = r;
            state = State.Joined;
            if (create) Call(c => c.OnCreatedRoom());
            Call(c => c.OnJoinedRoom());
        }

        // the local player leaves the current room; an empty room closes
        private static void QuitRoom()
        {
            room.players.Remove(LocalPlayer);
            if (room.PlayerCount == 0) { room.RemovedFromList = true; rooms.Remove(room); }
            room = null;
            LocalPlayer.ActorNumber = -1;
        }

        private static void Later(Action action)
        {
            pending.Add(action);
            if (handler == null) handler = new GameObject("PhotonMono").AddComponent<PhotonHandler>();
        }

        internal static void Dispatch()
        {
            List<Action> now = pending;
            pending = new List<Action>();
            foreach (Action action in now) action();
        }

        // a callback reaches every live, enabled MonoBehaviourPunCallbacks; one that throws is logged as Unity logs it
        private static void Call(Action<MonoBehaviourPunCallbacks> callback)
        {
            var targets = new List<MonoBehaviourPunCallbacks>();
            foreach (GameObject go in EngineLoop.AllObjects.ToList())
                if (go != null && go.activeInHierarchy) targets.AddRange(go.GetComponents<MonoBehaviourPunCallbacks>());
            foreach (MonoBehaviourPunCallbacks target in targets)
            {
                if (target == null || !target.enabled || !target.gameObject.activeInHierarchy) continue;
                try { callback(target); }
                catch (Exception e) { Debug.LogError(e.ToString()); }
            }
        }

        // stand-in only: the server's side, for tests and the player
        public static class Server
        {
            // a room made by another player, with `players` players in it (named Player1, Player2 ...)
            public static Room AddRoom(string name, int players, int max)
            {
                Room r = new Room(name, new RoomOptions { MaxPlayers = max });
                for (int i = 1; i <= players; i++) r.players.Add(new Player { NickName = "Player" + i, ActorNumber = ++r.lastActor });
                rooms.Add(r);
                if (state == State.Lobby) Later(() => Call(c => c.OnRoomListUpdate(new List<RoomInfo> { r })));
                return r;
            }

            // another player leaves the current room (OnPlayerLeftRoom in the next frame); if it was the first, the next is master
            public static void RemovePlayer(string nickName)
            {
                Room r = room;
                Player p = r?.players.FirstOrDefault(x => !x.IsLocal && x.NickName == nickName);
                if (p == null) return;
                Later(() =>
                {
                    r.players.Remove(p);
                    if (r == room) Call(c => c.OnPlayerLeftRoom(p));
                });
            }

            // disconnected, no rooms, nothing pending: for tests, with EngineLoop.Reset
            public static void Reset()
            {
                state = State.Disconnected;
                offline = false;
                room = null;
                rooms.Clear();
                pending.Clear();
                LocalPlayer.ActorNumber = -1;
                LocalPlayer.NickName = "";
            }
        }
    }

    // Photon's dispatcher: answers the server's pending messages once per frame
    internal class PhotonHandler : MonoBehaviour
    {
        private void Awake() => DontDestroyOnLoad(gameObject);
        private void Update() => PhotonNetwork.Dispatch();
    }
}
