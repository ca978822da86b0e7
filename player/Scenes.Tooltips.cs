// The game scene's tooltips: NavigationManager's five, each holding its text, closed until a pointer opens one, and listed in
// ListeTooltips, which TurnOffAllTooltips and Escape close.
using TMPro;
using UnityEngine;

public static partial class Scenes
{
    static partial void Tooltips(GameObject managersRoot)
    {
        // each places itself (PositionInfobulle: the code asks it of infobulleGrande, infobulleUnframed and the map elements' tooltip)
        var nav = Get<NavigationManager>(managersRoot, "NavigationManager");
        foreach (var size in new[] { "", "Moyenne", "Grande", "Max", "Unframed" })
        {
            var tip = Child(nav.gameObject, "infobulle" + size, typeof(PositionInfobulle));
            tip.GetComponent<PositionInfobulle>().posInfoBulle = tip.transform;
            Set(nav, "infobulle" + size, tip);
            Set(nav, "zoneTexteInfobulle" + size, Child(tip, "zoneTexteInfobulle" + size, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            tip.SetActive(false);
            nav.ListeTooltips.Add(tip);
        }
    }
}
