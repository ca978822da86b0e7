// Stand-in for Photon Realtime and ExitGames.Client.Photon (part of Photon PUN 2): the players, rooms,
// room options and lobbies that the in-process server of PhotonPun.cs hands out, and Photon's Hashtable (a name only).
// Also the namespaces that src/ names only in a dead `using` (an internal marker type each, so they exist).
using System.Collections.Generic;
using Photon.Pun;

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName { get; set; } = "";
        public int ActorNumber { get; internal set; } = -1;
        public bool IsLocal => this == PhotonNetwork.LocalPlayer;
        // the master client is the room's first player, as on Photon's server
        public bool IsMasterClient => PhotonNetwork.CurrentRoom != null && PhotonNetwork.CurrentRoom.players[0] == this;

        public override string ToString() => string.Format("#{0:00} '{1}'", ActorNumber, NickName);
    }

    public class RoomInfo
    {
        internal readonly List<Player> players = new List<Player>();
        internal int lastActor;
        public string Name { get; internal set; }
        public int PlayerCount => players.Count;
        public int MaxPlayers { get; internal set; }
        public bool IsOpen { get; internal set; } = true;
        public bool IsVisible { get; internal set; } = true;
        public bool RemovedFromList { get; internal set; }

        public override string ToString() => string.Format("Room: '{0}' {1},{2} {4}/{3} players.", Name,
            IsVisible ? "visible" : "hidden", IsOpen ? "open" : "closed", MaxPlayers, PlayerCount);
    }

    public class Room : RoomInfo
    {
        internal Room(string name, RoomOptions options)
        {
            Name = name;
            MaxPlayers = options.MaxPlayers;
            IsOpen = options.IsOpen;
            IsVisible = options.IsVisible;
        }
    }

    public class RoomOptions
    {
        public int MaxPlayers;   // 0: no limit
        public bool IsOpen = true;
        public bool IsVisible = true;
        public bool PublishUserId;
    }

    public class TypedLobby { }

    public class TypedLobbyInfo : TypedLobby { }

    public class LoadBalancingClient
    {
        public bool EnableLobbyStatistics;
    }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable { } // named only in src/'s `using` aliases
}

namespace Photon.Chat { internal static class NamespaceMarker { } }
namespace Photon.Pun.UtilityScripts { internal static class NamespaceMarker { } }
namespace Photon.Pun.Demo.PunBasics { internal static class NamespaceMarker { } }
namespace ExitGames.Client.Photon.StructWrapping { internal static class NamespaceMarker { } }
namespace ExitGames.Client.Photon.Chat.Demo { internal static class NamespaceMarker { } }
namespace ExitGames.Client.Photon.LitJson { internal static class NamespaceMarker { } }
