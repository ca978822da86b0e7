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

    // ShanghaiUprising saved and loaded from the menu: the precincts keep their action (SaveManager finds scoutPlace among the
    // action prefabs it lists), which the player then takes
    [Fact]
    public void ShanghaiSaveKeepsTheAssociationsActions()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanghaiUprising\nclick ZhouEnlai\nclick Launch\nclick ChoixB\nclick SaveBtn\nclick btnMainMenu\n"
            + "click btnToggleSave\nclick btnLoadSave\nkey F11\nclick Police\nclick BtnOrga\nclick scoutPlace\n");

        Assert.Equal("scoutPlace", SetUpAssociations.setup.ShanghaiWusongPoliceHQ.Action0.GetComponent<ActionBtn>().nomaction);
        Assert.Contains("[TextePrincipal] ~scoutPlaceDone", screen);
    }
}
