// Online from the menu with other players' rooms and players on the stand-in server: the room list, a listed room joined and entered, online turns.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    // two list updates and btnRefresh, a listed room joined (not master there: the enter button shows only then, Launch stays
    // hidden) and entered; its first player left, this one is master: Launch shows, and it ends the online turns, the first
    // one that a peasant revolt used to stop too
    [Fact]
    public void ListedRoomJoinedEnteredAndItsTurnsEnded()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "player-tests-" + Guid.NewGuid());
        var output = new StringWriter();
        bool joinerIsMaster = true;
        PlayerConsole.Run(new PlayerTests.Session((Action)(() => PhotonNetwork.Server.AddRoom("Jade Dragons", 1, 4)), "click btnMulti", "frames 1",
            "click btnEnterTheRoom", (Action)(() => PhotonNetwork.Server.AddRoom("Wild Tigers", 4, 4)), "click btnRefresh", "click RoomListEntryPrefab",
            (Action)(() => joinerIsMaster = PhotonNetwork.IsMasterClient), "click btnEnterTheRoom", "click ShanxiTraining", "click YanXishan1920",
            "click Launch", (Action)(() => PhotonNetwork.Server.RemovePlayer("Player1")), "click Launch",
            "click btnNextTurn", "click btnNextTurn", "click btnNextTurn", "click btnNextTurn"), output);
        string screen = output.ToString();
        string lobby = screen.Substring(screen.IndexOf("> click ShanxiTraining"));

        Assert.Contains("[txtSatusConnexion] Rooms List : 2Jade Dragons , Wild Tigers ,", screen); // the new room, listed once
        Assert.Equal(2, Regex.Matches(screen, "RoomNameText] Wild Tigers").Count); // by the second update, then by btnRefresh
        Assert.Contains("[RoomPlayersText] 4 / 4", screen); // full: its entry can't be clicked, so the other one is joined
        Assert.Contains("> click btnEnterTheRoom\nnothing to click named btnEnterTheRoom", screen); // no room joined yet
        Assert.Contains("[Text] Enter Jade Dragons room", screen);
        Assert.False(joinerIsMaster);
        Assert.Contains("> click Launch\nnothing to click named Launch", lobby); // hidden while another player is master
        Assert.Equal("Jade Dragons", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal(345, GameSetUp.setup.Turn);
    }
}
