/*
 * Tests the dialogue box, mostly on a scene built by hand instead of a played session. Placeholder
 * creates one GameObject per needed component and parents the game's own components under the
 * inactive object hors, while Fill lets Inspector.FillScene populate what the inspector would
 * hold. Scene wires the static managers in a set order and runs one frame. The tests then call the
 * dialogue actions, the story queue and the questionnaire directly, and press ChoixB to close. One
 * test instead plays a full session through PlayerTests.Play.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialoguesTests
{
    static GameObject hors; // inactive: the game components under it get no lifecycle, as placeholders

    static T Off<T>(string name) where T : Component => (T)Placeholder(typeof(T), name);

    /// <summary>
    /// Components from other assemblies, such as UnityEngine.UI, stay active at the root, so only
    /// the game's scripts are kept from running.
    /// </summary>
    static object Placeholder(Type t, string name)
    {
        var go = new GameObject(name);
        if (t.Assembly == typeof(DialoguesManager).Assembly) go.transform.SetParent(hors.transform);
        // A GameObject always has a Transform and Unity refuses a second one, so the existing
        // transform is returned.
        if (t == typeof(Transform)) return go.transform;
        // An Image is added beside each Button before the Button is created.
        if (t == typeof(Button)) go.AddComponent<Image>();
        return go.AddComponent(t);
    }

    // what the inspector holds, filled as the start fills a scene
    static T Fill<T>(T c) where T : Component
    {
        Inspector.FillScene(new[] { c.gameObject });
        return c;
    }

    // the dialogue box, the map and the routers, with the player's character PJ
    static DialoguesManager Scene(out PnjManager pj)
    {
        // The reset clears the previous test's objects and singletons, and hors is created next
        // because every Off call parents under it.
        EngineLoop.Reset();
        hors = new GameObject("hors");
        hors.SetActive(false);
        SoundManager.manager = Off<SoundManager>("Sound");
        SoundManager.manager.MinorSoundsOn = false;
        GameSetUp.setup = Off<GameSetUp>("GameSetUp");
        SetUpAssociations.setup = Off<SetUpAssociations>("SetUpAssociations");
        pj = GameSetUp.setup.PJ = Off<PnjManager>("PJ");
        pj.nom = "PJ";
        pj.faction = Off<FactionManager>("Faction");
        // The list manager gets a bare Persos transform, because it is not filled from the
        // inspector.
        var lists = ListManager.manager = Off<ListManager>("Lists");
        lists.listePersostranform = new GameObject("Persos").transform;
        var nav = NavigationManager.manager = Fill(Off<NavigationManager>("Navigation"));
        nav.CarteChine.transform.localScale = Vector3.zero;
        nav.menu = null;
        // The dialogue box is created active at the root, unlike the placeholders, so it runs like
        // a real scene component.
        var dm = Fill(new GameObject("Dialogues").AddComponent<DialoguesManager>());
        dm.navigation = nav;
        Fill(dm.flagmenu);
        var actions = Fill(new GameObject("Actions").AddComponent<ActionsManager>());
        Fill(actions.switchPJ).listmanager = lists;
        new GameObject("DialoguesActions").AddComponent<DialoguesActions>();
        new GameObject("DialoguesIntro").AddComponent<DialoguesIntro>();
        // The one frame comes after everything is wired, so the components created active see a
        // complete scene.
        EngineLoop.Frame();
        return dm;
    }

    [Fact]
    public void GivingMoneyToACharacterPaysHimAndClosesOnItsChoice()
    {
        var dm = Scene(out PnjManager pj);
        var wang = Off<PnjManager>("Wang");
        wang.nom = "Wang";
        pj.Argent = 20;
        pj.relationsPJ[wang] = 0;
        wang.relationsPJ[pj] = 0;
        var btn = new GameObject("GiveMoney").AddComponent<ActionBtn>();
        btn.BtnAction = btn.gameObject.AddComponent<Button>();
        btn.dialogue = "GiveMoney";
        // The frame lets the new button set itself up first, and ActivePnj is set only afterwards.
        EngineLoop.Frame();
        DialoguesActions.conv.ActivePnj = wang;

        btn.BtnAction.onClick.Invoke();

        // The gift moves 5 of PJ's 20 to Wang, leaving 15 and 5, and raises Wang's relation to PJ
        // from 0 to 20.
        Assert.Equal(15, pj.Argent);
        Assert.Equal(5, wang.Argent);
        Assert.Equal(20, wang.relationsPJ[pj]);
        Assert.True(dm.PanelDialogue.activeSelf);
        Assert.True(dm.ObjetChoixB.activeSelf);

        dm.ChoixB.onClick.Invoke();

        Assert.False(dm.PanelDialogue.activeSelf);
        // Closing on ChoixB leaves the 15 as it was, so the gift is paid only once.
        Assert.Equal(15, pj.Argent);
    }

    [Fact]
    public void GoingToCantonTakesThePlayerThere()
    {
        var dm = Scene(out PnjManager pj);
        ActionsManager.manager.Canton.nom = "Canton";

        dm.OpenNewDialogueAction("allerCanton");

        Assert.Same(ActionsManager.manager.Canton, pj.Localisation);
        Assert.True(dm.PanelDialogue.activeSelf);
        dm.ChoixB.onClick.Invoke();
        Assert.False(dm.PanelDialogue.activeSelf);
    }

    [Fact]
    public void QueuedStoryEventsFollowOneAnother()
    {
        var dm = Scene(out _);
        dm.ListDialogues.Add("introSun");
        dm.ListDialogues.Add("introOncleWang");

        // With two names queued, the first opens, each ChoixB moves on to the next, and
        // numeroDialogue ends at the queue's count.
        dm.verifierSiNouveauDialogue();

        Assert.Equal("introSun", dm.nomConversationEnCours);
        Assert.True(dm.PanelDialogue.activeSelf);
        dm.ChoixB.onClick.Invoke();
        Assert.Equal("introOncleWang", dm.nomConversationEnCours);
        Assert.True(dm.PanelDialogue.activeSelf);
        dm.ChoixB.onClick.Invoke();
        Assert.False(dm.PanelDialogue.activeSelf);
        Assert.Equal(2, dm.numeroDialogue);
    }

    // a death reported while the pool is open waits for the next turn, and shows then his deathBio, him speaking
    [Fact]
    public void DeathReportThatWaitedKeepsHisCharacter()
    {
        PlayerTests.Play(out string errors, "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\nkey C\ntype codeInputField yollo\nclick GoCheat\n"
            + "click CharacterPoolBtn\nkey C\ntype codeInputField sepuku\nclick GoCheat\nkey Escape\nclick btnNextTurn\n");

        // errors collects standard error, so an exception logged during any click fails this test.
        Assert.DoesNotContain("Exception", errors);
        Assert.StartsWith("YanXishan died of Dysentery!", DialoguesManager.manager.TextePrincipal.text);
        Assert.Equal("Yan Xishan", DialoguesManager.manager.NomInterlocuteur.text);
    }

    // the questionnaire scores its answers as labelled: C, 'don't know', changes nothing, E, 'strongly disagree', counts most
    [Fact]
    public void PoliticalTestScoresAnswersAsLabelled()
    {
        var dm = Scene(out _);
        var test = new GameObject("Test").AddComponent<DialoguesTest>();
        EngineLoop.Frame();
        dm.OpenTest();
        foreach (char c in "CCE") // start, then C to question 1, E to question 2, as the bis buttons' select does
        {
            dm.codeNoeudConversation = c == 'C' ? dm.codeNoeudConversationCbis : dm.codeNoeudConversationEbis;
            dm.ChoixAiguillageTest("");
        }

        // These are the totals after the three steps above: the start, a C answer and an E answer.
        Assert.Equal(0, test.Nationalisme);
        Assert.Equal(5, test.Militariste);
    }
}
