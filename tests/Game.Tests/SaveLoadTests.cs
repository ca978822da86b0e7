using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveLoadTests
{
    [Fact]
    public void SavingAndLoadingGivesBackTheArmyAndCharacterValues()
    {
        EngineLoop.Reset();
        GameSetUp.setup = new GameObject().AddComponent<GameSetUp>();
        GameSetUp.setup.headOnTips = false;
        BugManager.manager = new GameObject().AddComponent<BugManager>();
        BugManager.manager.BugBtn = new GameObject().AddComponent<Button>();
        ListManager lists = ListManager.manager = new GameObject().AddComponent<ListManager>();
        Transform world = new GameObject("world").transform;
        lists.listeArmeestranform = lists.listePersostranform = lists.listeAutresPersostranform = lists.listeProvincestranform
            = lists.listeForeignProvincestransform = lists.listeFactionstranform = lists.listeAssociationstranform = lists.listeGovstranform = world;

        PnjManager pj = GameSetUp.setup.PJ = new GameObject("Li").AddComponent<PnjManager>();
        pj.nom = "Li";
        pj.MainCharacter = true;
        pj.transform.SetParent(world);
        pj.Localisation = new GameObject().AddComponent<Province>();
        pj.Localisation.nom = "Jiangsu";
        UniteCombattante army = new GameObject("army").AddComponent<UniteCombattante>();
        army.nom = "army";
        army.transform.SetParent(world);

        NavigationManager nav = new GameObject().AddComponent<NavigationManager>();
        nav.BarreInfoActions = nav.CarteChine = nav.titlepanel = nav.BtnNextTurn = new GameObject();
        nav.CarteChine.transform.localScale = Vector3.zero;
        SaveManager save = new GameObject().AddComponent<SaveManager>();
        save.listemanager = lists;
        save.nav = nav;
        save.ListeJumpBoard = new List<JumpBoard>();

        pj.ethnie = "hui";
        army.conseillerSovietique = true; // DepartementPolitique stays false
        army.Supply = 3;
        army.OpiumAddict = true;
        save.SaveData("/SaveLoadTests.dat");
        pj.ethnie = "han";
        army.conseillerSovietique = false;
        army.Supply = 0;
        army.OpiumAddict = false;
        save.LoadData("/SaveLoadTests.dat");

        Assert.Equal("hui", pj.ethnie);
        Assert.True(army.conseillerSovietique);
        Assert.Equal(3, army.Supply);
        Assert.True(army.OpiumAddict);
    }

    // a save file that holds another type (here a Version) is refused, and that type is not built
    [Fact]
    public void LoadingRefusesAFileOfAnotherType()
    {
        using (FileStream file = File.Create(Application.persistentDataPath + "/SaveLoadTestsOther.dat"))
            new BinaryFormatter().Serialize(file, new Version(1, 0));
        Assert.Throws<SerializationException>(() => new GameObject().AddComponent<SaveManager>().LoadData("/SaveLoadTestsOther.dat"));
    }

    // ShanghaiUprising as Zhou Enlai (Face from the cheat yollo): entrisme, named on the union's panel, opens its dissent action; saved from the game
    // menu and loaded from the menu's first slot, the union keeps the player's influence and that action (SaveManager finds it among
    // the action prefabs it lists), which the player then takes for its cost
    [Fact]
    public void ShanghaiSaveKeepsTheAssociationsActions()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\nkey C\ntype codeInputField yollo\n"
            + "click GoCheat\nclick SGTshanghaiOnMapBtn\nclick entrisme\nclick ChoixB\nkey M\nclick SaveBtn\nclick btnMainMenu\nclick btnToggleSave\n"
            + "click btnLoadSave\nclick SGTshanghaiOnMapBtn\nclick creerdissensions\n");

        Assert.DoesNotContain("nothing to click", screen);
        Assert.Contains("[nomBtn] ~entrisme", screen); // the union's action, by its name
        string loaded = screen.Substring(screen.IndexOf("> click btnLoadSave"));
        Assert.Contains("[zoneScoreRelations] ~influencejoueur 10 %", loaded);
        Assert.Contains("[TextePrincipal] ~creerdissensionsDone", loaded);
        Assert.Contains("[Face] 975", loaded); // 1000 less its 25
        Assert.Equal("creerdissensions", SetUpAssociations.setup.SGTshanghai.Action3.GetComponent<ActionBtn>().nomaction);
    }

    // as Zhou Enlai (Face from yollo), nine turns of the computer's sides fill the associations' slots with their action prefabs (the
    // students' union's StudentJournal, the assembly's PickGovMember ...);
    // the associations' list opens (each slot's ActionBtn), and a save and its load keep every association's actions and influence
    [Fact]
    public void ShanghaiSaveKeepsTheActionsTheComputerPlaced()
    {
        string before = null;
        PlayerTests.Play(out string errors, ShanghaiTests.AsZhouEnlai + "key C\ntype codeInputField yollo\nclick GoCheat\n" + string.Concat(Enumerable.Repeat("click btnNextTurn\n", 9)) + "key F11\nkey Escape\n",
            (Action)(() => before = Slots()), "key M\nclick SaveBtn\nclick btnMainMenu\nclick btnToggleSave\nclick btnLoadSave\nkey F11\n");

        Assert.Contains("StudentJournal", before);
        Assert.Contains("PickGovMember", before);
        Assert.Equal(before, Slots());
        foreach (var fault in new[] { "Exception", "NOT FOUND", "Erreur Save", "Problem Load" }) Assert.DoesNotContain(fault, errors);
    }

    // ShanxiTraining: the Datong army moved to Taiyuan, a turn, a save and its load: the loaded map shows it in Taiyuan at once, and
    // Datong's token no longer offers its moves (under the tests' seed peasants rise in Datong at that turn)
    [Fact]
    public void LoadedMapShowsTheArmiesWhereTheyStand()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\nclick Datong/Armee1Token\n"
            + "click Inspect\nclick MoveToTaiyuan\nclick btnNextTurn\nkey M\nclick SaveBtn\nclick btnMainMenu\nclick btnToggleSave\nclick btnLoadSave\n"
            + "click Taiyuan/Armee2Token\nkey Escape\nclick Datong/Armee1Token\n");

        string loaded = screen.Substring(screen.IndexOf("> click btnLoadSave"));
        Assert.Contains("> click Taiyuan/Armee2Token\n  clickable: +Inspect +MoveToBaoding +MoveToDatong", loaded);
        Assert.DoesNotContain("+MoveToTaiyuan", loaded);
    }

    // each association: the player's influence and the actions in its slots
    static string Slots() => string.Join("\n", UnityEngine.Object.FindObjectsOfType<AssociationManager>().OrderBy(a => a.nom).Select(a => a.nom + " "
        + a.RelationsInfluenceurs.GetValueOrDefault(GameSetUp.setup.PJ) + " " + string.Join(",", typeof(AssociationManager).GetFields()
            .Where(f => f.Name.StartsWith("Action") && f.FieldType == typeof(GameObject)).Select(f => (f.GetValue(a) as GameObject)?.GetComponent<ActionBtn>().nomaction))));
}
