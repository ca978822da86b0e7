// The game scene's lists as Unity's scene held them: the army list, the other characters' and the associations' lists, each
// on its script's own object, closed until the code opens it, with its buttons and labels; the army's details in the details
// panel; the district panel's action list and report arrows in the objects the code hides; the province HQ rows' texts in
// their flag and army icons; the battle reports made in the battle record's storage.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void ClosedLists(GameObject managersRoot, GameObject world)
    {
        // the army's details (its texts, pictures, marks, action panels and equip button) sit in the details panel, which RefreshDetails
        // opens without the list; the action arrows, ArmyDetailPanel's too, in the holder SetArmiesActionsList shows for more than six
        var army = Get<ArmyPanel>(managersRoot, "ArmyPanel");
        var details = Get<ArmyDetailPanel>(managersRoot, "ArmyDetailPanel");
        var list = "QuitPanelBtn TexteListe ArrowUp ArrowDown Yours Faction inProvince inChina ProvinceOwner byLoyalty byDisloyalty byMen byCoolies ActionArrowUp ActionArrowDown".Split(' ');
        var marks = "PanelActionUprising PanelMenuActions PanelEquipArmy ActionArrowHolder Loyalty PersonallyLed Tresorier renameIcon".Split(' ');
        bool Detail(System.Reflection.FieldInfo f) => f.FieldType == typeof(GameObject) ? marks.Contains(f.Name) || new[] { "Coeur", "Star", "Trait", "trait", "icon" }.Any(f.Name.StartsWith)
            : (f.FieldType == typeof(TextMeshProUGUI) || f.FieldType == typeof(Button) || f.FieldType == typeof(Image)) && !list.Contains(f.Name);
        var parts = Own(army, details.gameObject, "", typeof(ArmyPanel).GetFields().Where(Detail).Select(f => f.Name).ToArray())
            .Concat(Own(army, details.gameObject, "Army", "PanelAction")); // a name of its own: the other panels' PanelAction is another
        foreach (var mark in parts.OfType<Transform>()) mark.gameObject.SetActive(false); // shown as the unit has them
        foreach (var g in new[] { army.EquipArmyBtn.gameObject, army.TraitProvince, army.traitShellHunger }) Add(g, typeof(UI_Infobulle)); // their tooltips
        Own(army, army.ActionArrowHolder, "", "ActionArrowUp", "ActionArrowDown");
        (details.ActionArrowUp, details.ActionArrowDown) = (army.ActionArrowUp, army.ActionArrowDown);
        // the army list is ArmyPanel's own object (BtnArmee.Panel: BtnArmee's Start wires the HQ instead, so nothing opens it), the other
        // characters' (NavigationManager.CharacterListPanel) and the associations' (AssociationListPanel, F11 or BtnLiseAssocs) theirs:
        // closed, their buttons and labels on them; the two lists have no close button of their own: Escape and the background close them
        var lists = new Component[] { Get<AutresPersosPanel>(managersRoot, "AutresPersosPanel"), Get<PanelListesOrgas>(managersRoot, "PanelListesOrgas") };
        foreach (var panel in lists.Append(army)) panel.gameObject.SetActive(false);
        Get<NavigationManager>(managersRoot, "NavigationManager").ListePanels.AddRange(lists.Select(l => l.gameObject));
        // the officer change (OpenOfficerSelection, ArmyDetailPanel.cs:373-380): its panel, closed, holds the six candidates' cards, each a
        // NewCommander with its button, portrait, bio, troop count, rank icons and Selected mark in its WholeObject (which SetButton hides on
        // a card no candidate fills), the page arrows and the validate button (with its tooltip); ListSelectedCommanders holds the marks
        var officers = details.PanelNewOfficer = Panel(details.gameObject, "PanelNewOfficer");
        Own(details, officers, "", "validateOfficerBtn", "arrowListCommandersLeft", "arrowListCommandersRight");
        details.infobullevalidate = (UI_Infobulle)Add(details.validateOfficerBtn.gameObject, typeof(UI_Infobulle));
        details.ListSelectedCommanders = Enumerable.Range(1, 6).Select(i =>
        {
            var card = (NewCommander)Add(Child(officers, "Officer" + i), typeof(NewCommander));
            Set(details, card.name, card);
            Own(card, Own(card, card.gameObject, card.name, "WholeObject")[0].gameObject, card.name, "CommanderBtn", "commanderPortrait", "commanderBio", "nbreTroupes",
                "IconGeneralissimo", "IconOfficer", "IconPolice", "IconBandit", "Selected");
            return card.Selected;
        }).ToList();

        // the district's action list (its buttons in BordureAction, its arrows in the holder DisplayButtons shows for more than six) in
        // PanelAction, which SetUp hides (ProvinceDistrictManager.SetUpAndScores.cs:11): names of their own, as the other panels' PanelAction and
        // DiplomacyManager's BordureAction are others; the report's text arrows in DefileTextArrows, shown for a long report (.4.cs:564)
        var district = Get<ProvinceDistrictManager>(managersRoot, "PanelDistrict");
        var actions = Own(district, district.gameObject, "District", "PanelAction")[0].gameObject;
        Own(district, actions, "District", "BordureAction");
        Own(district, Own(district, actions, "", "ArrowHolder")[0].gameObject, "", "ArrowUp", "ArrowDown");
        Own(district, Own(district, district.gameObject, "", "DefileTextArrows")[0].gameObject, "", "DefileTextUp", "DefileTextDown");
        foreach (var closed in new[] { actions, district.ArrowHolder, district.DefileTextArrows }) closed.SetActive(false);

        // a province HQ row's texts, picture and disasters sit in its Flag (which SetList hides on the rows it leaves unfilled), an army's
        // picture, marks and strength in its icon (which SetUp hides when no army stands there), the hover texts in their closed panels
        foreach (var row in Get<DistrictHQManager>(managersRoot, "DistrictHQManager").DistrictsBtns)
        {
            Own(row, row.Flag.gameObject, "", "SpotImage", "DistrictNameTxt", "IncomeTxt", "PolicyTxt", "BanditNumberTxt", "drought", "plague", "earthquake", "flood");
            foreach (var (x, icon) in new[] { ("A", row.ArmeeA), ("B", row.ArmeeB) }) Own(row, icon, "", "Armee" + x + "Img", "Armee" + x + "Coolies", "Armee" + x + "Supply", "Armee" + x + "ManpowerTxt");
            foreach (var hover in new[] { "PanelPolicyReport", "PanelReports" })
            {
                var panel = Own(row, row.gameObject, "", hover)[0].gameObject;
                Own(row, panel, "", hover + "Txt");
                panel.SetActive(false);
            }
        }

        // the battle reports are made (ActionsManager.ListeBattleReports) in the record's storage, where SetReports parks those it does
        // not show (at scale 0: a closed holder, drawn as nothing); the record's text arrows in DefileTextArrows, shown for a long text
        var records = Get<BattleRepportPanelManager>(managersRoot, "BattleRepportPanelManager");
        Get<ActionsManager>(managersRoot, "ActionsManager").ListeBattleReports = records.RepportsStockageTransform = Panel(records.gameObject, "RepportsStockageTransform").transform;
        Own(records, records.DefileTextArrows = Panel(records.gameObject, "DefileTextArrows"), "", "DefileTextUp", "DefileTextDown");
    }
}
