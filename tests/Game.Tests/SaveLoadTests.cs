using System.Collections.Generic;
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

    // ShanghaiUprising as Zhou Enlai (Face from the cheat yollo): entrisme on the union opens its dissent action; saved from the game
    // menu and loaded from the menu's first slot, the union keeps the player's influence and that action (SaveManager finds it among
    // the action prefabs it lists), which the player then takes for its cost
    [Fact]
    public void ShanghaiSaveKeepsTheAssociationsActions()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\nkey C\ntype codeInputField yollo\n"
            + "click GoCheat\nclick SGTshanghaiOnMapBtn\nclick entrisme\nclick ChoixB\nkey M\nclick SaveBtn\nclick btnMainMenu\nclick btnToggleSave\n"
            + "click btnLoadSave\nclick SGTshanghaiOnMapBtn\nclick creerdissensions\n");

        Assert.DoesNotContain("nothing to click", screen);
        string loaded = screen.Substring(screen.IndexOf("> click btnLoadSave"));
        Assert.Contains("[zoneScoreRelations] ~influencejoueur 10 %", loaded);
        Assert.Contains("[TextePrincipal] ~creerdissensionsDone", loaded);
        Assert.Contains("[Face] 975", loaded); // 1000 less its 25
        Assert.Equal("creerdissensions", SetUpAssociations.setup.SGTshanghai.Action3.GetComponent<ActionBtn>().nomaction);
    }
}
