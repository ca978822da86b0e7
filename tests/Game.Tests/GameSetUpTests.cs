using System.IO;
using UnityEngine;
using Xunit;

public class GameSetUpTests
{
    // a new game builds every character's knowledge and relation tables (the other characters' panels read them)
    [Fact]
    public void NewGameBuildsTheCharactersTables()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "setup-tests-" + System.Guid.NewGuid());
        PlayerConsole.Run(new StringReader("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n"), new StringWriter());

        PnjManager yan = GameSetUp.setup.PJ;
        foreach (PnjManager other in ListManager.manager.GetListPersosDeadAndAlive())
        {
            Assert.Equal(other.faction == yan.faction ? 50 : 1, yan.IntelligencePJs[other]);
            Assert.True(other.relationsPJ.ContainsKey(yan));
        }
    }
}
