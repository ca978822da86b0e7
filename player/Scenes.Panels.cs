// The game scene's panels as Unity's scene held them: the buttons inside the panels the code opens for them, the
// navigation's lists of panels and maps, the province HQ's district rows, each province's map, the army HQ button,
// the operations between neighbouring provinces, each district's battle marker and the world reports button; the context,
// the association panel's badges, the policy wiki's panels, the game menu and the city map's association buttons.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void GamePanels(GameObject managersRoot, GameObject world)
    {
        // a closed panel holds its buttons: the dialogue's choices (each in the object the code shows it by) and its
        // other panels' buttons
        var dialogues = Get<DialoguesManager>(managersRoot, "DialoguesManager");
        dialogues.PanelDialogue = Panel(dialogues.gameObject, "PanelDialogue");
        foreach (var x in new[] { "A", "B", "C" })
        {
            var objet = Child(dialogues.PanelDialogue, "ObjetChoix" + x);
            Set(dialogues, "ObjetChoix" + x, objet);
            Own(dialogues, objet, "", "Choix" + x, "TexteChoix" + x);
        }
        // the panel holds its texts, its skip button and its pictures: the speakers', the background, the player's portrait
        // (GameSetUp's) and the box whose look the game menu switches (MenuManager's, with its text, the dialogue's)
        Own(dialogues, dialogues.PanelDialogue, "", "TextePrincipal", "ChoixSkip", "NomInterlocuteur", "NomJoueur", "ImageInterlocuteur", "ImageJoueur", "ImageFond");
        dialogues.SkipButton = Get<NavigationManager>(managersRoot, "NavigationManager").SkipButton = dialogues.ChoixSkip.gameObject; // Escape skips while it shows
        Own(roots.First(r => r.name == "GameSetUp").GetComponent<GameSetUp>(), dialogues.PanelDialogue, "", "PersonnageDialogue");
        var menu = Get<MenuManager>(managersRoot, "MenuManager");
        Own(menu, dialogues.PanelDialogue, "", "DialoguePanel");
        menu.DialogueTxt = dialogues.TextePrincipal;
        var pool = Get<CharacterPoolManager>(managersRoot, "CharacterPoolManager");
        Own(pool, pool.delegateToAIConfirmationPanel = Panel(pool.gameObject, "delegateToAIConfirmationPanel"), "", "delegateToAIYESBtn");
        var autres = Get<AutresPersosPanel>(managersRoot, "AutresPersosPanel");
        var plusMinus = new[] { "MoneyPlus", "MoneyMinus", "FacePlus", "FaceMinus", "PartisansPlus", "PartisansMinus", "GunsPlus", "GunsMinus" };
        Own(autres, autres.PaneauTransfer = Panel(autres.gameObject, "PaneauTransfer"), "", plusMinus.Append("ValidateTransfer").ToArray());
        foreach (var n in plusMinus) Add(autres.PaneauTransfer.transform.Find(n).gameObject, typeof(Ui_ContinuousPress)); // held, they repeat
        // the panels whose script sits on them start closed, as PanelDistrict does: their buttons with them
        var association = Get<PanelAssociationManager>(managersRoot, "PanelAssociationManager").gameObject;
        var armyDetails = Get<ArmyDetailPanel>(managersRoot, "ArmyDetailPanel").gameObject;
        var hqPanel = Get<HQpanel>(managersRoot, "HQpanel");
        var reports = Get<ReportsPanelManager>(managersRoot, "ReportsPanelManager");
        var operations = Get<OperationPanelManager>(managersRoot, "OperationPanelManager").gameObject;
        var battleReports = Get<BattleRepportPanelManager>(managersRoot, "BattleRepportPanelManager");
        foreach (var p in new[] { association, armyDetails, hqPanel.gameObject, reports.gameObject, operations, battleReports.gameObject }) p.SetActive(false);
        // the association panel's badges, each holding its button (UniteCree its logo too), shown as the association has them
        var associationPanel = association.GetComponent<PanelAssociationManager>();
        associationPanel.PanelAssociation = association; // the panel its SetUp opens (the city map's buttons open it so)
        foreach (var (badge, inside) in new[] { ("UniteCree", new[] { "UniteCreeLogo", "UniteCreeBtn" }), ("SyndicatCCP", new[] { "SyndicatCCPBtn" }),
            ("SyndicatGMD", new[] { "SyndicatGMDBtn" }), ("Strike", new[] { "StrikeBtn" }), ("DelegateSent", new[] { "DelegateSentBtn" }), ("SovietCreated", new[] { "SovietCreatedBtn" }) })
        {
            var holder = Own(associationPanel, association, "", badge)[0].gameObject;
            Own(associationPanel, holder, "", inside);
            holder.SetActive(false);
        }
        var armyPanel = Get<ArmyPanel>(managersRoot, "ArmyPanel");
        armyPanel.ArmyDetailsPanel = armyDetails;
        reports.Panel = reports.gameObject; // the reports' rows are put on the manager's object
        battleReports.Panel = battleReports.gameObject;

        // the province HQ: its title and picture, its districts' rows and its characters' cards in their holders, with the buttons
        // that switch them and their marks
        var hq = Get<DistrictHQManager>(managersRoot, "DistrictHQManager");
        hq.ProvinceHQPanel = hq.HqPanel = Panel(hq.gameObject, "ProvinceHQPanel");
        hq.DistrictHolder = Child(hq.ProvinceHQPanel, "DistrictHolder");
        hq.PersosHolder = Child(hq.ProvinceHQPanel, "PersosHolder");
        Own(hq, hq.ProvinceHQPanel, "", "TitleTxt", "ProvinceImg", "ShowDistrictsBtns", "SelectedShowDistrict", "ShowPersosBtns", "SelectedShowPersos", "GoToProvinceBtn");
        hq.nextPreviousHolder = Child(hq.ProvinceHQPanel, "nextPreviousHolder");
        Own(hq, hq.nextPreviousHolder, "", "NextProvinceBtn", "PreviousProvinceBtn");
        hq.VerticalDefiler = Panel(hq.DistrictHolder, "VerticalDefiler"); // the rows' two pages, shown for a province of more than twelve districts
        Own(hq, hq.VerticalDefiler, "", "VerticalArrowA", "VerticalArrowB");
        foreach (var card in hq.ListCharJoueurBtns.Concat(hq.ListCharAlliesBtns).Concat(hq.ListCharEnnemisBtns)) card.transform.SetParent(hq.PersosHolder.transform, false);
        hq.DistrictsBtns = Enumerable.Range(1, 12).Select(i => // a row's buttons sit in its Flag, which SetList hides on the rows it leaves unfilled; an army's in its icon, which SetUp hides when none stands there
        {
            var row = (DistrictHQ)Add(Child(hq.DistrictHolder, "DistrictRow" + i), typeof(DistrictHQ));
            var flag = Own(row, row.gameObject, "", "Flag")[0].gameObject;
            row.Districtbtn = Child(flag, "DistrictHQ" + i, typeof(Image), typeof(Button)).GetComponent<Button>();
            foreach (var army in new[] { "ArmeeA", "ArmeeB" }) Own(row, Own(row, flag, "", army)[0].gameObject, "", army + "btn");
            return row;
        }).ToList();

        // the maps: China's, the map of the provinces with none of their own, holding their districts, and the others' own (Hunan's,
        // Shanghai's city), each hidden by its scale until the code shows it: the setups China's at ChinaSize, a load the location's
        // (SetCartes, which redraws its districts). Showing a province's map hides the others (RefreshProvinceMap: Hunan's hides
        // China's in the Tutorial). The panels Escape closes
        var nav = Get<NavigationManager>(managersRoot, "NavigationManager");
        var provinces = world.GetComponentsInChildren<Province>(true);
        nav.CarteChine = Child(world, "CarteChine");
        nav.CarteChine.transform.localScale = new Vector3(0, 0, 1);
        foreach (var p in provinces.Where(p => p.Map == null))
        {
            p.Map = nav.CarteChine;
            foreach (var d in p.ListeDistricts) d.transform.SetParent(p.Map.transform, false);
        }
        nav.ListeCartes = provinces.Select(p => p.Map).Distinct().ToList();
        nav.DialoguePanel = dialogues.PanelDialogue;
        nav.AssociationPanel = association;
        nav.ListePanels = new[] { "PanelDistrict", "PanelProvince", "PanelExchange" }.Select(n => managersRoot.transform.Find(n).gameObject)
            .Concat(new[] { dialogues.PanelDialogue, association, hqPanel.gameObject, reports.gameObject, operations, battleReports.gameObject, hq.ProvinceHQPanel }).ToList();

        // the armies' HQ button, the world reports button
        var btnArmee = (BtnArmee)Add(Child(managersRoot, "BtnArmee", typeof(Image), typeof(Button)), typeof(BtnArmee));
        btnArmee.HQPanel = hqPanel.gameObject;
        btnArmee.Panel = armyPanel.gameObject;
        var btnReports = (BtnWorkdReports)Add(Child(managersRoot, "BtnWorkdReports", typeof(Image), typeof(Button)), typeof(BtnWorkdReports));
        btnReports.ReportPanel = reports.gameObject;

        // one operation for each neighbouring province, in the order of ProvincesVoisines (ArmyPanel reads both by one index),
        // hidden by its scale until launched
        var operationsList = world.transform.Find("listeOperationstranform").gameObject;
        foreach (var p in provinces.Where(p => p.Operations == null))
            p.Operations = p.ProvincesVoisines.Select(v =>
            {
                var op = (Operation)Add(Child(operationsList, "Operation" + p.nom + v.nom, typeof(SpriteRenderer)), typeof(Operation));
                op.nom = op.name;
                op.PanelOperations = operations;
                op.transform.localScale = new Vector3(0, 0, 1);
                return op;
            }).ToList();
        // each district's battle marker, shown while it holds reports
        foreach (var d in world.GetComponentsInChildren<ProvinceSpots>(true).Where(d => d.Battlerapport == null))
            (d.Battlerapport = Child(d.gameObject, "Battlerapport", typeof(SpriteRenderer), typeof(BattleReportsManager))).SetActive(false);

        // the context text types inside the context panel, one letter a frame
        var machine = Get<TypingMachine>(managersRoot, "ContextMachine");
        nav.ContextPanel = Panel(managersRoot, "ContextPanel");
        machine.TexteZone = Child(nav.ContextPanel, "TexteZone", typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>();
        machine.speed = 0.02f;
        var setup = roots.First(r => r.name == "GameSetUp").GetComponent<GameSetUp>();
        Own(setup, nav.ContextPanel, "", "ContextTitre", "ContextImage");

        // the policy wiki's four panels, each holding its section's texts, marks and buttons (the fields under its header) and its close button
        var policy = Get<PolicyWiki>(managersRoot, "PolicyWiki");
        policy.listwikipanels = new[] { "DefenceWikiPanel", "SocietyWikiPanel", "EconomyWikiPanel", "MassWikiPanel" }.Select(n => Own(policy, policy.gameObject, "", n)[0].gameObject).ToList();
        int section = -1;
        foreach (var f in typeof(PolicyWiki).GetFields())
        {
            if (f.IsDefined(typeof(HeaderAttribute), false)) section++;
            if (section < 4 && (f.FieldType == typeof(Button) || f.FieldType == typeof(GameObject) || f.FieldType == typeof(TextMeshProUGUI)))
                Own(policy, policy.listwikipanels[section], "", f.Name);
        }
        foreach (var (panel, close) in policy.listwikipanels.Zip(new[] { "CloseDefenseWikiBtn", "CloseSocietyWikiBtn", "CloseEconomyWikiBtn", "CloseMassWikiBtn" }))
        {
            Own(policy, panel, "", close);
            panel.SetActive(false);
        }

        // the game menu (key M): its panel holds the saves and their labels and the game's options (the music and the sound mark
        // are the music's part; the quit text is others', the dialogue's look the dialogue's)
        nav.MenuPanel = menu.gameObject; // MenuManager sits on it: its OnEnable resets the save labels at each opening
        nav.MenuPanel.SetActive(false);
        nav.ListePanels.Add(nav.MenuPanel); // Escape closes it with the others
        Own(menu, nav.MenuPanel, "", typeof(MenuManager).GetFields().Where(f => f.GetValue(menu) == null && f.Name != "zoneTexte"
            && (f.FieldType == typeof(Button) || f.FieldType == typeof(GameObject) || f.FieldType == typeof(TextMeshProUGUI))).Select(f => f.Name).ToArray());
        foreach (var save in new[] { menu.SaveBtn, menu.SaveBtnB, menu.SaveBtnC, menu.SaveBtnD, menu.SaveBtnE }) Add(save.gameObject, typeof(UI_Infobulle)); // the slot's summary
        Get<BugManager>(managersRoot, "BugManager").targetUrl = "https://example.com"; // the bug report page BugBtn opens after the saves' folder

        // the city map's association buttons (opening theirs while no uprising opens the city's zone): ActionsManager's Zhabei and
        // Nandao buttons are those associations'
        Get<Province>(world, "Shanghai").UprisingProofObject = world.transform.Find("ZONE_concessionInternationale").gameObject;
        var actions = Get<ActionsManager>(managersRoot, "ActionsManager");
        actions.ZhabeiTchonOnMap = Get<AssociationManager>(world, "ZhabeiDistrict").OnMapBtn;
        actions.NandaoTchonOnMap = Get<AssociationManager>(world, "NandaoDistrict").OnMapBtn;
    }

    static GameObject Panel(GameObject parent, string name)
    {
        var panel = Child(parent, name);
        panel.SetActive(false);
        return panel;
    }
}
