// The game scene's joined parts, made last (after the other scene parts, before the Inspector fills the scene): the actions
// the code puts on an association (the union's entrisme and dissent), Shanghai's town marker on the China map, the button back
// to China's map and the player's portrait.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void GameJoins(GameObject managersRoot, GameObject world)
    {
        // entrisme, which a fourbe character opens in an association's first slot (ActionsManager.cs:188), and the dissent it
        // opens in the third (ActionsManager.cs:708-709), named as DialoguesManager.cs:1993/1997 routes them; the saves find an
        // association's actions by name among SaveManager's prefabs (SaveManager.LoadWorldAssociationsProvincesAndUnits.cs:320), which hold the world's (Scenes.Associations.cs)
        var dialogues = Get<DialoguesActions>(managersRoot, "DialoguesActions");
        var held = world.transform.Find("AssociationActions").gameObject;
        dialogues.PrefabEntrisme = SharedAction(held, "entrisme");
        dialogues.PrefabCreerDissensions = SharedAction(held, "creerdissensions");

        // Shanghai's marker on the China map (DisplayTownMap): clicked, it zooms into the city map for a character standing in
        // Shanghai, else it opens the province panel on the town
        var nav = Get<NavigationManager>(managersRoot, "NavigationManager");
        var town = (DisplayTownMap)Add(Child(nav.CarteChine, "ShanghaiTownMarker", typeof(SpriteRenderer)), typeof(DisplayTownMap));
        town.homeProvince = Get<Province>(world, "Shanghai");
        town.Town = town.homeProvince.Map;
        town.China = nav.CarteChine;
        town.PanelManager = Get<ProvincePanelManager>(managersRoot, "ProvincePanelManager");
        town.PanelProvince = town.PanelManager.gameObject;

        // the button back to China's map (BtnChina.DisplayChinaMap): NavigationManager's GoChinaMap (its zoom-out too, NavigationManager.cs:250),
        // GameSetUp's BtnChine (hidden in ShanghaiUprising, GameSetUp.cs:331) and UprisingManager's BtnChina (shown after an uprising,
        // UprisingManager.cs:726); its Canton map is the inspector's, as the world has none
        var china = (BtnChina)Add(Child(managersRoot, "BtnChina", typeof(Image), typeof(Button)), typeof(BtnChina));
        (china.China, china.navigation, china.Shanghai) = (nav.CarteChine, nav, town.Town);
        nav.GoChinaMap = china;
        var setup = roots.First(r => r.name == "GameSetUp").GetComponent<GameSetUp>();
        setup.BtnChine = Get<UprisingManager>(managersRoot, "UprisingManager").BtnChina = china.gameObject;

        // the player's portrait (GameSetUp.BtnPersonnage, whose picture the setups set, GameSetUp.TrainingTutorialAndPlayerChoice.cs:167): it opens his own sheet
        var portrait = (BtnPersonnage)Add(Child(managersRoot, "BtnPersonnage", typeof(Image), typeof(Button)), typeof(BtnPersonnage));
        portrait.Persopanel = Get<characterPanel>(managersRoot, "characterPanel");
        portrait.Panel = portrait.Persopanel.gameObject;
        setup.BtnPersonnage = portrait.GetComponent<Image>();
    }
}
