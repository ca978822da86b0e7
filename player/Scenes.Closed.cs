// The game scene's closed panels holding what other scene parts make: diplomacy's buttons in the panels DiplomacyManager
// shows them with.
using UnityEngine;

public static partial class Scenes
{
    static partial void ClosedPanels(GameObject managersRoot, GameObject world)
    {
        // a faction's panel (Panel_B, SetFactionPanel) holds its close button and its leader's button, the faction list
        // (Panel_C, DisplayListeFactions) its close button and its sorts; each close button shows the default panel (DiplomacyManager.cs:1147-1158)
        var diplomacy = Get<DiplomacyManager>(managersRoot, "DiplomacyManager");
        Own(diplomacy, diplomacy.Panel_B_Gauche, "", "btnClosePanelB", "leaderBtn");
        Own(diplomacy, diplomacy.Panel_C_Gauche, "", "btnClosePanelC", "btnSortbyMen", "btnSortbyDistrict", "btnSortbyIncome", "btnSortbyRelations");
    }
}
