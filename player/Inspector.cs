// Fills the serialized fields of a scene's components as Unity's loader does with what the inspector held
// (shared/DESIGN.md, "The start"): "" for strings, empty lists and arrays, new [Serializable]
// objects; a reference to a game class resolves to the scene's only instance of that class, else to the
// object named like the field; anything else gets a blank placeholder named after the field, filled the
// same way one level deep. Prefab fields (those the code copies with Instantiate) get a placeholder carrying the components
// the code reads from its copies and the tag it looks them up by; a button several scripts wire under one name is one each; any
// placeholder carries the components the code asks its field for (`field.GetComponent<T>()`, read from the IL). A script's
// Button is its object's own, but a list row (or a listed prefab) that wires several has each its own button, a child of the
// row; a script that reads its owner beside itself (`gameObject.GetComponent<Owner>()`) sits on the owner's object. Fields that
// share a name are different objects where another script holds one under that name: its text label (two writers overwrite
// each other) or, for a script on a closed panel, an object out of that panel. A scene that sets up no game (the menu) leaves
// unset a reference to a script that holds the world's pieces.
// Two limits: a world piece's references to other world pieces are the world's data (Scenes sets them), and
// a field holding what the game is busy with (the active district, the unit in a dialogue ...) starts empty.
// A game script's placeholder is data for its owner: it sits under an inactive holder and runs nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Inspector
{
    static readonly Assembly game = typeof(GameSetUp).Assembly;
    // The world's own pieces (with an army's city-map counter and spot, which only an uprising makes, and the map's jump boards): their references to
    // one another are the world's data (left as the scene sets them), and a manager's field of one of these types
    // that holds what is going on (State) starts empty.
    static readonly Type[] entities = { typeof(Province), typeof(ProvinceSpots), typeof(PnjManager), typeof(FactionManager),
        typeof(UniteCombattante), typeof(AssociationManager), typeof(GovernmentManager), typeof(Operation), typeof(PionUniteVille), typeof(UprisingMapSpot), typeof(JumpBoard), typeof(MirrorProvinceSpot) };

    // Fields (Owner.field) whose object the code instantiates or asks a component from: the components it carries.
    static readonly Dictionary<string, Type[]> carrying = new Dictionary<string, Type[]>
    {
        ["PhotonManager.RoomListEntryPrefab"] = new[] { typeof(Button), typeof(RoomButton) },
        ["ArmyPanel.BtnArmee"] = new[] { typeof(Button), typeof(SetUpBtnArmee) },
        ["ArmyPanel.Assault"] = new[] { typeof(Button), typeof(ActionBtn) },
        ["ArmyPanel.NewOperation"] = new[] { typeof(Button), typeof(ActionBtn) },
        ["ProvincePanelManager.ArmyPrefab"] = new[] { typeof(Button), typeof(SetUpBtnArmeeSmall) },
        ["OperationPanelManager.ArmyPrefab"] = new[] { typeof(Button), typeof(SetUpBtnArmeeSmall) },
        ["AutresPersosPanel.BtnPnj"] = new[] { typeof(Button), typeof(SetUpBtnAutreJoueur) },
        ["SwitchPJ_Hub.PrefabBtn"] = new[] { typeof(Button), typeof(SwitchPJ) },
        ["HQpanel.prefabArmyBtn"] = new[] { typeof(Button), typeof(HQArmyBtn) },
        ["PanelListesOrgas.BtnOrga"] = new[] { typeof(Button), typeof(SetUpAssociationListButton) },
        ["DiplomacyTopMenu.prefabDrapeaux"] = new[] { typeof(Button), typeof(FlagBtn) },
        ["ProvinceDistrictManager.TroupeA"] = new[] { typeof(Image), typeof(Button) },
        ["ProvinceDistrictManager.TroupeB"] = new[] { typeof(Image), typeof(Button) },
        ["PanelAssociationManager.StrikeCommittee"] = new[] { typeof(Button) },
        ["PanelAssociationManager.GuangzhouGov"] = new[] { typeof(Button) },
        ["PanelAssociationManager.USSRRelationshiplevel"] = new[] { typeof(Button) },
        ["ProvinceSpots.Battlerapport"] = new[] { typeof(BattleReportsManager) },
        ["ProvinceSpots.rapport"] = new[] { typeof(Blink) },
        ["DiplomacyManager.prefabFaction"] = new[] { typeof(Button), typeof(FactionBtn) },
        ["DiplomacyManager.prefabPerso"] = new[] { typeof(Button), typeof(PersonnageBtn) },
        ["characterPanel.Job"] = new[] { typeof(TextMeshProUGUI), typeof(TitleManager) },
        ["ReportsPanelManager.ObjReportChar"] = new[] { typeof(Button), typeof(ReportsCharacterBtn) },
        ["ReportsPanelManager.ObjUnitReport"] = new[] { typeof(Button), typeof(ReportsUnitBtn) },
        ["ReportsPanelManager.ObjDistrictReport"] = new[] { typeof(Button), typeof(ReportsDistrictBtn) },
        ["ArmyProvincialMove.prefabMovingUnit"] = new[] { typeof(SpriteRenderer), typeof(MovingArmyProvinceMap) },
        ["SpawnUnitsManager.prefabMovingUnit"] = new[] { typeof(SpriteRenderer), typeof(MovingArmyProvinceMap) },
        ["ActionsManager.battlereport"] = new[] { typeof(Button), typeof(BattleReportsButton) },
    };
    // The army panel's operation buttons: the action (and dialogue) that each one's copies launch.
    static readonly Dictionary<string, string> armyActions = new Dictionary<string, string> { ["ArmyPanel.NewOperation"] = "LaunchOperation", ["ArmyPanel.Assault"] = "Assault" };
    // Action prefabs named otherwise than an ActionsManager method: the dialogue key DialoguesManager routes to the method their
    // quick buttons call (HQArmyBtn.DoQuick*, ProvinceDistrictManager.DoSecundarySchoolingQuick; ReviveConfucianLegacy: the one that
    // advances progression_ReviveConfuceanLegacy; the province panel's DevelopArsenal: DevelopperArsenal). An association's slots, which
    // the game fills with other actions' prefabs, and the province panel's FormerMilicePaysanne fit no key: they keep their name.
    static readonly Dictionary<string, string> routedKeys = new Dictionary<string, string> { ["DevelopArsenal"] = "DevelopperArsenal", ["HireBoxingMaster"] = "HiringBoxingMaster",
        ["MagicalRituals"] = "MagicalBattleRituals", ["OustMagistrates"] = "ReplaceEvilMagistrates", ["RecruterCoolies"] = "RecruitCoolies",
        ["RecruterSoldats"] = "LeverTroupes", ["ReviveConfucianLegacy"] = "ReviveConfucean", ["SecundarySchooling"] = "SecondarySchooling",
        ["SpiritRecruit"] = "RecruitNewSpiritWarriors", ["SpiritTrain"] = "TrainSpiritAndBody", ["Training"] = "TrainTroops" };
    static readonly HashSet<string> otherActions = new HashSet<string>(routedKeys.Keys) { "ActionRecrutement1", "TemporaryAction1", "TemporaryAction2", "FormerMilicePaysanne" };
    // The costs each action's method takes unconditionally (player/action-costs.txt): method -> "coutX=N" for ActionBtn's fields.
    static readonly Dictionary<string, string[]> costs = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "action-costs.txt"))
        .Where(l => l != "" && !l.StartsWith("#")).Select(l => l.Split(' ')).ToDictionary(l => l[0], l => l[1..]);
    // Fields that hold what the player or a dialogue is busy with: empty when the scene loads.
    static bool State(Component owner, string field)
        => owner is DialoguesActions || owner is DialoguesIntro || owner is CharacterManager || owner is GameSetUp && field == "PJ"
           || field.StartsWith("active", StringComparison.OrdinalIgnoreCase) || field.StartsWith("last") || field.StartsWith("selected")
           || owner is PanelAssociationManager && field == "association" || owner is DiplomacyManager && field == "leader" || owner is ChatManager && field == "CanalActif";

    static Dictionary<string, List<GameObject>> byName;
    static Dictionary<GameObject, HashSet<(Type, string)>> held; // an object -> the scene scripts' fields (class, name) that hold it
    static bool setUp; // the scene sets up a game (GameSetUp): it holds a world
    static Dictionary<Type, Component> only;
    static HashSet<Object> placeholders;
    static Transform holder, prefabs;

    /// <summary>Fills every game component under these roots (objects still inactive, so before any Awake).</summary>
    public static void FillScene(IEnumerable<GameObject> roots)
    {
        var all = roots.SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)).ToList();
        _ = Reads; // the code read first: which fields hold prefabs
        byName = EngineLoop.AllObjects.GroupBy(g => g.name).ToDictionary(g => g.Key, g => g.ToList());
        placeholders = new HashSet<Object>();
        only = new Dictionary<Type, Component>();
        held = new Dictionary<GameObject, HashSet<(Type, string)>>();
        setUp = EngineLoop.AllObjects.Any(g => g.GetComponent<GameSetUp>() != null);
        foreach (var c in all) if (c.GetType().Assembly == game) foreach (var f in Serialized(c.GetType())) Hold(c, f.Name, f.GetValue(c));
        holder = Off("Inspector placeholders").transform;
        prefabs = Off("Prefabs").transform;
        foreach (var c in all) if (c.GetType().Assembly == game) Fill(c, 0);
        holder.gameObject.SetActive(false);
        prefabs.gameObject.SetActive(false);
    }

    static GameObject Off(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>Public or [SerializeField] instance fields, as Unity serializes them.</summary>
    internal static IEnumerable<FieldInfo> Serialized(Type type)
    {
        for (var t = type; t != null && t.Assembly == game; t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
#pragma warning disable SYSLIB0050 // [NonSerialized] fields are not the inspector's
                if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
#pragma warning restore SYSLIB0050
                    yield return f;
    }

    /// <summary>depth 0: a scene component; 1: a placeholder (its references get blank placeholders); 2: plain values only.</summary>
    public static void Fill(object target, int depth)
    {
        foreach (var f in Serialized(target.GetType()))
        {
            object v = f.GetValue(target);
            if (v is Object o ? o : v != null) continue;
            object nv = Value(f.FieldType, f.Name, target as Component, depth);
            if (nv != null) f.SetValue(target, nv);
            if (depth == 0) Hold(target as Component, f.Name, nv);
        }
    }

    static object Value(Type t, string name, Component owner, int depth)
    {
        if (t == typeof(string)) return "";
        if (t.IsArray) return t.GetArrayRank() == 1 ? Array.CreateInstance(t.GetElementType(), 0) : null;
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
        if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(t)) return t.IsAbstract ? null : Activator.CreateInstance(t);
        if (typeof(Object).IsAssignableFrom(t)) return depth <= 1 ? Resolve(t, name, owner, depth) : null;
        if (t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly == game && depth < 3)
        {
            var inst = Activator.CreateInstance(t, true);
            Fill(inst, 3);
            return inst;
        }
        return null;
    }

    static object Resolve(Type t, string name, Component owner, int depth)
    {
        if (t == typeof(GameObject))
        {
            if (owner is AssociationManager && (name.StartsWith("Action") || name.StartsWith("TemporaryAction"))) return null; // an association's actions are the world's data (Scenes sets those it offers)
            if (owner != null && carrying.TryGetValue(owner.GetType().Name + "." + name, out var comps)) return Prefab(name, comps, armyActions.GetValueOrDefault(owner.GetType().Name + "." + name), owner.GetType().Name + "." + name);
            if (owner != null && IsAction(name)) return Prefab(name, new[] { typeof(Button), typeof(ActionBtn) }, name);
            if (otherActions.Contains(name)) return Prefab(name, new[] { typeof(Button), typeof(ActionBtn) }, name);
            if (owner != null && instantiated.Contains(owner.GetType().Name + "." + name)) // a prefab: the components the code reads from its copies
                return Prefab(name, (Reads.TryGetValue(owner.GetType().Name + "." + name, out var own) ? own.Where(c => !typeof(Transform).IsAssignableFrom(c)) : Type.EmptyTypes).ToArray(), null, owner.GetType().Name + "." + name);
            // an object the code asks a game component of, which the scene holds once: that component's object
            if (owner != null && Reads.TryGetValue(owner.GetType().Name + "." + name, out var read))
                foreach (var rt in read) if (rt.Assembly == game && Only(rt) is Component one) return one.gameObject;
            var named = Named(name, null, owner);
            if (named != null) return named;
            return Placeholder(name, null, owner, depth).gameObject;
        }
        if (typeof(Component).IsAssignableFrom(t))
        {
            if (t == typeof(TextMeshProUGUI) && Tip(owner, name) is GameObject tip) return tip.GetComponentInChildren<TextMeshProUGUI>(true) ?? Placeholder(name, t, tip.transform, depth); // a tooltip's text: the one it holds, else one in it
            if (t == typeof(Button) && owner != null && owner.GetComponent<Button>() != null && !(Listed(owner) && wired.Count(w => w.Value.Contains(owner.GetType())) > 1)) return owner.GetComponent<Button>();
            if (owner != null && beside.TryGetValue(t, out var reads) && reads.Contains(owner.GetType())) return Comp(owner.gameObject, t) ?? Beside(owner, t, depth);
            if (t.Assembly == game && !Entity(t) && !setUp && Serialized(t).Any(f => Entity(f.FieldType))) return null; // the game scene's, out of a scene with no game set up (the menu)
            if ((Entity(t) || owner is ChatManager) && (owner == null || Entity(owner.GetType()) || InWorld(owner) || State(owner, name) || Row(owner))) return null; // a row's piece is the code's to set
            if (t.Assembly == game && !Entity(t) && Only(t) is Component one) return one; // a world piece is one of many in the game
            // a placeholder's own widgets are its own, and so are a list row's, and a button that other scripts wire to their own handlers under the same name
            var byname = (depth == 0 || t.Assembly == game) && !(t == typeof(Button) && wired.TryGetValue(name, out var by) && by.Count > 1) && !(t.Assembly != game && Row(owner)) ? Named(name, t, owner) : null;
            if (byname != null) return Comp(byname, t);
            if (t.IsAbstract) return null;
            return Placeholder(name, t, owner, depth);
        }
        if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
        var asset = (Object)Activator.CreateInstance(t);
        asset.name = name;
        return asset;
    }

    /// <summary>The scene's only instance of a game class (placeholders aside), else null.</summary>
    static Component Only(Type t)
    {
        if (!only.TryGetValue(t, out var one))
        {
            var found = EngineLoop.AllObjects.Where(g => !placeholders.Contains(g)).SelectMany(g => g.GetComponents<Component>()).Where(t.IsInstanceOfType).Take(2).ToList();
            only[t] = one = found.Count == 1 ? found[0] : null;
        }
        return one;
    }

    /// <summary>The object of that name (with that component), but not another script's own under that name: a text label it
    /// writes (two writers overwrite each other), or, for a script on a panel, an object out of its panel.</summary>
    static GameObject Named(string name, Type t, Component owner)
    {
        if (!byName.TryGetValue(name, out var list)) return null;
        return list.FirstOrDefault(g => g && (t == null || Comp(g, t) != null) && !(owner != null && Others(g, name, owner)
            && (typeof(TMP_Text).IsAssignableFrom(t) || typeof(Text).IsAssignableFrom(t) || t == null && Closed(owner) && !Under(g.transform, owner.transform))));
    }

    static bool Others(GameObject g, string name, Component owner) => held.TryGetValue(g, out var by) && by.Any(h => h.Item2 == name && h.Item1 != owner.GetType());

    /// <summary>A script on a panel: an object the scene keeps closed (the roots are all inactive until filled).</summary>
    static bool Closed(Component c) => c.transform.parent != null && !c.gameObject.activeSelf;

    static bool Under(Transform t, Transform parent)
    {
        for (; t != null; t = t.parent) if (t == parent) return true;
        return false;
    }

    /// <summary>A scene script's field holds this widget or panel (the world's pieces aside).</summary>
    static void Hold(Component owner, string name, object value)
    {
        var go = value is GameObject g ? g : value is Component c && c.GetType().Assembly != game ? c.gameObject : null;
        if (go == null || owner == null || InWorld(owner)) return;
        if (!held.TryGetValue(go, out var by)) held[go] = by = new HashSet<(Type, string)>();
        by.Add((owner.GetType(), name));
    }

    /// <summary>A script that reads its owner beside itself, added to the owner's object.</summary>
    static Component Beside(Component owner, Type t, int depth)
    {
        var c = owner.gameObject.AddComponent(t);
        Fill(c, depth + 1);
        return c;
    }

    /// <summary>A panel (a GameObject field) the code opens, or checks for being open, starts closed as Unity's scenes keep them; so does a tooltip (`...nfobulle`).</summary>
    static bool Opened(string field) => Reads != null && opened.Contains(field) || field.Contains("nfobulle");

    /// <summary>The tooltip whose text this is: the owner's container named as the start of the text's name (`PostInfobulle`'s
    /// `PostInfobulletxt`), or its `infobulle` for a `Description` or `TexteInfo`.</summary>
    static GameObject Tip(Component owner, string name) => owner == null ? null : Serialized(owner.GetType()).Where(f => f.FieldType == typeof(GameObject)
        && (f.Name.Contains("nfobulle") && name.StartsWith(f.Name) || f.Name == "infobulle" && (name == "Description" || name == "TexteInfo"))).Select(f => f.GetValue(owner) as GameObject).FirstOrDefault(g => g != null);

    static bool InWorld(Component c)
    {
        for (var t = c.transform; t != null; t = t.parent) if (t.parent == null) return t.name == "World" || t == prefabs; // a prefab holds no scene object
        return false;
    }

    /// <summary>A list row (one of several of its class side by side, out of the world): its widgets are its own.</summary>
    static bool Row(Component c) => c != null && !InWorld(c) && c.transform.parent != null && c.transform.parent.Cast<Transform>().Count(s => Comp(s.gameObject, c.GetType()) != null) > 1;

    /// <summary>A list row, or a prefab the code copies into a list.</summary>
    static bool Listed(Component c) => Row(c) || c.transform.parent == prefabs;

    static bool Entity(Type t) => entities.Any(e => e.IsAssignableFrom(t));

    static Component Comp(GameObject g, Type t) => g.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType);

    static void Register(GameObject go)
    {
        placeholders.Add(go);
        if (!byName.TryGetValue(go.name, out var list)) byName[go.name] = list = new List<GameObject>();
        list.Add(go);
    }

    /// <summary>A blank object named after the field; a game component on it is filled one level deep. A game
    /// script's placeholder sits under the inactive holder (data, it runs nothing); a widget (with the scripts it carries), under its owner.</summary>
    static Component Placeholder(string name, Type t, Component owner, int depth)
    {
        bool ui = t == null || t.Namespace == "UnityEngine.UI" || t.Namespace == "TMPro" || t == typeof(RectTransform);
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.SetActive(false);
        Register(go);
        Component c = t == null || t == typeof(Transform) || t == typeof(RectTransform) ? go.transform : go.AddComponent(t);
        if (owner != null && Reads.TryGetValue(owner.GetType().Name + "." + name, out var read))
            foreach (var extra in read) if (Comp(go, extra) == null) go.AddComponent(extra);
        if (c is Selectable && !(c is TMPro.TMP_InputField)) // an image and a label, as Unity's default button has
        {
            if (Comp(go, typeof(Image)) == null) go.AddComponent<Image>();
            new GameObject("Text", typeof(RectTransform), typeof(TMPro.TextMeshProUGUI)).transform.SetParent(go.transform, false);
        }
        if (t != null && ReceivesRpcs(t)) go.AddComponent<PhotonView>();
        foreach (var m in go.GetComponents<MonoBehaviour>()) if (m.GetType().Assembly == game) Fill(m, depth + 1);
        go.transform.SetParent(t != null && t.Assembly == game || owner == null ? holder : owner.transform, false);
        go.SetActive(!Opened(name) || t != null && !(c is TMP_InputField)); // a panel or an input field the code opens starts closed
        return c;
    }

    /// <summary>A prefab: an active object under the inactive "Prefabs" holder, so its copies are active.</summary>
    static GameObject Prefab(string name, Type[] comps, string action = null, string key = "")
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        Register(go);
        foreach (var t in comps)
        {
            var c = go.AddComponent(t);
            if (c is ActionBtn ab) Action(ab, action);
        }
        if (comps.Any(t => t == typeof(RoomButton) || t == typeof(TitleManager) || t.Name.StartsWith("SetUp"))) go.tag = "PrefabsToClean"; // list rows and titles: cleared by tag
        if (tags.TryGetValue(key, out var tag) || tags.TryGetValue(name.ToLowerInvariant(), out tag)) go.tag = tag;
        go.transform.SetParent(prefabs, false);
        foreach (var c in go.GetComponents<MonoBehaviour>()) if (c.GetType().Assembly == game) Fill(c, 1);
        if (comps.Any(ReceivesRpcs)) go.AddComponent<PhotonView>();
        go.SetActive(true);
        return go;
    }

    /// <summary>An action's button as the inspector held it: its tag and tooltip, its dialogue key, its costs, its roles.</summary>
    internal static void Action(ActionBtn ab, string action)
    {
        ab.tag = "ActionBtn";
        ab.gameObject.AddComponent<UI_Infobulle>();
        ab.dialogue = action != null && routedKeys.TryGetValue(action, out var routed) ? routed : action; // the inspector held the action's dialogue key
        ab.nomaction = action;
        if (ab.dialogue != null && costs.TryGetValue(ab.dialogue, out var cost)) // and its costs
            foreach (var f in cost) typeof(ActionBtn).GetField(f.Split('=')[0]).SetValue(ab, int.Parse(f.Split('=')[1]));
        // the roles that may take it (the flags a character has too): unknown, so every role
        foreach (var role in typeof(ActionBtn).GetFields().Where(f => f.FieldType == typeof(bool) && typeof(PnjManager).GetField(f.Name)?.FieldType == typeof(bool)))
            role.SetValue(ab, true);
    }

    /// <summary>A component with [PunRPC] methods needs a PhotonView on its object.</summary>
    internal static bool ReceivesRpcs(Type t)
        => t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.IsDefined(typeof(PunRPC), true));

    /// <summary>Owner.field -> the components the game's code asks that field's object for (`field.GetComponent<T>()`,
    /// `field.gameObject.GetComponent<T>()`), read from the methods' IL; and the fields whose object the code opens
    /// or checks for being open (`field.SetActive(true)`, `field.gameObject.activeInHierarchy`): panels, closed at start.</summary>
    static Dictionary<string, HashSet<Type>> reads;
    static readonly HashSet<string> opened = new HashSet<string>();
    static Dictionary<string, HashSet<Type>> Reads => reads ??= ReadComponents();
    // Owner.field of the objects the code copies (Instantiate): prefabs; and the tag the code looks their copies up by
    // (`FindGameObjectsWithTag("X")` where it makes them, or elsewhere a tag named like the prefab: ActionsManager.battlereport's
    // copies, which BattleRepportPanelManager finds as BattleReport): the tag they carry.
    static readonly HashSet<string> instantiated = new HashSet<string>();
    // The flag prefabs carry the tag the diplomacy panel clears its old flags by (DiplomacyManager.cs:646-649).
    static readonly Dictionary<string, string> tags = new Dictionary<string, string> { ["GovernmentUI.PrefabFlag"] = "Diplobtn", ["DiplomacyTopMenu.prefabDrapeaux"] = "Diplobtn" };
    // Button field name -> the classes that wire a listener to their button of that name: several, several buttons.
    static readonly Dictionary<string, HashSet<Type>> wired = new Dictionary<string, HashSet<Type>>();
    // Script class -> the game classes it reads on its own object (`gameObject.GetComponent<T>()`): it sits beside them.
    static readonly Dictionary<Type, HashSet<Type>> beside = new Dictionary<Type, HashSet<Type>>();
    static string Key(FieldInfo f) => f.DeclaringType.Name + "." + f.Name;
    static readonly Dictionary<short, System.Reflection.Emit.OpCode> opcodes = typeof(System.Reflection.Emit.OpCodes).GetFields()
        .Select(f => (System.Reflection.Emit.OpCode)f.GetValue(null)).ToDictionary(o => o.Value);

    static Dictionary<string, HashSet<Type>> ReadComponents()
    {
        var found = new Dictionary<string, HashSet<Type>>();
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        foreach (var type in game.GetTypes())
            foreach (var m in type.GetMethods(all).Cast<MethodBase>().Concat(type.GetConstructors(all)))
            {
                var il = m.GetMethodBody()?.GetILAsByteArray();
                if (il == null) continue;
                FieldInfo field = null, opening = null, first = null, made = null; // first: the first object field of a statement (what Instantiate copies)
                bool self = false; // `this` (or this.gameObject) is what the next call reads
                var locals = new Dictionary<int, FieldInfo>(); // a local holding a copy of a prefab field
                var madeHere = new List<FieldInfo>();
                var tagsHere = new List<string>();
                string str = null;
                for (int i = 0; i < il.Length;)
                {
                    var was = opening;
                    var copy = made;
                    var itself = self;
                    self = false;
                    opening = made = null;
                    short code = il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i];
                    if (!opcodes.TryGetValue(code, out var op)) break;
                    i += op.Size;
                    int token = i + 4 <= il.Length ? BitConverter.ToInt32(il, i) : 0;
                    MemberInfo member = null;
                    if (op.OperandType == System.Reflection.Emit.OperandType.InlineField || op.OperandType == System.Reflection.Emit.OperandType.InlineMethod)
                        try { member = m.Module.ResolveMember(token, type.IsGenericType ? type.GetGenericArguments() : null, null); } catch (Exception) { }
                    int stloc = code >= 0x0A && code <= 0x0D ? code - 0x0A : code == 0x13 ? il[i] : code == unchecked((short)0xFE0E) ? BitConverter.ToUInt16(il, i) : -1;
                    int ldloc = code >= 0x06 && code <= 0x09 ? code - 0x06 : code == 0x11 ? il[i] : code == unchecked((short)0xFE0C) ? BitConverter.ToUInt16(il, i) : -1;
                    if (stloc >= 0) { if (copy != null) locals[stloc] = copy; else locals.Remove(stloc); }
                    if (code == 0x74) made = copy; // castclass
                    if (op == System.Reflection.Emit.OpCodes.Ldstr) str = m.Module.ResolveString(token);
                    if (member is MethodInfo find && find.Name == "FindGameObjectsWithTag" && str != null) { tagsHere.Add(str); tags[str.ToLowerInvariant()] = str; }
                    if (member is MethodInfo inst && inst.Name == "Instantiate" && inst.GetParameters()[0].ParameterType.IsAssignableFrom(typeof(GameObject)) && first != null) { madeHere.Add(made = first); instantiated.Add(Key(first)); }
                    if (member is FieldInfo g && g.FieldType == typeof(GameObject) && op != System.Reflection.Emit.OpCodes.Stfld) first ??= g;
                    if (stloc >= 0 || op == System.Reflection.Emit.OpCodes.Stfld || op == System.Reflection.Emit.OpCodes.Pop || op.FlowControl is System.Reflection.Emit.FlowControl.Branch
                        or System.Reflection.Emit.FlowControl.Cond_Branch or System.Reflection.Emit.FlowControl.Return) first = null;
                    if (code == 0x02 && !m.IsStatic && !type.IsValueType) self = true; // ldarg.0: this
                    else if (itself && member is MethodInfo go && go.Name == "get_gameObject") self = true;
                    else if (itself && member is MethodInfo near && near.Name == "GetComponent" && near.IsGenericMethod && near.GetGenericArguments()[0].Assembly == game && !near.IsStatic)
                        (beside.TryGetValue(type, out var by) ? by : beside[type] = new HashSet<Type>()).Add(near.GetGenericArguments()[0]);
                    if (ldloc >= 0 && locals.TryGetValue(ldloc, out var prefab)) field = prefab;
                    else if (member is FieldInfo f && typeof(Object).IsAssignableFrom(f.FieldType)) field = f;
                    else if (member is MethodInfo call && call.Name.StartsWith("GetComponent") && call.IsGenericMethod && field != null)
                    {
                        var key = Key(field);
                        if (!found.TryGetValue(key, out var set)) found[key] = set = new HashSet<Type>();
                        var t = call.GetGenericArguments()[0];
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) set.Add(t);
                        field = null;
                    }
                    else if (member is MethodInfo on && on.Name == "get_onClick" && field != null) { (wired.TryGetValue(field.Name, out var by) ? by : wired[field.Name] = new HashSet<Type>()).Add(field.DeclaringType); field = null; }
                    else if (member is MethodInfo open && (open.Name == "SetActive" && was != null || open.Name == "get_activeInHierarchy" && field != null))
                        opened.Add((was ?? field).Name);
                    else if (op == System.Reflection.Emit.OpCodes.Ldc_I4_1 && field != null) { opening = field; field = null; }
                    else if (!(member is MethodInfo get && get.Name == "get_gameObject")) field = null;
                    i += op.OperandType switch
                    {
                        System.Reflection.Emit.OperandType.InlineNone => 0,
                        System.Reflection.Emit.OperandType.ShortInlineBrTarget or System.Reflection.Emit.OperandType.ShortInlineI or System.Reflection.Emit.OperandType.ShortInlineVar => 1,
                        System.Reflection.Emit.OperandType.InlineVar => 2,
                        System.Reflection.Emit.OperandType.InlineI8 or System.Reflection.Emit.OperandType.InlineR => 8,
                        System.Reflection.Emit.OperandType.InlineSwitch => 4 + 4 * token,
                        _ => 4,
                    };
                }
                foreach (var f in madeHere) foreach (var t in tagsHere) tags[Key(f)] = t;
            }
        return found;
    }

    /// <summary>An action's prefab is named after its action: a method of ActionsManager taking the character first.</summary>
    static bool IsAction(string name) => actions.Contains(name);
    static readonly HashSet<string> actions = new HashSet<string>(typeof(ActionsManager).GetMethods()
        .Where(m => m.ReturnType == typeof(string) && m.GetParameters().Length > 0 && m.GetParameters()[0].ParameterType == typeof(PnjManager))
        .Select(m => m.Name));
}
