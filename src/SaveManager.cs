/*
 * Snapshots the running game into one PlayerData object and writes it to a binary file under the
 * persistent data path. SaveData drives the sequence. PopulateList first refreshes the shared
 * lists and name-keyed dictionaries from the ListManager. A series of Save steps then reads those
 * lists, or global singletons, and fills its own group of PlayerData fields, and finally
 * BinaryFormatter writes the object out. Scene objects are never stored directly: associations,
 * provinces, units, characters and factions are recorded by their nom strings, and per-object
 * values go into parallel arrays where one index stands for one object.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;


public partial class SaveManager : MonoBehaviour
{

    /// <summary>
    /// Static handle to the live instance, set in Start; it holds whichever SaveManager ran Start
    /// last.
    /// </summary>
    public static SaveManager saveSystem;

    /// <summary>
    /// Positional list: SaveProvince records one active flag per entry in this order, so reordering
    /// or inserting boards changes which flag belongs to which board in a written file.
    /// </summary>
    [Space(10)]
    public List<JumpBoard> ListeJumpBoard;

    [Header("Prefabs")]
    [Space(10)]
    public CharacterPoolManager charpool;

    public SwitchPJ_Hub switchhub;
    public NavigationManager nav;
    public ListManager listemanager;

    public List<GameObject> ListActions;

    public SpawnUnitsManager unitspawner;
    public VictoryManager vcmanager;
    public SetUpAssociations setup;
    public PnjManager Borodine;

    [Header("Restore Created Characters")]
    [Space(10)]
    public Sprite iconUnionist; public Sprite iconGentry; public Sprite iconStudent; public Sprite iconOfficer; public Sprite iconDiplomat;
    [Space(5)]
    public Sprite Unionist; public Sprite Gentry; public Sprite Student; public Sprite Officer; public Sprite Diplomat;
    [Space(5)]
    public Sprite UnionistMini; public Sprite GentryMini; public Sprite StudentMini; public Sprite OfficerMini; public Sprite DiplomatMini;
    [Space(10)]
    public Sprite UnionistRed; public Sprite GentryRed; public Sprite StudentRed; public Sprite OfficerRed; public Sprite DiplomatRed;
    [Space(10)]
    public Sprite UnionistMiniRed; public Sprite GentryMiniRed; public Sprite StudentMiniRed; public Sprite OfficerMiniRed; public Sprite DiplomatMiniRed;
    [Space(10)]
    public Sprite roleiconUnionist; public Sprite roleiconPolice; public Sprite roleiconGentry; public Sprite roleiconWarlord; public Sprite roleiconOfficer; public Sprite roleiconTerrorist; public Sprite roleiconSpy; public Sprite roleiconDiplomat; public Sprite roleiconPeasantLeader; public Sprite roleiconStatesman; public Sprite roleiconPoliticalWorker;

    [Space(10)]
    private int countdownSavedText = 0;
    public MenuManager menu;

    void Start()
    {
        // Assigned in Start rather than Awake, so a component that reads saveSystem from its own
        // Awake on the first scene load can find it null.
        saveSystem = this;
    }

    /// <summary>
    /// Gathers the full game state and writes it to disk. The filename is appended to
    /// Application.persistentDataPath with no separator added, so it must begin with a slash. The
    /// default gives persistentDataPath plus "/Data.dat", while "Save2.dat" would produce a file
    /// named persistentDataPath plus "Save2.dat" beside that folder. File.Create overwrites an
    /// existing file of that name.
    /// </summary>
    public void SaveData(string filename = "/Data.dat")
    {
        // BinaryFormatter requires PlayerData and everything it reaches to be serializable, which
        // Unity objects are not; the Save steps therefore store names, strings, bools, ints and
        // lists of those.
        BinaryFormatter formatter = new BinaryFormatter();

        PlayerData data = new PlayerData();
        // Must run before any Save step, because those steps iterate ListeAssociationManager,
        // ListeProvince and the other lists refreshed here, and would otherwise read whatever
        // those lists held beforehand.
        PopulateList();
        SaveUnivers(data);
        SaveAssociationManager(data);
        SaveProvince(data);
        SaveUniteCombattante(data);
        SaveFactionManager(data);
        SavePnjManager(data);
        SaveGovernmentManager(data);
        SaveProvinceSpots(data);
        // Serialization runs only after every Save step has returned. Each step catches its own
        // exceptions, so a step that fails leaves its fields unset or partly filled, and the file
        // is still written.
        // The file is created only after the data has been gathered, and the stream is closed
        // even when serialization throws.
        using (FileStream stream = File.Create(Application.persistentDataPath + filename))
        {
            formatter.Serialize(stream, data);
        }

        // Called once more after writing, whether or not any step reported an error; each failing
        // step has already called it itself.
        BugManager.manager.CreateErrorLogFile();
    }

    /// <summary>
    /// Refreshes the working lists from the ListManager and rebuilds seven name-keyed lookup
    /// dictionaries, each recreated from scratch on every call. For a duplicate nom only the first
    /// object met is kept: with two characters both named X, the one earlier in ListePnjManager
    /// stays in DicoPJs and the later one is skipped without a message.
    /// </summary>
    void PopulateList()
    {
        // A failure while fetching is logged and reported but not rethrown, so the method carries
        // on to the dictionary loops with whatever the list fields then hold.
        try
        {
            ListeAssociationManager = listemanager.GetListAssociations();
            ListeProvince = listemanager.GetListProvinces();
            ListeUniteCombattante = listemanager.GetListArmees();
            ListeFactionManager = listemanager.GetListFactions();
            ListePnjManager = listemanager.GetListPersos();
            ListeGovernmentManager = listemanager.GetListGovernment();
        }
        catch (System.Exception e)
        {
            Debug.Log("<color=red><b>Qui l'eut cru? Un problème de listes!</b></color> ==> " + e);
            Debug.LogError(e);

            BugManager.manager.errorReport.Add("Qui l'eut cru? Un problème de listes! ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }

        DicoPJs = new Dictionary<string, PnjManager>();
        DicoArmies = new Dictionary<string, UniteCombattante>();
        DicoSpots = new Dictionary<string, ProvinceSpots>();
        DicoFactions = new Dictionary<string, FactionManager>();
        DicoProvinces = new Dictionary<string, Province>();

        DicoAssocs = new Dictionary<string, AssociationManager>();

        DicoGovs = new Dictionary<string, GovernmentManager>();

        // District spots are collected only from provinces in ListeProvince; foreign provinces are
        // not walked here, so their districts reach neither ListeProvinceSpots nor DicoSpots.
        foreach (Province p in ListeProvince)
        {
            foreach (ProvinceSpots pr in p.ListeDistricts)
            {
                ListeProvinceSpots.Add(pr);

                // Guards the Add, which would throw on a repeated key; a spot sharing its nom with
                // an earlier one still goes into ListeProvinceSpots but not into the dictionary.
                if (!DicoSpots.ContainsKey(pr.nom))
                {
                    DicoSpots.Add(pr.nom, pr);
                }
            }
        }

        foreach (PnjManager pnj in ListePnjManager)
        {
            if (!DicoPJs.ContainsKey(pnj.nom))
            {
                DicoPJs.Add(pnj.nom, pnj);
            }
        }

        // Neutral characters are merged after the main character list, so a neutral with the same
        // nom as a listed character is dropped from DicoPJs. They are added to the dictionary
        // only, not to ListePnjManager.
        foreach (PnjManager pnj in listemanager.GetListPersosNeutre())
        {
            if (!DicoPJs.ContainsKey(pnj.nom))
            {
                DicoPJs.Add(pnj.nom, pnj);
            }
        }

        foreach (FactionManager f in ListeFactionManager)
        {
            if (!DicoFactions.ContainsKey(f.nom))
            {
                DicoFactions.Add(f.nom, f);

                // A faction with an empty name is still stored under that key and only logged; a
                // second empty-named faction is skipped by the ContainsKey check above.
                if (f.nom == "" || f.nom == null)
                {
                    Debug.Log("<color=red>Unknown faction: </color>" + f);
                }
            }
        }

        foreach (Province p in ListeProvince)
        {
            if (!DicoProvinces.ContainsKey(p.nom))
            {
                DicoProvinces.Add(p.nom, p);
            }
        }
        // Foreign provinces join the lookup but not ListeProvince, so name lookups can resolve
        // them while SaveProvince writes no entry for them.
        foreach (Province p in listemanager.GetListForeignProvinces())
        {
            if (!DicoProvinces.ContainsKey(p.nom))
            {
                DicoProvinces.Add(p.nom, p);
            }
        }

        foreach (AssociationManager a in ListeAssociationManager)
        {
            if (!DicoAssocs.ContainsKey(a.nom))
            {
                DicoAssocs.Add(a.nom, a);
            }
        }

        foreach (UniteCombattante u in ListeUniteCombattante)
        {
            if (!DicoArmies.ContainsKey(u.nom))
            {
                DicoArmies.Add(u.nom, u);
            }
        }

        // Built from a fresh GetListGovernment call rather than from ListeGovernmentManager, so
        // this dictionary is filled from the ListManager even when the earlier fetch threw.
        foreach (GovernmentManager g in listemanager.GetListGovernment())
        {
            if (!DicoGovs.ContainsKey(g.nom))
            {
                DicoGovs.Add(g.nom, g);
            }
        }
    }

    /// <summary>
    /// Copies campaign-wide settings from the GameSetUp singleton, the victory counters and the
    /// dialogue history into data. The player character PJ is reduced to its nom, and faction
    /// collections are reduced to lists of names.
    /// </summary>
    void SaveUnivers(PlayerData data)
    {
        try
        {
            data.subFaction = GameSetUp.setup.subFaction;
            data.PJ = GameSetUp.setup.PJ.nom;
            data.pj = GameSetUp.setup.pj;
            data.scenario = GameSetUp.setup.scenario;

            // Each faction list is rebuilt as a fresh list of names in the source order, so the
            // saved data holds no references to the live FactionManager objects.
            data.PlayedFactions = new List<string>();
            foreach (FactionManager f in GameSetUp.setup.PlayedFactions)
            {
                data.PlayedFactions.Add(f.nom);
            }

            data.multifactions = new List<string>();
            foreach (FactionManager f in GameSetUp.setup.multifactions)
            {
                data.multifactions.Add(f.nom);
            }

            data.PlayedSubFactions = new List<string>();
            foreach (string f in GameSetUp.setup.PlayedSubFactions)
            {
                data.PlayedSubFactions.Add(f);
            }

            data.Rupture_KMT_CPP = GameSetUp.setup.Rupture_KMT_CPP;

            data.Turn = GameSetUp.setup.Turn;

            data.EndTurn = GameSetUp.setup.EndTurn;

            // activeInHierarchy is false when the button or any of its parents is inactive, so a
            // hidden parent panel at save time also sets desactivateDiplo to true.
            if (!GameSetUp.setup.BtnFactions.activeInHierarchy)
            {
                data.desactivateDiplo = true;
            }
            else
            {
                data.desactivateDiplo = false;
            }

            // Same rule for the world button: an inactive BtnChine, or an inactive ancestor of it,
            // sets desactivateMonde.
            if (!GameSetUp.setup.BtnChine.activeInHierarchy)
            {
                data.desactivateMonde = true;
            }
            else
            {
                data.desactivateMonde = false;
            }

            data.HongKongStrikeDamages = vcmanager.HongKongStrikeDamages;
            data.WhiteRaids = vcmanager.WhiteRaids;
            data.ConsecutiveVictoryTurns = vcmanager.ConsecutiveVictoryTurns;

            // Read through the static SpawnUnitsManager.manager, not through the unitspawner field
            // of this component.
            data.numberofspawned = SpawnUnitsManager.manager.numberofspawned;

            // Copies the dialogue collection into an array sized from its Count, in the
            // collection's enumeration order; i is the next free slot.
            int i = 0;
            data.listedialoguesuniques = new string[DialoguesManager.manager.listedialoguesuniques.Count];
            foreach (string d in DialoguesManager.manager.listedialoguesuniques)
            {
                data.listedialoguesuniques[i] = d;
                i++;
            }

            data.BribeCharactersEnabled = GameSetUp.setup.BribeCharactersEnabled;
            data.AssassinateCharactersEnabled = GameSetUp.setup.AssassinateCharactersEnabled;

            Debug.Log("<color=green><b>Save Univers</b></color> ==> OK");
        }
        catch (System.Exception e)
        {
            // Only this step is abandoned. Fields it set before the exception stay in data, and
            // SaveData continues with the next step.
            Debug.Log("<color=red><b>Problem Save Univers</b></color> ==> " + e);
            Debug.LogError(e);

            BugManager.manager.errorReport.Add("<color=red><b>Problem Save Univers</b></color> ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }
    }

    /// <summary>
    /// Flattens every association into parallel arrays on PlayerData, one array per property, all
    /// of length n. Index i means the same association in every array: with three associations, the
    /// second one's name, vitality and Action2 all sit at index 1. If an exception stops the loop
    /// part way, later indices keep their defaults: null strings, false, 0 and null lists.
    /// </summary>
    void SaveAssociationManager(PlayerData data)
    {
        try
        {
            int i = 0;
            // n is taken from ListeAssociationManager as PopulateList left it, so every array
            // matches that list's current count.
            int n = ListeAssociationManager.Count;
            data.AssociationManager_nom = new string[n];
            data.AssociationManager_description = new string[n];
            data.AssociationManager_descriptionseuils = new string[n];
            data.AssociationManager_OnMapBtnSize = new int[n];
            data.AssociationManager_vitalite = new int[n];
            data.AssociationManager_enGreve = new bool[n];
            data.AssociationManager_scouted = new bool[n];

            data.AssociationManager_CPPcell = new bool[n];
            data.AssociationManager_CPPunion = new bool[n];
            data.AssociationManager_GLU = new bool[n];
            data.AssociationManager_GMDunion = new bool[n];
            data.AssociationManager_CPPindic = new bool[n];
            data.AssociationManager_GMDindic = new bool[n];
            data.AssociationManager_CCPswornBrothers = new bool[n];
            data.AssociationManager_DagouduiSquads = new bool[n];
            data.AssociationManager_PopularSchool = new bool[n];
            data.AssociationManager_Wealthy = new bool[n];
            data.AssociationManager_notCreated = new bool[n];
            data.AssociationManager_DelegateSent = new bool[n];
            data.AssociationManager_SovietCreated = new bool[n];
            data.AssociationManager_SovietInterests = new bool[n];
            data.AssociationManager_JapaneseInterests = new bool[n];
            data.AssociationManager_UkInterests = new bool[n];
            data.AssociationManager_FranceInterests = new bool[n];
            data.AssociationManager_InternationalSettlement = new bool[n];
            data.AssociationManager_InShamble = new bool[n];
            data.AssociationManager_UprisingPlanner = new bool[n];
            data.AssociationManager_provisionalMunicipality = new bool[n];
            data.AssociationManager_PropagandaBureau = new bool[n];
            data.AssociationManager_PaperForgery = new bool[n];
            data.AssociationManager_ExplosiveWorkshop = new bool[n];
            data.AssociationManager_BicycleEstafettes = new bool[n];
            data.AssociationManager_ClandestineHospital = new bool[n];
            data.AssociationManager_ArmoredTruckWorkshop = new bool[n];

            data.AssociationManager_Action0 = new string[n];
            data.AssociationManager_Action0bis = new string[n];
            data.AssociationManager_Action1 = new string[n];
            data.AssociationManager_Action2 = new string[n];
            data.AssociationManager_Action3 = new string[n];
            data.AssociationManager_Action4 = new string[n];
            data.AssociationManager_Action5 = new string[n];

            data.AssociationManager_ActionBonus1 = new string[n];
            data.AssociationManager_ActionBonus2 = new string[n];
            data.AssociationManager_ActionBonus3 = new string[n];
            data.AssociationManager_ActionBonus4 = new string[n];
            data.AssociationManager_ActionBonus5 = new string[n];
            data.AssociationManager_ActionBonus6 = new string[n];
            data.AssociationManager_ActionBonus7 = new string[n];
            data.AssociationManager_ActionBonus8 = new string[n];
            data.AssociationManager_ActionBonus9 = new string[n];
            data.AssociationManager_ActionBonus10 = new string[n];
            data.AssociationManager_ActionBonus11 = new string[n];
            data.AssociationManager_ActionBonus12 = new string[n];

            data.AssociationManager_ActionRecrutement1 = new string[n];

            data.AssociationManager_TemporaryAction1 = new string[n];
            data.AssociationManager_TemporaryAction2 = new string[n];

            data.AssociationManager_RelationsInfluenceurs_Key = new List<string>[n];
            data.AssociationManager_RelationsInfluenceurs_Value = new List<int>[n];

            data.AssociationManager_ListeRapports = new List<string>[n];
            data.AssociationManager_ListeRapportsMineurs = new List<string>[n];
            data.AssociationManager_ListeVisiteurs = new List<string>[n];

            // The foreach order of ListeAssociationManager defines the indices, so i must advance
            // exactly once per association, which the increment at the end of the body does.
            foreach (AssociationManager c in ListeAssociationManager)
            {
                data.AssociationManager_nom[i] = c.nom;
                data.AssociationManager_description[i] = c.description;
                data.AssociationManager_descriptionseuils[i] = c.descriptionseuils;
                // Records only whether the map button is collapsed: 0 when a button exists and its
                // x scale is exactly 0, otherwise 1. A scale of 0.5 stores 1, and an association
                // with no button also stores 1.
                if (c.OnMapBtn != null && (c.OnMapBtn.transform.localScale.x == 0))
                {
                    data.AssociationManager_OnMapBtnSize[i] = 0;
                }
                else
                {
                    data.AssociationManager_OnMapBtnSize[i] = 1;
                }

                // Diagnostic only; it logs the stored size for that one association and changes
                // nothing.
                if (c.nom == "YuyunLodge")
                {
                    Debug.Log("<color=red>size YuYun Lodge </color>" + data.AssociationManager_OnMapBtnSize[i]);
                }
                data.AssociationManager_vitalite[i] = c.vitalite;
                data.AssociationManager_enGreve[i] = c.enGreve;
                data.AssociationManager_scouted[i] = c.scouted;

                data.AssociationManager_CPPcell[i] = c.CPPcell;
                data.AssociationManager_CPPunion[i] = c.CPPunion;
                data.AssociationManager_GLU[i] = c.GLU;
                data.AssociationManager_GMDunion[i] = c.GMDunion;
                data.AssociationManager_CPPindic[i] = c.CPPindic;
                data.AssociationManager_GMDindic[i] = c.GMDindic;
                data.AssociationManager_CCPswornBrothers[i] = c.CCPswornBrothers;
                data.AssociationManager_DagouduiSquads[i] = c.DagouduiSquads;
                data.AssociationManager_PopularSchool[i] = c.PopularSchool;
                data.AssociationManager_Wealthy[i] = c.Wealthy;
                data.AssociationManager_notCreated[i] = c.notCreated;
                data.AssociationManager_DelegateSent[i] = c.DelegateSent;
                data.AssociationManager_SovietCreated[i] = c.SovietCreated;
                data.AssociationManager_SovietInterests[i] = c.SovietInterests;
                data.AssociationManager_JapaneseInterests[i] = c.JapaneseInterests;
                data.AssociationManager_UkInterests[i] = c.UkInterests;
                data.AssociationManager_FranceInterests[i] = c.FranceInterests;
                data.AssociationManager_InternationalSettlement[i] = c.InternationalSettlement;
                data.AssociationManager_InShamble[i] = c.InShamble;
                data.AssociationManager_UprisingPlanner[i] = c.UprisingPlanner;
                data.AssociationManager_provisionalMunicipality[i] = c.provisionalMunicipality;
                data.AssociationManager_PropagandaBureau[i] = c.PropagandaBureau;
                data.AssociationManager_PaperForgery[i] = c.PaperForgery;
                data.AssociationManager_ExplosiveWorkshop[i] = c.ExplosiveWorkshop;
                data.AssociationManager_BicycleEstafettes[i] = c.BicycleEstafettes;
                data.AssociationManager_ClandestineHospital[i] = c.ClandestineHospital;
                data.AssociationManager_ArmoredTruckWorkshop[i] = c.ArmoredTruckWorkshop;


                // Each action slot is saved as the nomaction of its ActionBtn, or as the literal
                // text "null" when the slot is empty. Unity's overloaded == also treats a
                // destroyed object as null, so a destroyed button is saved as "null" too. A filled
                // slot without an ActionBtn component makes GetComponent return null, and the
                // access then throws and ends the whole step.
                if (c.Action0 == null)
                {
                    data.AssociationManager_Action0[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action0[i] = c.Action0.GetComponent<ActionBtn>().nomaction;
                }
                if (c.Action0bis == null)
                {
                    data.AssociationManager_Action0bis[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action0bis[i] = c.Action0bis.GetComponent<ActionBtn>().nomaction;
                }
                if (c.Action1 == null)
                {
                    data.AssociationManager_Action1[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action1[i] = c.Action1.GetComponent<ActionBtn>().nomaction;
                }
                if (c.Action2 == null)
                {
                    data.AssociationManager_Action2[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action2[i] = c.Action2.GetComponent<ActionBtn>().nomaction;
                }
                if (c.Action3 == null)
                {
                    data.AssociationManager_Action3[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action3[i] = c.Action3.GetComponent<ActionBtn>().nomaction;
                }
                if (c.Action4 == null)
                {
                    data.AssociationManager_Action4[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action4[i] = c.Action4.GetComponent<ActionBtn>().nomaction;
                }
                if (c.Action5 == null)
                {
                    data.AssociationManager_Action5[i] = "null";
                }
                else
                {
                    data.AssociationManager_Action5[i] = c.Action5.GetComponent<ActionBtn>().nomaction;
                }


                // The twelve bonus slots follow the same rule of writing "null" for an empty slot;
                // each slot has its own array, so the slot number is kept in the file.
                if (c.ActionBonus1 == null)
                {
                    data.AssociationManager_ActionBonus1[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus1[i] = c.ActionBonus1.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus2 == null)
                {
                    data.AssociationManager_ActionBonus2[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus2[i] = c.ActionBonus2.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus3 == null)
                {
                    data.AssociationManager_ActionBonus3[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus3[i] = c.ActionBonus3.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus4 == null)
                {
                    data.AssociationManager_ActionBonus4[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus4[i] = c.ActionBonus4.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus5 == null)
                {
                    data.AssociationManager_ActionBonus5[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus5[i] = c.ActionBonus5.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus6 == null)
                {
                    data.AssociationManager_ActionBonus6[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus6[i] = c.ActionBonus6.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus7 == null)
                {
                    data.AssociationManager_ActionBonus7[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus7[i] = c.ActionBonus7.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus8 == null)
                {
                    data.AssociationManager_ActionBonus8[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus8[i] = c.ActionBonus8.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus9 == null)
                {
                    data.AssociationManager_ActionBonus9[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus9[i] = c.ActionBonus9.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus10 == null)
                {
                    data.AssociationManager_ActionBonus10[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus10[i] = c.ActionBonus10.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus11 == null)
                {
                    data.AssociationManager_ActionBonus11[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus11[i] = c.ActionBonus11.GetComponent<ActionBtn>().nomaction;
                }
                if (c.ActionBonus12 == null)
                {
                    data.AssociationManager_ActionBonus12[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionBonus12[i] = c.ActionBonus12.GetComponent<ActionBtn>().nomaction;
                }

                // The recruitment slot uses the same encoding as the other action slots.
                if (c.ActionRecrutement1 == null)
                {
                    data.AssociationManager_ActionRecrutement1[i] = "null";
                }
                else
                {
                    data.AssociationManager_ActionRecrutement1[i] = c.ActionRecrutement1.GetComponent<ActionBtn>().nomaction;
                }

                // Both temporary slots use the same encoding too.
                if (c.TemporaryAction1 == null)
                {
                    data.AssociationManager_TemporaryAction1[i] = "null";
                }
                else
                {
                    data.AssociationManager_TemporaryAction1[i] = c.TemporaryAction1.GetComponent<ActionBtn>().nomaction;
                }
                if (c.TemporaryAction2 == null)
                {
                    data.AssociationManager_TemporaryAction2[i] = "null";
                }
                else
                {
                    data.AssociationManager_TemporaryAction2[i] = c.TemporaryAction2.GetComponent<ActionBtn>().nomaction;
                }

                // The relation dictionary is split into two lists filled in the same pass, so
                // position k in the key list and position k in the value list describe one pair.
                // For example, a relation of 5 with a character named X puts X in the key list and
                // 5 at the same position in the value list. Order follows the dictionary's
                // enumeration.
                data.AssociationManager_RelationsInfluenceurs_Key[i] = new List<string>();
                data.AssociationManager_RelationsInfluenceurs_Value[i] = new List<int>();
                foreach (KeyValuePair<PnjManager, int> pjrelation in c.RelationsInfluenceurs)
                {
                    data.AssociationManager_RelationsInfluenceurs_Key[i].Add(pjrelation.Key.nom);
                    data.AssociationManager_RelationsInfluenceurs_Value[i].Add(pjrelation.Value);
                }

                // Report texts are copied into new lists, so later changes to the association's
                // own lists do not alter data before it is serialized.
                data.AssociationManager_ListeRapports[i] = new List<string>();
                foreach (string ra in c.ListeRapports)
                {
                    data.AssociationManager_ListeRapports[i].Add(ra);
                }
                data.AssociationManager_ListeRapportsMineurs[i] = new List<string>();
                foreach (string ra in c.ListeRapportsMineurs)
                {
                    data.AssociationManager_ListeRapportsMineurs[i].Add(ra);
                }
                // Visitors are stored by nom, like every other character reference.
                data.AssociationManager_ListeVisiteurs[i] = new List<string>();
                foreach (PnjManager ra in c.ListeVisiteurs)
                {
                    data.AssociationManager_ListeVisiteurs[i].Add(ra.nom);
                }

                // Advances the shared index once per association, keeping all the arrays above in
                // step.
                i += 1;
            }

            Debug.Log("<color=green><b>Save Association </b></color> ==> OK");
        }
        catch (System.Exception e)
        {
            Debug.Log("<color=red><b>Erreur Save Association</b></color> ==> " + e);
            Debug.LogError(e);

            BugManager.manager.errorReport.Add("<color=red><b>Erreur Save Association</b></color> ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }

    }

    /// <summary>
    /// Writes each province in ListeProvince into parallel arrays by index, in the same way as the
    /// associations, then records the jump boards. Units are referenced by nom in two per-province
    /// lists, one for foreign units and one for the garrison.
    /// </summary>
    void SaveProvince(PlayerData data)
    {
        try
        {
            int i = 0;
            // n comes from ListeProvince as PopulateList left it, so foreign provinces, which live
            // only in DicoProvinces, get no slot.
            int n = ListeProvince.Count;
            data.Province_playable = new bool[n];
            data.Province_nom = new string[n];
            data.Province_provinceDescription = new string[n];
            data.Province_owner = new string[n];
            data.Province_InvasionConessionsEnCours = new bool[n];
            data.Province_ConcessionsReturned = new bool[n];

            data.Province_listForeignUnits = new List<string>[n];
            data.Province_listGarrisonUnits = new List<string>[n];

            foreach (Province p in ListeProvince)
            {
                data.Province_playable[i] = p.playable;
                data.Province_nom[i] = p.nom;
                data.Province_provinceDescription[i] = p.provinceDescription;

                // An unowned province is stored with an empty owner name rather than null.
                if (p.owner == null)
                {
                    data.Province_owner[i] = "";
                }
                else
                {
                    data.Province_owner[i] = p.owner.nom;
                }

                data.Province_InvasionConessionsEnCours[i] = p.InvasionConessionsEnCours;
                data.Province_ConcessionsReturned[i] = p.ConcessionsReturned;

                // Fresh lists are created for every province, even one with no units, so after a
                // normal pass each index holds a list rather than null.
                data.Province_listForeignUnits[i] = new List<string>();
                data.Province_listGarrisonUnits[i] = new List<string>();
                foreach (UniteCombattante uc in p.listForeignUnits)
                {
                    data.Province_listForeignUnits[i].Add(uc.nom);
                }
                foreach (UniteCombattante uc in p.listGarrisonUnits)
                {
                    data.Province_listGarrisonUnits[i].Add(uc.nom);
                }

                i += 1;
            }

            // Jump board flags come from ListeJumpBoard and do not depend on the provinces; i is
            // reset so the board indices start at 0.
            data.JumpBoard_active = new bool[ListeJumpBoard.Count];
            i = 0;
            foreach (JumpBoard j in ListeJumpBoard)
            {
                // activeInHierarchy is used, so a board under an inactive parent is saved as
                // inactive even when its own object is enabled.
                data.JumpBoard_active[i] = j.gameObject.activeInHierarchy;
                i += 1;
            }

            Debug.Log("<color=green><b>Save Province </b></color> ==> OK");
        }
        catch (System.Exception e)
        {
            // The exception can come from the province loop or the jump board loop; in either case
            // the arrays filled so far stay in data, and any not yet created stay unset.
            Debug.Log("<color=red><b>Erreur Save Province</b></color> ==> " + e);
            Debug.LogError(e);

            BugManager.manager.errorReport.Add("<color=red><b>Erreur Save Province</b></color> ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }

    }
}
