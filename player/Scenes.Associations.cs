// The associations' parts that the managers hold, made after the other scene parts: the action prefabs the code puts into an
// association's slots (one prefab an action, which the saves' list holds), and Shanghai's city-map influence toggles.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // The slot prefabs named otherwise than their ActionsManager method, the method read from where the code puts them (the other
    // SetUpAssociations slot prefabs are named after theirs, case aside: ScoutPlace is scoutPlace, Dazibao dazibao ...)
    static readonly Dictionary<string, string> slotActions = new Dictionary<string, string>
    {
        ["ActionsManager.BoostShanghaiPropagandaPrefab"] = "BoostShanghaiPropaganda", // what the propaganda office offers (ActionsManager.StrikesAndUprisingPlans.cs:638)
        ["ActionsManager.CreateStudentjournalPrefab"] = "StudentJournal", // the students' union's journal (ActionsManager.StudentAndWorkerGroups.cs:26)
        ["ActionsManager.CreatePopularSchoolprefab"] = "PopularSchool", // the districts' schools (ActionsManager.ShanghaiWorkshopsAndTchonCells.cs:550-553)
        ["ActionsManager.CreatePartyCellPrefab"] = "PartyCell", // the cell after the workers' club (ActionsManager.StudentAndWorkerGroups.cs:473)
        ["ActionsManager.PorterRevendicationsPrefab"] = "PorterRevendications", // looked up by that name (ActionsManager.StudentAndWorkerGroups.cs:643-645)
        ["ActionsManager.CreatePicketPrefab"] = "OrganizePickets", // the union's recruitment slot (ActionsManager.StudentAndWorkerGroups.cs:647)
        ["ActionsManager.RedTerrorPrefab"] = "RedTerror", // the red terror squads' (ActionsManager.TroopTrainingAndPoliticalSections.cs:159)
        ["ActionsManager.StrikePrefab"] = "organiserGreve", // the strike a general strike looks for (ActionsManager.BoycottsAndGeneralStrike.cs:324)
        ["ActionsManager.BoycottJapanPrefab"] = "BoycottJapanGoods", // the anti-imperialists' boycott (ActionsManager.StudentAndWorkerGroups.cs:253)
        ["SetUpAssociations.CorrompreArme"] = "acheterFlinguePolice", // the police's and arsenals' guns bought (SetUpAssociations.ScenarioSetters.cs:32, UprisingManager.cs:1414)
        ["SetUpAssociations.FormerMilice"] = "formermiliceouvriere", // the district's militia (ActionsManager.NorthernExpeditionAndCantonUprising.cs:503)
        ["GameSetUp.RecruterPartisansMoyen"] = "EmbaucherPartisansMoyen", // NagaiWata's third bonus (GameSetUp.PlayerCharacters.cs:414), as SetUpAssociations.ScenarioSetters.cs:77
        ["GameSetUp.Dazibao"] = "dazibao", // NagaiWata's and the university's (GameSetUp.PlayerCharacters.cs:422-423)
    };

    static partial void Associations(GameObject managersRoot, GameObject world)
    {
        // the slot prefabs sit with the world's (Scenes.Shanghai.cs): one an action, each field naming it holds that one
        var held = world.transform.Find("AssociationActions").gameObject;
        var methods = typeof(ActionsManager).GetMethods().Where(m => m.ReturnType == typeof(string) && m.GetParameters().FirstOrDefault()?.ParameterType == typeof(PnjManager)).Select(m => m.Name).ToList();
        var setup = roots.Select(r => r.GetComponent<GameSetUp>()).First(g => g != null);
        var owners = new Component[] { Get<SetUpAssociations>(managersRoot, "SetUpAssociations"), Get<ActionsManager>(managersRoot, "ActionsManager"), setup };
        foreach (var owner in owners)
            foreach (var f in owner.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
            {
                var action = slotActions.GetValueOrDefault(owner.GetType().Name + "." + f.Name)
                    ?? (owner is SetUpAssociations ? methods.FirstOrDefault(m => m == f.Name) ?? methods.FirstOrDefault(m => string.Equals(m, f.Name, StringComparison.OrdinalIgnoreCase)) : null);
                if (action != null) f.SetValue(owner, SharedAction(held, action));
            }
        // the saves name an association's actions: a load finds each among these (SaveManager.LoadWorldAssociationsProvincesAndUnits.cs:320)
        var save = Get<SaveManager>(managersRoot, "SaveManager");
        save.ListActions.AddRange(held.transform.Cast<Transform>().Select(t => t.gameObject).Except(save.ListActions).ToList());

        // Shanghai's city map carries its influence toggles (ShowInfluenceShanghai, clicked): each draws the zones of the map's
        // association buttons (their InfluenceZone). The player's own (no faction: his character's relations; its icon the
        // character's, GameSetUp.InfluencePersonnageCarteShanghai and SwitchPJ_Hub.logoShowActionShanghai, which SwitchPJ_Hub
        // resets at each change of character, SwitchPJ_Hub.cs:97-106), one per side the world plays there, and the vitality one
        var map = Get<Province>(world, "Shanghai").Map;
        ShowInfluenceShanghai Toggle(string name, FactionManager faction = null, bool vitality = false)
        {
            var toggle = (ShowInfluenceShanghai)Add(Child(map, "ShowInfluence_" + name, typeof(SpriteRenderer)), typeof(ShowInfluenceShanghai));
            toggle.tag = "InfluenceShanghai"; // DoTheMagic deselects the others by this tag
            (toggle.Ville, toggle.panel, toggle.faction, toggle.showVitality) = (map.transform, Get<PanelAssociationManager>(managersRoot, "PanelAssociationManager"), faction, vitality);
            toggle.selectedAura = Child(toggle.gameObject, "selectedAura", typeof(SpriteRenderer));
            toggle.selectedAura.SetActive(false);
            return toggle;
        }
        var hub = Get<SwitchPJ_Hub>(managersRoot, "SwitchPJ_Hub");
        hub.showInfluenceShanghai = Toggle("PJ");
        hub.logoShowActionShanghai = setup.InfluencePersonnageCarteShanghai = hub.showInfluenceShanghai.GetComponent<SpriteRenderer>();
        foreach (var side in new[] { "factionRevolutionnaires", "factionCommuniste", "factionBandeVerte", "FactionSunChuanfang" }) Toggle(side, Get<FactionManager>(world, side));
        Toggle("Vitality", vitality: true);
    }

    /// <summary>The action's one prefab among those held there, made the first time.</summary>
    static GameObject SharedAction(GameObject holder, string action) => holder.transform.Find(action)?.gameObject ?? ActionPrefab(holder, action);
}
