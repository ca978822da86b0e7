// The game scene's joined parts, made last (after the other scene parts, before the Inspector fills the scene): the actions
// the code puts on an association (the union's entrisme and dissent), and Shanghai's town marker on the China map.
using UnityEngine;

public static partial class Scenes
{
    static partial void GameJoins(GameObject managersRoot, GameObject world)
    {
        // entrisme, which a fourbe character opens in an association's first slot (ActionsManager.cs:188), and the dissent it
        // opens in the third (ActionsManager.cs:708-709), named as DialoguesManager.cs:1993/1997 routes them; the saves find an
        // association's actions by name among SaveManager's prefabs (SaveManager.5.cs:320)
        var dialogues = Get<DialoguesActions>(managersRoot, "DialoguesActions");
        var held = Child(managersRoot, "AssociationPrefabs");
        dialogues.PrefabEntrisme = ActionPrefab(held, "entrisme");
        dialogues.PrefabCreerDissensions = ActionPrefab(held, "creerdissensions");
        held.SetActive(false);
        Get<SaveManager>(managersRoot, "SaveManager").ListActions.AddRange(new[] { dialogues.PrefabEntrisme, dialogues.PrefabCreerDissensions });

        // Shanghai's marker on the China map (DisplayTownMap): clicked, it zooms into the city map for a character standing in
        // Shanghai, else it opens the province panel on the town
        var nav = Get<NavigationManager>(managersRoot, "NavigationManager");
        var town = (DisplayTownMap)Add(Child(nav.CarteChine, "ShanghaiTownMarker", typeof(SpriteRenderer)), typeof(DisplayTownMap));
        town.homeProvince = Get<Province>(world, "Shanghai");
        town.Town = town.homeProvince.Map;
        town.China = nav.CarteChine;
        town.PanelManager = Get<ProvincePanelManager>(managersRoot, "ProvincePanelManager");
        town.PanelProvince = town.PanelManager.gameObject;
    }
}
