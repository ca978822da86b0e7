using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    // a console session from the start (the menu), as `dotnet run --project player` plays it; used by the other tests too
    internal static string Play(string commands) => Play(out _, commands);

    // console lines (a string of several, split), and changes made between them (an Action, run in place of a line, then a frame)
    internal class Session : TextReader
    {
        readonly Queue<object> steps = new Queue<object>();
        public Session(params object[] steps)
        {
            foreach (var s in steps)
                if (s is string lines) foreach (var l in lines.Split('\n', StringSplitOptions.RemoveEmptyEntries)) this.steps.Enqueue(l);
                else this.steps.Enqueue(s);
        }
        public override string ReadLine()
        {
            if (steps.Count == 0) return null;
            object step = steps.Dequeue();
            if (step is string line) return line;
            ((Action)step)();
            return "frames 1";
        }
    }

    // a session from the start of lines and changes; what the game logged goes to `errors`
    internal static string Play(out string errors, params object[] steps)
    {
        var err = new StringWriter();
        var was = Console.Error;
        Console.SetError(err);
        EngineLoop.Reset();
        UnityEngine.Random.InitState(4); // under this seed peasants rise in the fourth turn
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "player-tests-" + Guid.NewGuid());
        I18n.LoadLanguage(); // a new play session reads its stored language (none: English), as a domain reload does
        var output = new StringWriter();
        try { PlayerConsole.Run(new Session(steps), output); }
        finally { Console.SetError(was); errors = err.ToString(); }
        return output.ToString();
    }

    // the menu's Solo, scenario, character and Launch buttons start ShanxiTraining with Yan Xishan at turn 341;
    // the new game builds every character's knowledge and relation tables (the other characters' panels read them)
    [Fact]
    public void MenuStartsShanxiTrainingWithYanXishan()
    {
        string screen = Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n");

        Assert.Equal("SampleScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("YanXishan", GameSetUp.setup.PJ.nom);
        Assert.Equal(341, GameSetUp.setup.Turn);
        Assert.Contains("> click Launch", screen);
        Assert.DoesNotContain("InsurrectionShanghai", screen); // no uprising is under way (the city-map zones lie collapsed)
        PnjManager yan = GameSetUp.setup.PJ;
        foreach (PnjManager other in ListManager.manager.GetListPersosDeadAndAlive())
        {
            Assert.Equal(other.faction == yan.faction ? 50 : 1, yan.IntelligencePJs[other]);
            Assert.True(other.relationsPJ.ContainsKey(yan));
        }
    }

    // a district opened, an action taken and ten turns ended: each turn goes on to the next, risings and all
    [Fact]
    public void ActionThenEndOfTurn()
    {
        string screen = Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nclick Taiyuan\nclick EconomyBtn\n"
            + "click CollectNextyearsTaxes\n" + string.Concat(System.Linq.Enumerable.Repeat("click btnNextTurn\n", 10)));

        Assert.Contains("[Qi] 4", screen); // the action's cost in Qi, shown on the top bar
        Assert.Equal(351, GameSetUp.setup.Turn);
    }

    // an army opened from its token and moved, the game saved from the game menu and loaded from the menu's first slot
    [Fact]
    public void ArmyMovesThenSaveAndLoad()
    {
        string screen = Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nclick Taiyuan/Armee1Token\nclick Inspect\n"
            + "click MoveToDatong\nclick btnNextTurn\nclick SaveBtn\nclick btnMainMenu\nclick btnToggleSave\nclick btnLoadSave\n");

        Assert.Contains("[TexteNomUnite] ~ShanxiArmyA", screen); // the army's panel
        Assert.Equal("SampleScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(342, GameSetUp.setup.Turn);
        Assert.Equal("Datong", GameObject.Find("ShanxiArmyA").GetComponent<UniteCombattante>().provinceSpots.nom);
    }

    // Launch stays locked until a character is picked: the click does nothing and the menu stays
    [Fact]
    public void LaunchNeedsACharacter()
    {
        string screen = Play("click btnSolo\nclick ShanxiTraining\nclick Launch\n");

        Assert.Equal("menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Contains("nothing to click named Launch", screen);
    }
}
