// The game scene's panels, map navigation, army HQ, battles, operations and reports, played from the start.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests
{
    // from the menu into ShanxiTraining, the scenario's context panel closed
    const string Start = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n";

    // an arrow key scrolls the map: the camera moves up
    [Fact]
    public void ArrowKeyMovesTheCamera()
    {
        string screen = PlayerTests.Play(Start + "frames 20\nkey UpArrow\nframes 2\n");

        Assert.Contains("[Main Camera] (0.00, 0.10, 0.00)", screen);
    }
}
