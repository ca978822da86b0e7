// The game scene's closed panels holding what other scene parts make: diplomacy's buttons and texts in the pages DiplomacyManager
// shows them with, its pages in ListPanels, the diplomacy panel and the victory conditions closed by Escape.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static partial void ClosedPanels(GameObject managersRoot, GameObject world)
    {
        // a faction's panel (Panel_B, SetFactionPanel) holds its close button and its leader's button, its texts, its allies' and
        // members' flags, and (Panel_B_Droite) its actions' copies (DiplomacyManager.cs:988); the faction list (Panel_C,
        // DisplayListeFactions) its close button, its sorts and their marks; each close button shows the default panel (DiplomacyManager.cs:1147-1158)
        var diplomacy = Get<DiplomacyManager>(managersRoot, "DiplomacyManager");
        Own(diplomacy, diplomacy.Panel_B_Gauche, "", "btnClosePanelB", "leaderBtn", "DrapeauFaction", "TextenonFaction", "TexteFactionNombreMen", "TexteFactionNombreDistricts",
            "TexteFactionNombrePersos", "TexteFactionNombreIncome", "TexteFactionRelation", "FactionLeader", "AlliesFaction", "FactionMembers");
        Own(diplomacy, diplomacy.Panel_B_Droite = Panel(diplomacy.Diplomacypanel, "Panel_B_Droite"), "", "BordureAction", "TexteNoActions");
        Own(diplomacy, diplomacy.Panel_C_Gauche, "", "btnClosePanelC", "btnSortbyMen", "btnSortbyDistrict", "btnSortbyIncome", "btnSortbyRelations");
        diplomacy.listcheck = Own(diplomacy, diplomacy.Panel_C_Gauche, "", "menCheck", "districtCheck", "incomeCheck", "relationCheck").Select(c => c.gameObject).ToList();
        diplomacy.Panel_C_Droite = Panel(diplomacy.Diplomacypanel, "Panel_C_Droite");
        // the budget page (OpenBudget) holds its texts and its head-on tip's button
        Own(diplomacy, diplomacy.BudgetPanel = Panel(diplomacy.Diplomacypanel, "BudgetPanel"), "", "TexteTitreIncom", "Texteincome", "Texteexpenses", "TexteTitreWeapons",
            "Textearsenaux", "TexteForeignShipments", "BtnHeadOnTooltipBudget");
        // the default page (SetDefaultPanel) is the panel itself: the player's faction, his allies' flags, the faction list's and the budget's buttons
        Own(diplomacy, diplomacy.Diplomacypanel, "", "DrapeauJoueur", "TextePlayerNombreMen", "TextePlayerNombreDistricts", "TextePlayerNombrePersos", "TextePlayerNombreIncome",
            "TextePlayerNombreRifles", "TextePlayerNombreMachineGuns", "TextePlayerNombreArty", "TextePlayerNombreTanks", "TextePlayerNombreArmoredTrains", "TextePlayerNombreTrucks",
            "TextePlayerNoAllies", "VosAllies", "FactionListBtn", "OpenBudgetBtn", "OpenBudgetCenterBtn");
        // the pages it closes before opening one (with the governments' cards and pages): Escape closes the panel, which has no close button
        diplomacy.ListPanels.AddRange(new[] { diplomacy.Panel_B_Gauche, diplomacy.Panel_B_Droite, diplomacy.Panel_C_Gauche, diplomacy.Panel_C_Droite, diplomacy.BudgetPanel });
        // the victory conditions (BtnVC, OpenVC) hold their texts; no close button either
        Own(diplomacy, diplomacy.VCpanel = Panel(diplomacy.gameObject, "VCpanel"), "", "TexteTitreVCs", "TexteTurnsLeftVCs", "TexteVCs");
        Get<NavigationManager>(managersRoot, "NavigationManager").ListePanels.AddRange(new[] { diplomacy.Diplomacypanel, diplomacy.VCpanel });
    }
}
