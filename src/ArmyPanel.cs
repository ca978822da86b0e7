/*
 * Runs the army screen. It shows a paged, filtered list of unit buttons, and for one chosen unit
 * it shows a detail view with stats, trait icons, quick-action buttons and a paged list of action
 * buttons cloned from prefab fields. InstaniateUnites filters ListManager's armies by the type
 * string, sorts them by sortby and draws five buttons from ShowIndex. Picking a unit goes through
 * RefreshDetails, which tints the panels and routes to one of four Set…Panel methods by town,
 * alliance and faction kind. Each of those sets Activeunit, fills the left column through
 * SetDetailsLeftPanel, then an Instantiate…Actions method rebuilds the shared ActionPrefabs list
 * from the DefineUnitCases flags. Called with justcompte true, the same builders only count usable
 * actions for the category badges, while RefreshQuickActions resyncs the quick buttons on
 * ArmyDetailPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ArmyPanel : MonoBehaviour
{
    /// <summary>
    /// Set to the live instance in Start, so other scripts reach the panel through ArmyPanel.panel;
    /// it stays null until this component's Start has run.
    /// </summary>
    public static ArmyPanel panel;
    /// <summary>
    /// Holds the quick-action buttons, report widgets and next/previous list that this panel
    /// toggles; the detail methods dereference it without checks, so it must be assigned in the
    /// Inspector.
    /// </summary>
    public ArmyDetailPanel armydetail;
    public Button QuitPanelBtn;
    public TextMeshProUGUI TexteListe;
    public Transform ArmyLists;
    public GameObject VosForcesPanel;
    public GameObject VosForcesBordure;
    public GameObject ArmyDetailsPanel;
    public GameObject PanelAction;
    public GameObject PanelActionUprising;
    public GameObject PanelMenuActions;
    public GameObject PanelEquipArmy;
    public Button EquipArmyBtn;
    /// <summary>
    /// The unit whose detail view is open. Each Set…Panel method sets it before calling
    /// SetDetailsLeftPanel, which reads it for the equip and long-march buttons; every
    /// Instantiate…Actions method and RefreshQuickActions read it too.
    /// </summary>
    public UniteCombattante Activeunit;

    //Left Column Panels
    public TextMeshProUGUI TexteNomUnite;
    public TextMeshProUGUI txtmoral;
    public TextMeshProUGUI txttraining;
    public TextMeshProUGUI txtquality;
    public TextMeshProUGUI txtloyalty;
    public TextMeshProUGUI txtcostopay;
    public TextMeshProUGUI txtmanpower;
    public TextMeshProUGUI txtguns;
    public TextMeshProUGUI txtcanons;
    public TextMeshProUGUI txttanks;
    public TextMeshProUGUI txtmitrailleuses;
    public TextMeshProUGUI txtcoolies;
    public TextMeshProUGUI txtlivestock;
    public TextMeshProUGUI txtarmedtrains;

    public GameObject Loyalty;

    /// <summary>
    /// Six morale hearts lit cumulatively from moral: with moral 4, Coeur1 to Coeur4 are shown and
    /// Coeur5 and Coeur6 are hidden.
    /// </summary>
    public GameObject Coeur1;
    public GameObject Coeur2;
    public GameObject Coeur3;
    public GameObject Coeur4;
    public GameObject Coeur5;
    public GameObject Coeur6;

    /// <summary>
    /// Three training stars lit the same way from entrainement, so entrainement 2 shows Star1 and
    /// Star2 only.
    /// </summary>
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;

    /// <summary>
    /// Receives Green when qualite is 0 or less, Aguerri when it is at most 1, and Veteran at 2 or
    /// more.
    /// </summary>
    public UnityEngine.UI.Image Qualityimg;
    public Sprite Green;
    public Sprite Aguerri;
    public Sprite Veteran;

    public UnityEngine.UI.Image TroupType;
    public UnityEngine.UI.Image CommandantIcon;
    public Sprite DefaultCommander;
    public GameObject PersonallyLed;
    public TextMeshProUGUI txtPersonallyLed;

    [Header("Longue Marches")]
    [Space(10)]
    public Button LongueMarchBtn;
    public UnityEngine.UI.Image LongueMarchDestinationImg;
    public TextMeshProUGUI txtLongueMarchDestination;

    [Header("Prefabs Basics")]
    [Space(10)]
    public TextMeshProUGUI txtNoAction;

    public GameObject ParentTrait;
    public GameObject BtnArmee;

    /// <summary>
    /// ActionPrefabs holds the action templates gathered by the last builder.
    /// InstantiateArmiesAction clones a window of them, and DefileActionsDown/Up page through this
    /// same list, so every builder replaces it before adding.
    /// </summary>
    [Header("Variables de génération d'Actions")]
    [Space(10)]
    private List<GameObject> ActionPrefabs = new List<GameObject>();

    /// <summary>
    /// Filtered and sorted units from the last InstaniateUnites call; DefileDown and DefileUp clamp
    /// ShowIndex against its Count.
    /// </summary>
    private List<UniteCombattante> listeArmees = new List<UniteCombattante>();

    /// <summary>
    /// type picks the list filter: "yours", "faction", "province", "china" or "provinceowner". Any
    /// other value matches no unit, so the heading ends up as the "nounits" text.
    /// </summary>
    [Header("Critères de classement et de tri des personnages")]
    [Space(10)]
    public string type = "china";
    /// <summary>
    /// Sort key: "men", "loyalty", "disloyalty" or "coolies"; any other value leaves the units in
    /// ListManager order.
    /// </summary>
    public string sortby = "men";
    /// <summary>
    /// posX and posY mark the next free slot for an action button; builders reset them to (-13.5,
    /// 320), and each placed button moves posY down by 112.
    /// </summary>
    public float posX;
    public float posY;


    /// <summary>
    /// Trait icons. clearUnitTraits hides every one and SetTraits then reactivates those the unit
    /// qualifies for, so a new trait needs an entry in both methods.
    /// </summary>
    [Header("Traits des Unités")]
    [Space(10)]
    public GameObject Tresorier;
    public UnityEngine.UI.Image imgTresorier;
    public GameObject TraitProvince;
    public GameObject TraitGrenades;
    public GameObject TraitEstafettes;
    public GameObject TraitRedTerrorSquads;
    public GameObject TraitMob;
    public GameObject TraitWhiteRussians;
    public GameObject TraitHiddenWeapons;
    public GameObject TraitLowAmmo;
    public GameObject TraitLowCoolies;
    public GameObject TraitPoorLand;
    public GameObject TraitPaid;
    public GameObject TraitPlague;
    public GameObject TraitBandits;
    public GameObject TraitPeasants;
    public GameObject TraitOpiumAddicts;
    public GameObject TraitRailSupplied;
    public GameObject TraitPinned;
    public GameObject TraitPoliticalDpt;
    public GameObject TraitPropagandaSection;
    public GameObject TraitAdministrativeDpt;
    public GameObject TraitPartyAffairsSection;
    public GameObject TraitSkilledWorkers;
    public GameObject TraitOfficerRank1;
    public GameObject TraitOfficerRank2;
    public GameObject TraitOfficerRank3;
    public GameObject TraitOfficerRank4;
    public GameObject TraitDareToDie;
    public GameObject TraitBoxingMaster;
    public GameObject TraitMysticalCharms;
    public GameObject TraitJadeEmperor;
    public GameObject TraitIrregulars;
    public GameObject TraitProvincialPolice;
    public GameObject traitSpied;
    public GameObject traitArmyInformant;
    public GameObject traitPicket;
    public GameObject traitFishInTheSea;
    public GameObject traitHeavenlyKingdom;
    public GameObject traitTemporaryUnit;
    public GameObject traitChristianSoldiers;
    public GameObject traitMuslimSoldiers;
    public GameObject traitImams;
    public GameObject traitBigSwordCorps;
    public GameObject traitcavalry;
    public GameObject traithorsebandits;
    public GameObject traitcavalryregiment;
    public GameObject traitcattleLacking;
    public GameObject traitexpeditionaryCorps;
    public GameObject traitcommissars;
    public GameObject traitTibetanTransportationCorvee;
    public GameObject traitMonks;
    public GameObject traitWellFedMonks;
    public GameObject traitWellFedGuards;
    public GameObject traitBanditArmy;
    public GameObject traitShellHunger;
    public GameObject traitMukdenSupplied;
    public GameObject traitRedGuard;
    public GameObject traitRedGuardCavalry;

    /// <summary>
    /// Action templates. Builders add these to ActionPrefabs, sometimes writing costs or labels
    /// into their ActionBtn first, and the clones made afterwards carry those values;
    /// RefreshQuickActions also tests the templates themselves to set quick-button state.
    /// </summary>
    [Header("Prefabs Actions des Armées")]
    [Space(10)]
    public GameObject Training;
    public GameObject PoliticalDepartment;
    public GameObject PropagandaSection;
    public GameObject AdministrativeSection;
    public GameObject PartyAffairsSection;
    public GameObject PoliticalTraining;
    public GameObject RedTerrorSquads;
    public GameObject DareToDie;

    public GameObject RecruterSoldats;
    public GameObject RecruterCoolies;
    public GameObject RecruitUprisingMilitia;
    public GameObject NewOperation;
    public GameObject Assault;
    public GameObject BribeWithHonor;
    public GameObject BribeWithMoney;
    public GameObject TaketheSalute;
    public GameObject PromoteOfficer;
    public GameObject ReclaimDistrict;
    public GameObject PayTroops;
    public GameObject SwitchArmySide;
    public GameObject RecruitBandits;

    public GameObject SpyArmy;
    public GameObject ArmyInformant;
    public GameObject CounterIntelligence;
    public GameObject SpreadRumors;

    public GameObject HelpBuildRoads;

    public GameObject Plunder;
    public GameObject HandpickTrustedMen;
    public GameObject LeadPersonaly;

    public GameObject AntiBanditCampaign;
    public GameObject PayBanditsToMoveEst;
    public GameObject PayBanditsToMoveWest;
    public GameObject PayBanditsToMoveNorth;
    public GameObject PayBanditsToMoveSouth;
    public GameObject HireBanditsHenchmen;

    public GameObject TakeOverRevolt;

    public GameObject CarveOwnDomain;
    public GameObject Voyager;

    public GameObject TeachSoldiersATrade;
    public GameObject DisbandTroops;

    public GameObject TurnIntoRegular;

    public GameObject TrainSpiritAndBody;
    public GameObject MagicalBattleRituals;
    public GameObject HiringBoxingMaster;
    public GameObject ReplaceEvilMagistrates;
    public GameObject HeavenlyKingdom;
    public GameObject SpiritRebelsTakeOverRevolt;
    public GameObject HandpickPeasantFollowers;
    public GameObject RecruitNewSpiritWarriors;

    public GameObject MoralIndoctrination;
    public GameObject ProselytizingChristianity;

    public GameObject DisarmWhiteRussians;
    public GameObject SeizeLivestock;
    public GameObject RecruitCavalryRegiment;
    public GameObject RecruitMoreHorsemen;
    public GameObject WhipeTheMen;
    public GameObject RallyMongolRebels;
    public GameObject WorshipTerrorGods;
    public GameObject UnitPoliticalWork;
    public GameObject RecruitWhiteRussians;
    public GameObject RaidRedTerritory;

    public GameObject GolokPillageCaravans;
    public GameObject GolokTakeOverRevolt;

    public GameObject MilitaryImam;
    public GameObject SendBackHome;
    public GameObject MergeUnits;
    public GameObject BigSwordCorps;

    [Space(10)]
    public GameObject MoveTo;

    public GameObject ConvertToRedGuards;
    public GameObject RedGuardsRecruit;

    /// <summary>
    /// Category badges: SetDetailsLeftPanel shows each icon with the count returned by the matching
    /// builder run with justcompte true, and hides it when the count is 0.
    /// </summary>
    [Space(10)]
    [Header("Nbre d'Actions des Armées par type")]
    [Space(10)]
    public GameObject iconTrain;
    public TextMeshProUGUI nbreActionsTrain;

    public GameObject iconLogistic;
    public TextMeshProUGUI nbreActionsLogistic;

    public GameObject iconOrder;
    public TextMeshProUGUI nbreActionsOrder;

    /// <summary>
    /// Relationship flags written by DefineUnitCases for the unit it was last given; every builder
    /// calls it first and then reads these.
    /// </summary>
    private bool unitcontrollee = false;
    private bool unitmemecamp = false;
    private bool unitmemecoalition = false;
    private bool unitennemie = false;

    /// <summary>
    /// Unit-list paging arrows and the filter and sort checkmark buttons.
    /// </summary>
    [Header("Liste et Tri des Armées")]
    [Space(10)]
    public Button ArrowUp;
    public Button ArrowDown;
    /// <summary>
    /// Position in listeArmees of the first unit button drawn; every filter or sort change resets
    /// it to 0.
    /// </summary>
    public int ShowIndex;
    /// <summary>
    /// All filter checkmarks; each Select… handler hides these before showing its own, so only one
    /// stays lit.
    /// </summary>
    public List<GameObject> listeTypeChecked;
    public List<GameObject> listeSortByChecked;
    [Space(10)]
    public Button Yours;
    public GameObject YoursChecked;
    public Button Faction;
    public GameObject FactionChecked;
    public Button inProvince;
    public GameObject inProvinceChecked;
    public Button inChina;
    public GameObject inChinaChecked;
    public Button ProvinceOwner;
    public GameObject ProvinceOwnerChecked;

    [Space(10)]
    public Button byLoyalty;
    public GameObject byLoyaltyChecked;
    public Button byDisloyalty;
    public GameObject byDisloyaltyChecked;
    public Button byMen;
    public GameObject byMenChecked;
    public Button byCoolies;
    public GameObject byCooliesChecked;

    [Space(5)]
    public GameObject ActionArrowHolder;
    public Button ActionArrowUp;
    public Button ActionArrowDown;

    /// <summary>
    /// Position in ActionPrefabs of the first action button drawn; buttons from here up to five
    /// past it are shown.
    /// </summary>
    public int ShowActionIndex;
    /// <summary>
    /// headonBanditsShown: once set, the bandit/rebel head-on tip is not shown again while this
    /// component lives.
    /// </summary>
    [Space(5)]
    public bool headonBanditsShown = false;

    [Header("Tutoriel")]
    [Space(10)]
    public TutorialManager tutomanager;
    /// <summary>
    /// Set the first time RefreshDetails runs with the tutorial on, so tutoUnit is called once per
    /// component lifetime.
    /// </summary>
    public bool tutodone = false;

    /// <summary>
    /// Panel backgrounds: Owned for the player's faction, Enemy for factions not allied with it,
    /// Friendly for everything else.
    /// </summary>
    [Space(5)]
    public Sprite FriendlyUnitPanel;
    public Sprite EnemyUnitPanel;
    public Sprite OwnedUnitPanel;
    public UnityEngine.UI.Image ImgLeftPanel;
    public UnityEngine.UI.Image ImgRightPanel;
    public UnityEngine.UI.Image ImgRightBPanel;
    public UnityEngine.UI.Image ImgRightCPanel;

    /// <summary>
    /// Shown only for units of the player's own faction.
    /// </summary>
    [Space(5)]
    public GameObject renameIcon;

    /// <summary>
    /// Runs once, registering the singleton and wiring every filter, sort and paging button to its
    /// handler.
    /// </summary>
    void Start()
    {
        // Comes first so static callers can reach this instance.
        panel = this;
        QuitPanelBtn.onClick.AddListener(ClosePanel);
        Yours.onClick.AddListener(SelectYours);
        Faction.onClick.AddListener(SelectFaction);
        inProvince.onClick.AddListener(SelectinProvince);
        inChina.onClick.AddListener(SelectinChina);
        ProvinceOwner.onClick.AddListener(SelectProvinceOwner);

        byLoyalty.onClick.AddListener(SortbyLoyalty);
        byDisloyalty.onClick.AddListener(SortbyDisloyalty);
        byMen.onClick.AddListener(SortbyMen);
        byCoolies.onClick.AddListener(SortbyCoolies);
        ArrowUp.onClick.AddListener(DefileUp);
        ArrowDown.onClick.AddListener(DefileDown);

        ActionArrowUp.onClick.AddListener(DefileActionsUp);
        ActionArrowDown.onClick.AddListener(DefileActionsDown);

    }

    /// <summary>
    /// Entry point for showing the list; it does the same as calling InstaniateUnites directly.
    /// </summary>
    public void SetArmyPanel() { InstaniateUnites(); }
    /// <summary>
    /// Rebuilds the unit list. It picks the heading from type, destroys earlier unit buttons, keeps
    /// units that pass the base validity test and the type filter, sorts them by sortby, and draws
    /// up to five buttons from ShowIndex. Example: with 12 matches and ShowIndex 4, buttons for
    /// positions 4 to 8 are drawn and the loop breaks once j reaches 9.
    /// </summary>
    public void InstaniateUnites()
    {
        Debug.Log("Start Instancing method");
        // Cleared first, so a type value matching no branch leaves the heading blank until the
        // empty-list check below.
        TexteListe.text = "";
        if (type == "yours")
        {
            TexteListe.text = I18n.DisplayText("unitsunderyourcommand", true);
        }
        if (type == "faction")
        {
            TexteListe.text = I18n.DisplayText("unitsFromYourFaction", true);
        }
        if (type == "province")
        {
            TexteListe.text = I18n.DisplayText("unitsInProvince", true);
        }
        if (type == "china")
        {
            TexteListe.text = I18n.DisplayText("AllunitsInChina", true);
        }
        if (type == "provinceowner")
        {
            TexteListe.text = I18n.DisplayText("garrisonunits", true);
        }
        // Only children tagged PrefabsToClean are removed, which leaves the border's own
        // decorations in place. Destroy takes effect at the end of the frame, so destroying while
        // iterating the transform is fine.
        foreach (Transform child in VosForcesBordure.transform) if (child.gameObject.tag == "PrefabsToClean") { Destroy(child.gameObject); }

        // Buttons stack downward from the border's origin: X stays 0 and Y drops 120 per button,
        // so the fifth button sits at Y = -480.
        float X, Y;
        X = 0.0f;
        Y = 0.0f;

        //TRIE DES PERSONNAGES EN FONCTION DES CRITERES CHOISIS
        listeArmees = new List<UniteCombattante>();

        // The Debug.Log calls in this loop only report why a unit might be excluded; they do not
        // filter anything.
        Debug.Log(ListManager.manager.GetListArmees().Count);
        foreach (UniteCombattante ic in ListManager.manager.GetListArmees())
        {
            Debug.Log(ic + " Inspected");
            if (ic.Controller == null)
            {
                Debug.Log(ic + " controller null");
            }
            if (ic.manpower == 0) { Debug.Log(ic + " manpower 0"); }
            if (ic.faction == null) { Debug.Log(ic + " faction null"); }
            if (ic.province == null) { Debug.Log(ic + " province null"); }
            if (ic.TemporaryUnit) { Debug.Log(ic + " temporary Unit!"); }
            if (ic.province != null)
            {
                if (!ic.province.playable)
                {
                    Debug.Log(ic + " Non playable Province!");
                }
            }

            // Base test shared by every filter: a unit needs a controller, at least one man, a
            // faction and a playable province, and must not be temporary. The null check on
            // province comes before province.playable, so short-circuiting avoids dereferencing a
            // null province.
            if (ic.Controller != null && ic.manpower > 0 && ic.faction != null && ic.province != null && !ic.TemporaryUnit && ic.province.playable)
            {
                Debug.Log(ic + " step 1");
                // The branches are exclusive by type, so a unit is added at most once.
                if (type == "yours" && ic.Controller == GameSetUp.setup.PJ)
                {
                    listeArmees.Add(ic);
                    Debug.Log(ic + " step 2 yours");
                }
                else if (type == "faction" && ic.faction == GameSetUp.setup.PJ.faction)
                {
                    listeArmees.Add(ic);
                    Debug.Log(ic + " step 2 yours");
                }
                else if (type == "province" && ic.province == GameSetUp.setup.PJ.Localisation)
                {

                    listeArmees.Add(ic);
                    Debug.Log(ic + " step 2 yours");
                }
                else if (type == "china" && ic.province.playable)
                {

                    // For "china" the playable test repeats the base test, so every valid unit is
                    // listed.
                    listeArmees.Add(ic);
                    Debug.Log(ic + " step 2 yours");
                }
                //Pour afficher les troupes de garnison et pas les Rebels ou Bandits qui ne gardent pas la ville
                //On les enlèves s'ils sont pas du bon côté
                else if (type == "provinceowner" && ic.faction == ic.province.owner && ic.province != null && ic.province == GameSetUp.setup.PJ.Localisation)
                {

                    // For "provinceowner", only units whose faction owns their province and which
                    // stand where the player is are kept, so rebels or bandits in the same
                    // province are left out.
                    listeArmees.Add(ic);
                    Debug.Log(ic + " step 2 yours");
                }

            }
        }

        // Sorting happens after filtering. OrderBy and OrderByDescending are stable, so units with
        // equal values keep ListManager's order; "disloyalty" is the ascending twin of "loyalty".
        if (sortby == "men")
        {
            listeArmees = listeArmees.OrderByDescending(op => op.manpower).ToList();
        }
        else if (sortby == "loyalty")
        {
            listeArmees = listeArmees.OrderByDescending(op => op.loyaute).ToList();

        }
        else if (sortby == "disloyalty")
        {
            listeArmees = listeArmees.OrderBy(op => op.loyaute).ToList();

        }
        else if (sortby == "coolies")
        {
            listeArmees = listeArmees.OrderByDescending(op => op.coolies).ToList();
        }

        // An empty result replaces the filter heading with the "nounits" text.
        if (listeArmees.Count == 0)
        {
            TexteListe.text = I18n.DisplayText("nounits", true);
        }
        // j counts every sorted unit, drawn or not, so the first button drawn is the unit at
        // ShowIndex.
        int j = 0;
        foreach (UniteCombattante ic in listeArmees)
        {
            if (j >= ShowIndex)
            {
                GameObject newBtnArmee = Instantiate(BtnArmee, new Vector3(0, 0, 0), Quaternion.identity);
                newBtnArmee.transform.SetParent(VosForcesBordure.transform);
                newBtnArmee.GetComponent<RectTransform>().localPosition = new Vector3(X, Y, 0);
                // On screens 766 pixels tall or less each button is scaled to 0.9, while the 120
                // spacing stays the same.
                if (Screen.height <= 766) { newBtnArmee.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0f); }
                // The button reads its unit during SetUp, so unit must be assigned first.
                newBtnArmee.GetComponent<SetUpBtnArmee>().unit = ic;
                newBtnArmee.GetComponent<SetUpBtnArmee>().SetUp();
                Y = Y - 120f;
            }

            j++;
            // Stops once five positions from ShowIndex have been passed; for example, ShowIndex 0
            // stops after j reaches 5.
            if (j >= ShowIndex + 5) { break; }
        }


    }
    /// <summary>
    /// Shows every unit object under ArmyLists that stands in the given province and belongs to the
    /// given faction, largest first, under the garrison heading, with no paging or validity filter.
    /// It closes any open detail view first, which also destroys every PrefabsToClean object in the
    /// scene.
    /// </summary>
    public void InstaniateSomeUnites(Province province, FactionManager faction)
    {
        CloseAmyDetails();
        TexteListe.text = I18n.DisplayText("garrisonunits", true);

        foreach (Transform child in VosForcesBordure.transform) if (child.gameObject.tag == "PrefabsToClean") { Destroy(child.gameObject); }

        float X, Y;
        X = 0.0f;
        Y = 0.0f;
        List<UniteCombattante> listTemp = new List<UniteCombattante>();

        // Walks the ArmyLists children directly rather than ListManager's list, so zero-manpower
        // or temporary units are not excluded; children without a UniteCombattante are skipped.
        foreach (Transform child in ArmyLists)
        {
            if (child.GetComponent<UniteCombattante>())
            {
                UniteCombattante ic = child.GetComponent<UniteCombattante>();
                if (ic.province == province && ic.faction == faction) { listTemp.Add(child.GetComponent<UniteCombattante>()); }
            }
        }

        // Unlike InstaniateUnites, there is no five-button limit and no small-screen scaling;
        // every match is drawn 120 units below the last.
        listTemp = listTemp.OrderByDescending(op => op.manpower).ToList();
        foreach (UniteCombattante ic in listTemp)
        {
            GameObject newBtnArmee = Instantiate(BtnArmee, new Vector3(0, 0, 0), Quaternion.identity);
            newBtnArmee.transform.SetParent(VosForcesBordure.transform);
            newBtnArmee.GetComponent<RectTransform>().localPosition = new Vector3(X, Y, 0);
            newBtnArmee.GetComponent<SetUpBtnArmee>().unit = ic;
            newBtnArmee.GetComponent<SetUpBtnArmee>().SetUp();
            Y = Y - 120f;
        }
    }
    /// <summary>
    /// Opens the detail view for a unit. It resets the report and rename widgets, fills in a
    /// missing faction or controller, tints the four panels by relationship, and routes to the
    /// town, enemy, mystical or standard panel. It may then show a one-time tip or tutorial step.
    /// </summary>
    public void RefreshDetails(UniteCombattante unit)
    {
        // Resetting these first keeps a report or rename left open for the previous unit from
        // carrying over.
        armydetail.renameInputField.gameObject.SetActive(false);
        armydetail.BtnRapport.gameObject.SetActive(false);
        armydetail.RapportPanel.gameObject.SetActive(false);
        armydetail.PanelNewOfficer.SetActive(false);
        armydetail.SetOfficerBtn(unit);

        // The report button only appears for units whose controller shares the player's
        // subfaction.
        if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
        {
            armydetail.BtnRapport.gameObject.SetActive(true);
        }

        // A unit without a faction is assigned to Rebels in place. This writes to the unit itself,
        // not just the display, and lets the later checks assume a faction exists.
        if (unit.faction == null)
        {
            unit.faction = SetUpAssociations.setup.Rebels;
        }
        // A controllerless unit gets its faction leader, or the rebel leader when the faction has
        // none, so unit.Controller is non-null from here on.
        if (unit.Controller == null)
        {
            PnjManager leader = unit.faction.GetFactionLeader();
            if (leader == null) { leader = SetUpAssociations.setup.RebelLeader; }
            unit.Controller = leader;
        }

        // Own faction is tested first; then any faction not allied with the player's is tinted as
        // an enemy, and the rest as friendly. Renaming is offered only for own units.
        if (unit.faction == GameSetUp.setup.PJ.faction)
        {
            ImgLeftPanel.sprite = OwnedUnitPanel;
            ImgRightPanel.sprite = OwnedUnitPanel;
            ImgRightBPanel.sprite = OwnedUnitPanel;
            ImgRightCPanel.sprite = OwnedUnitPanel;
            renameIcon.SetActive(true);
        }
        else if (unit.faction != null && !unit.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            ImgLeftPanel.sprite = EnemyUnitPanel;
            ImgRightPanel.sprite = EnemyUnitPanel;
            ImgRightBPanel.sprite = EnemyUnitPanel;
            ImgRightCPanel.sprite = EnemyUnitPanel;
            renameIcon.SetActive(false);
        }
        else
        {
            ImgLeftPanel.sprite = FriendlyUnitPanel;
            ImgRightPanel.sprite = FriendlyUnitPanel;
            ImgRightBPanel.sprite = FriendlyUnitPanel;
            ImgRightCPanel.sprite = FriendlyUnitPanel;
            renameIcon.SetActive(false);
        }


        // Town units always get the uprising panel, whatever their side; the head-on bandit tip
        // below is only considered for non-town units.
        if (unit.province.isTown)
        {
            SetUprisingUnitDetailPanel(unit);
        }
        else
        {
            Debug.Log(unit);
            Debug.Log(unit.Controller);
            Debug.Log(unit.Controller.faction);
            Debug.Log(GameSetUp.setup.PJ.faction);
            // Alliance is judged on the controller's faction here, while the tint above used the
            // unit's faction, so the two can differ when controller and unit belong to different
            // factions.
            if (!unit.Controller.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
            {
                SetUpEnemyUnitDetailPanel(unit);
            }
            else
            {
                // The mystical panel applies only when the player's faction is a mystical-rebels
                // faction and the unit is peasants; every other allied unit gets the standard
                // panel.
                if (GameSetUp.setup.PJ.faction.mysticalRebelsFaction && unit.Peasants)
                {
                    SetMysticalUnitDetailsPanel(unit);
                }
                else
                {
                    SetUnitDetailsPanel(unit);
                }

            }

            // Shows the bandit/rebel tip for the first bandit or rebel unit opened, but only when
            // head-on tips are enabled and the tip panel is not already open.
            if (GameSetUp.setup.headOnTips)
            {
                if (!headonBanditsShown && !GameSetUp.setup.HeadOnPanel.activeInHierarchy)
                {
                    if (unit.Bandits || unit.Rebels)
                    {
                        headonBanditsShown = true;
                        GameSetUp.setup.HeadOnPanel.SetActive(true);
                        GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("banditsandrebelsheadontips", true);
                        GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("banditsandrebelsheadondescription", true);


                    }
                }
            }
        }
        // The tutorial step takes priority: while it has not run, the steppe tip is skipped even
        // when it would apply. The steppe tip itself shows once, tracked by TutoManager's
        // SteppeTipDone.
        if (GameSetUp.setup.tutorialOn && !tutodone)
        {
            tutodone = true;
            tutomanager.tutoUnit();
        }
        //Aide mongole
        else if (GameSetUp.setup.headOnTips && unit.provinceSpots != null && unit.provinceSpots.Steppe
        && !TutoManager.manager.SteppeTipDone && !TutoManager.manager.HeadOnTipPanel.activeInHierarchy)
        {
            TutoManager.manager.SteppeTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("Steppeheadontitle", true);
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("Steppeheadondescription", true);
        }
    }

    /// <summary>
    /// Standard detail view for allied non-town units. It sets the active unit in both this panel
    /// and DialoguesActions, shows the category menu and action panel, fills the left column, then
    /// empties the action list. An unread report is opened automatically unless the
    /// DoNotOpenArmyReports preference is non-zero.
    /// </summary>
    public void SetUnitDetailsPanel(UniteCombattante unit)
    {





        // Both references must be set before SetDetailsLeftPanel, which reads Activeunit.
        DialoguesActions.conv.ActiveUnit = unit;
        Activeunit = unit;

        VosForcesPanel.SetActive(false);
        ArmyDetailsPanel.SetActive(true);
        PanelMenuActions.SetActive(true);
        PanelAction.SetActive(true);
        PanelActionUprising.SetActive(false);
        // SetDetailsLeftPanel runs before SetArmiesActionsList, and the latter clears
        // ActionPrefabs, so the menu shows with no action buttons until a category is chosen.
        SetDetailsLeftPanel(unit);
        SetArmiesActionsList(unit);
        // Auto-opening needs a controller in GameSetUp.setup.subFaction, at least one report and
        // an unread flag.
        if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.subFaction && unit.ListeRapports.Count > 0 && !unit.RapportLu)
        {
            // The PlayerPrefs default of 0 means reports open automatically unless a non-zero
            // value has been stored.
            if (PlayerPrefs.GetInt("DoNotOpenArmyReports", 0) == 0)
            {
                armydetail.DisplayReport();
            }
        }
    }
    /// <summary>
    /// Town (uprising) view. It follows the standard setup but hides the category menu and main
    /// action panel in favour of PanelActionUprising, then re-applies the tint. It lists riot
    /// actions when either concession zone has a positive X scale, and garrison actions otherwise.
    /// </summary>
    public void SetUprisingUnitDetailPanel(UniteCombattante unit)
    {


        DialoguesActions.conv.ActiveUnit = unit;
        Activeunit = unit;

        VosForcesPanel.SetActive(false);
        ArmyDetailsPanel.SetActive(true);
        PanelMenuActions.SetActive(false);
        PanelAction.SetActive(false);
        PanelActionUprising.SetActive(true);
        SetDetailsLeftPanel(unit);
        // Repeats RefreshDetails' tint without touching renameIcon, so the colours are right even
        // when this method is called directly.
        if (unit.faction == GameSetUp.setup.PJ.faction)
        {
            ImgLeftPanel.sprite = OwnedUnitPanel;
            ImgRightPanel.sprite = OwnedUnitPanel;
            ImgRightBPanel.sprite = OwnedUnitPanel;
            ImgRightCPanel.sprite = OwnedUnitPanel;

        }
        else if (unit.faction != null && !unit.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            ImgLeftPanel.sprite = EnemyUnitPanel;
            ImgRightPanel.sprite = EnemyUnitPanel;
            ImgRightBPanel.sprite = EnemyUnitPanel;
            ImgRightCPanel.sprite = EnemyUnitPanel;
        }
        else
        {
            ImgLeftPanel.sprite = FriendlyUnitPanel;
            ImgRightPanel.sprite = FriendlyUnitPanel;
            ImgRightBPanel.sprite = FriendlyUnitPanel;
            ImgRightCPanel.sprite = FriendlyUnitPanel;
        }


        // A zone counts as present when its X scale is above 0; InstantiateRiotActions adds no
        // buttons itself.
        if (SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0 ||
            SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0)
        {
            InstantiateRiotActions();
        }
        else
        {
            InstantiateGarrisonActions();
        }
    }
    /// <summary>
    /// Detail view for units whose controller is not allied with the player. It uses the uprising
    /// action panel and lists garrison actions, which hold the enemy-side options such as bribery
    /// and spying.
    /// </summary>
    public void SetUpEnemyUnitDetailPanel(UniteCombattante unit)
    {

        DialoguesActions.conv.ActiveUnit = unit;
        Activeunit = unit;

        VosForcesPanel.SetActive(false);
        ArmyDetailsPanel.SetActive(true);
        PanelMenuActions.SetActive(false);
        PanelAction.SetActive(false);
        PanelActionUprising.SetActive(true);
        SetDetailsLeftPanel(unit);

        InstantiateGarrisonActions();
    }
    /// <summary>
    /// Detail view for peasant units when the player leads a mystical-rebels faction; it lists the
    /// spirit and boxing actions in the uprising panel.
    /// </summary>
    public void SetMysticalUnitDetailsPanel(UniteCombattante unit)
    {
        DialoguesActions.conv.ActiveUnit = unit;
        Activeunit = unit;
        VosForcesPanel.SetActive(false);
        ArmyDetailsPanel.SetActive(true);
        PanelMenuActions.SetActive(false);
        PanelAction.SetActive(false);
        PanelActionUprising.SetActive(true);
        SetDetailsLeftPanel(unit);
        InstantiateMysticalRebelsActions();
    }
    /// <summary>
    /// Fills the left column for a unit: next/previous list, trait icons, equip or long-march
    /// button, name, stats, morale, training, quality, commander, loyalty and pay. It then
    /// refreshes the quick buttons and category badges. Stats are exact for own or spied units and
    /// approximate otherwise.
    /// </summary>
    public void SetDetailsLeftPanel(UniteCombattante unit)
    {
        // The next/previous list holds units with a province and men, controlled by anyone in the
        // player's faction and not temporary, in ListManager order.
        armydetail.listeunitesJoueur = new List<UniteCombattante>();

        foreach (UniteCombattante unitn in ListManager.manager.GetListArmees())
        {
            if (unitn.province != null && unitn.manpower > 0)
            {
                if (unitn.Controller != null && unitn.Controller.faction == GameSetUp.setup.PJ.faction && !unitn.TemporaryUnit)
                {
                    armydetail.listeunitesJoueur.Add(unitn);
                }
            }

        }

        // IndexOf gives -1 when the shown unit is not in the player's list, for example an enemy
        // unit.
        armydetail.unitIndex = armydetail.listeunitesJoueur.IndexOf(unit);


        // The arrows show whenever the player's faction has any unit, even if the shown unit is
        // not among them.
        if (armydetail.listeunitesJoueur.Count > 0)
        {
            armydetail.NextPreviousHolder.SetActive(true);
        }
        else
        {
            armydetail.NextPreviousHolder.SetActive(false);
        }
        //clear all traits of previous army
        clearUnitTraits();
        // Either plain spying or an undercover agent from the player's faction counts here. This
        // flag only governs the loyalty line; the stats below test SpiedBy alone.
        bool unitSpiedByPj = false;
        if (unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) || unit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { unitSpiedByPj = true; }



        // The equip panel is always closed when a unit is shown. The button is clickable only for
        // own-faction units, and its tooltip key changes to explain why when it is not.
        PanelEquipArmy.SetActive(false);
        //Refresh equiparmy method
        if (Activeunit.faction == GameSetUp.setup.PJ.faction)
        {
            EquipArmyBtn.interactable = true;
            EquipArmyBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = "equiptroupinfobulle";
        }
        else
        {
            EquipArmyBtn.interactable = false;
            EquipArmyBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = "equiptroupinfobulleB";
        }

        // A unit on a long march swaps the equip button for one showing the destination's sprite
        // and localized name.
        if (Activeunit.DestinationLongueMarch != null)
        {
            EquipArmyBtn.gameObject.SetActive(false);
            LongueMarchBtn.gameObject.SetActive(true);
            LongueMarchDestinationImg.sprite = Activeunit.DestinationLongueMarch.gameObject.GetComponent<SpriteRenderer>().sprite;
            txtLongueMarchDestination.text = I18n.DisplayText(Activeunit.DestinationLongueMarch.nom, true);
        }
        else
        {
            EquipArmyBtn.gameObject.SetActive(true);
            LongueMarchBtn.gameObject.SetActive(false);
        }

        // A custom name takes priority and is cut to its first 20 characters; otherwise the usage
        // name, then the base name, is localized. Example: a 25-character custom name shows
        // characters 0 to 19.
        if (unit.nomCustom != "")
        {
            if (unit.nomCustom.Length <= 20) { TexteNomUnite.text = unit.nomCustom; }
            else { TexteNomUnite.text = unit.nomCustom.Substring(0, 20); }
        }
        else if (unit.nomUsage != null && unit.nomUsage != "")
        {
            TexteNomUnite.text = I18n.DisplayText(unit.nomUsage, true);
        }
        else
        {
            TexteNomUnite.text = I18n.DisplayText(unit.nom, true);
        }

        txtmoral.text = I18n.DisplayText("moral", true);
        txttraining.text = I18n.DisplayText("entrainement", true);
        txtquality.text = I18n.DisplayText("qualite", true);

        // Exact counts show for own-faction units or units spied on by the player's faction.
        // Coolies show as coolies/trucks once the unit has trucks, for example 300/4.
        if (unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) || unit.faction == GameSetUp.setup.PJ.faction)
        {
            txtmanpower.text = I18n.DisplayText("manpower", true) + ": " + unit.manpower.ToString();
            txtguns.text = I18n.DisplayText("guns", true) + ": " + unit.guns.ToString();
            txtcanons.text = I18n.DisplayText("artillery", true) + ": " + unit.artillerie.ToString();
            txttanks.text = I18n.DisplayText("tanks", true) + ": " + unit.automitrailleuse.ToString();
            txtmitrailleuses.text = I18n.DisplayText("mitrailleuses", true) + ": " + unit.mitrailleuses.ToString();
            if (unit.trucks > 0)
            {
                txtcoolies.text = I18n.DisplayText("coolies", true) + "/" + I18n.DisplayText("trucks", true) + ": " + unit.coolies.ToString() + "/" + unit.trucks.ToString();

            }
            else
            {
                txtcoolies.text = I18n.DisplayText("coolies", true) + ": " + unit.coolies.ToString();
            }


            // Livestock text is cleared first, so it stays blank for units without cattle.
            txtlivestock.text = "";
            if (unit.cattle > 0)
            {
                txtlivestock.text = I18n.DisplayText("livestock", true) + ": " + unit.cattle.ToString();
            }
            if (unit.armoredTrain > 0)
            {
                txtarmedtrains.text = I18n.DisplayText("armoredTrain", true) + ": " + unit.armoredTrain.ToString();
            }
            else
            {
                txtarmedtrains.text = "";
            }
        }
        //pour un enemi on essaie d'afficher un pourcentage de ses troupes plutot que les chiffres exacts
        else
        {
            // For other units the GetApprox methods supply the text. Livestock shows only a
            // question mark, while armoured trains are still shown exactly.
            txtmanpower.text = I18n.DisplayText("manpower", true) + ": " + unit.GetApproxNbMen();
            txtguns.text = I18n.DisplayText("guns", true) + ": " + unit.GetApproxNbGuns();
            txtcanons.text = I18n.DisplayText("artillery", true) + ": " + unit.GetApproxNbArtillerie();
            txttanks.text = I18n.DisplayText("tanks", true) + ": " + unit.GetApproxNbAutomitrailleuse();
            txtmitrailleuses.text = I18n.DisplayText("mitrailleuses", true) + ": " + unit.GetApproxNbMachineGuns();
            txtcoolies.text = I18n.DisplayText("coolies", true) + ": " + unit.GetApproxNbCoolies();

            txtlivestock.text = "";
            if (unit.cattle > 0)
            {
                txtlivestock.text = I18n.DisplayText("livestock", true) + ": ?";
            }
            if (unit.armoredTrain > 0)
            {
                txtarmedtrains.text = I18n.DisplayText("armoredTrain", true) + ": " + unit.armoredTrain.ToString();
            }
            else
            {
                txtarmedtrains.text = "";
            }
        }

        // Each heart is tested against its own threshold, so hearts are always lit from Coeur1
        // upward with none skipped.
        if (unit.moral >= 6) { Coeur6.SetActive(true); }
        else { Coeur6.SetActive(false); }
        if (unit.moral >= 5) { Coeur5.SetActive(true); }
        else { Coeur5.SetActive(false); }
        if (unit.moral >= 4) { Coeur4.SetActive(true); }
        else { Coeur4.SetActive(false); }
        if (unit.moral >= 3) { Coeur3.SetActive(true); }
        else { Coeur3.SetActive(false); }
        if (unit.moral >= 2) { Coeur2.SetActive(true); }
        else { Coeur2.SetActive(false); }
        if (unit.moral >= 1) { Coeur1.SetActive(true); }
        else { Coeur1.SetActive(false); }

        if (unit.entrainement >= 3) { Star3.SetActive(true); }
        else { Star3.SetActive(false); }
        if (unit.entrainement >= 2) { Star2.SetActive(true); }
        else { Star2.SetActive(false); }
        if (unit.entrainement >= 1) { Star1.SetActive(true); }
        else { Star1.SetActive(false); }

        // The chain is tested in order: qualite 1 fails the first test and picks Aguerri.
        if (unit.qualite <= 0) { Qualityimg.sprite = Green; }
        else if (unit.qualite <= 1) { Qualityimg.sprite = Aguerri; }
        else if (unit.qualite >= 2) { Qualityimg.sprite = Veteran; }


        // With a controller, its portrait is shown, plus the personally-led badge when that
        // controller's leadPersonally is this unit. Without one, the default portrait is used and
        // the badge is hidden.
        if (unit.Controller != null)
        {
            CommandantIcon.sprite = unit.Controller.portrait;
            if (unit.Controller.leadPersonally == unit)
            {
                PersonallyLed.SetActive(true);
                txtPersonallyLed.text = I18n.DisplayText("ledPersonally", true);
            }
            else
            {
                PersonallyLed.SetActive(false);
            }
        }
        else
        {
            CommandantIcon.sprite = DefaultCommander;
            PersonallyLed.SetActive(false);
        }


        TroupType.sprite = unit.logounite;


        // The loyalty percentage appears when the unit has a political department and its
        // controller is in the player's faction, or when the player spies on it. unit.Controller
        // is dereferenced here; RefreshDetails fills a missing controller before reaching this.
        if ((unit.DepartementPolitique && unit.Controller.faction == GameSetUp.setup.PJ.faction) || unitSpiedByPj)
        {

            txtloyalty.text = I18n.DisplayText("loyalty", true) + ": " + unit.loyaute.ToString() + "%";
            Loyalty.SetActive(true);
        }
        else
        {

            Loyalty.SetActive(false);

        }

        // The upkeep cost shows only for units whose controller is in the player's subfaction.
        if (unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
        {
            txtcostopay.text = I18n.DisplayText("txtcostopay", true) + ": $" + unit.calculatePay().ToString();
        }
        else
        {
            txtcostopay.text = "";
        }



        // RefreshQuickActions hides every quick button first, and the three counting passes below
        // switch the relevant ones back on, so this call must come before them.
        RefreshQuickActions();



        // Counting passes: each builder with justcompte true rebuilds ActionPrefabs and counts the
        // entries whose ActionBtn.testInteractable(null, true) is true, without drawing. They run
        // in the order train, logistic, order, so a later pass can hide a quick button an earlier
        // one showed.
        int x = InstantiateRecruitAndTrainActions(true);
        if (x > 0)
        {
            iconTrain.SetActive(true);
            nbreActionsTrain.text = x.ToString();
        }
        else
        {
            iconTrain.SetActive(false);
        }

        // Logistics count. The livestock branch in this pass can hide the recruit quick button
        // that the training pass just turned on.
        int y = InstantiateOrganizationActions(true);
        if (y > 0)
        {
            iconLogistic.SetActive(true);
            nbreActionsLogistic.text = y.ToString();
        }
        else
        {
            iconLogistic.SetActive(false);
        }


        // Order count. This pass also explicitly hides the reclaim, plunder and domain quick
        // buttons when those actions do not apply.
        int z = InstantiatePeaceKeepingActions(true);
        if (z > 0)
        {
            iconOrder.SetActive(true);
            nbreActionsOrder.text = z.ToString();

        }
        else
        {
            iconOrder.SetActive(false);

        }


        // Traits go last, after clearUnitTraits earlier in this method has reset them.
        SetTraits(unit);

    }

    /// <summary>
    /// Hides every trait icon, including the treasurer portrait, so icons from the previous unit
    /// never linger; SetTraits only ever activates icons.
    /// </summary>
    public void clearUnitTraits()
    {
        Tresorier.SetActive(false);
        TraitProvince.SetActive(false);
        TraitGrenades.SetActive(false);
        TraitEstafettes.SetActive(false);
        TraitRedTerrorSquads.SetActive(false);
        TraitMob.SetActive(false);
        TraitWhiteRussians.SetActive(false);
        TraitHiddenWeapons.SetActive(false);
        TraitLowAmmo.SetActive(false);
        TraitLowCoolies.SetActive(false);
        TraitPoorLand.SetActive(false);
        TraitPaid.SetActive(false);
        TraitPlague.SetActive(false);
        TraitBandits.SetActive(false);
        TraitPeasants.SetActive(false);
        TraitOpiumAddicts.SetActive(false);
        TraitRailSupplied.SetActive(false);
        TraitPinned.SetActive(false);
        TraitPoliticalDpt.SetActive(false);
        TraitPropagandaSection.SetActive(false);
        TraitAdministrativeDpt.SetActive(false);
        TraitPartyAffairsSection.SetActive(false);
        TraitSkilledWorkers.SetActive(false);
        TraitOfficerRank1.SetActive(false);
        TraitOfficerRank2.SetActive(false);
        TraitOfficerRank3.SetActive(false);
        TraitOfficerRank4.SetActive(false);
        TraitDareToDie.SetActive(false);
        TraitBoxingMaster.SetActive(false);
        TraitMysticalCharms.SetActive(false);
        TraitJadeEmperor.SetActive(false);
        TraitIrregulars.SetActive(false);
        TraitProvincialPolice.SetActive(false);
        traitSpied.SetActive(false);
        traitArmyInformant.SetActive(false);
        traitPicket.SetActive(false);
        traitFishInTheSea.SetActive(false);
        traitHeavenlyKingdom.SetActive(false);
        traitTemporaryUnit.SetActive(false);
        traitChristianSoldiers.SetActive(false);
        traitMuslimSoldiers.SetActive(false);
        traitImams.SetActive(false);
        traitBigSwordCorps.SetActive(false);
        traitcavalry.SetActive(false);
        traithorsebandits.SetActive(false);
        traitcavalryregiment.SetActive(false);
        traitcattleLacking.SetActive(false);
        traitexpeditionaryCorps.SetActive(false);
        traitcommissars.SetActive(false);
        traitTibetanTransportationCorvee.SetActive(false);
        traitMonks.SetActive(false);
        traitWellFedMonks.SetActive(false);
        traitWellFedGuards.SetActive(false);
        traitBanditArmy.SetActive(false);
        traitShellHunger.SetActive(false);
        traitMukdenSupplied.SetActive(false);
        traitRedGuard.SetActive(false);
        traitRedGuardCavalry.SetActive(false);
    }

    /// <summary>
    /// Activates the trait icons that apply to the unit. It never hides any, so it relies on
    /// clearUnitTraits having run first; a few icons also get a sprite or tooltip built from live
    /// values.
    /// </summary>
    public void SetTraits(UniteCombattante unit)
    {
        // The origin-province icon also gets that province's localized name, in yellow, above the
        // generic trait text.
        if (unit.origine != null && unit.origine.provinceIcon != null)
        {
            TraitProvince.SetActive(true);
            TraitProvince.GetComponent<UnityEngine.UI.Image>().sprite = unit.origine.provinceIcon;
            TraitProvince.GetComponent<UI_Infobulle>().InfobulleValue = "<color=yellow>" + I18n.DisplayText(unit.origine.nom, true) + "</color>\n" + I18n.DisplayText("UnitTraitProvince", true);
        }

        if (unit.WhiteRussian) { TraitWhiteRussians.SetActive(true); }
        if (unit.grenades) { TraitGrenades.SetActive(true); }
        if (unit.bycicleEstafettes) { TraitEstafettes.SetActive(true); }
        if (unit.RedTerrorSquads) { TraitRedTerrorSquads.SetActive(true); }
        if (unit.Mob) { TraitMob.SetActive(true); }
        if (unit.WeaponsHidden) { TraitHiddenWeapons.SetActive(true); }
        // Low ammo applies only to units tied to an uprising token, when their uprising ammo is 0
        // or less.
        if (unit.pionInsurrection != null)
        {
            if (unit.uprisingAmmos <= 0) { TraitLowAmmo.SetActive(true); }
        }
        // Low coolies flags units with fewer coolies than men, for example 800 coolies for 1000
        // men. Towns, bandits, peasants, cavalry, pickets and red guards are exempt.
        if (unit.coolies < unit.manpower && !unit.province.isTown && !unit.Bandits && !unit.Peasants && !unit.Cavalry && !unit.Picket && !unit.RedGuards)
        { TraitLowCoolies.SetActive(true); }

        // In steppe or desert spots the herd must cover men plus coolies: 1000 men and 500 coolies
        // need at least 1500 cattle, so 1200 cattle lights the lacking icon.
        if (unit.provinceSpots != null)
        {
            if (unit.provinceSpots.Steppe || unit.provinceSpots.Desert)
            {
                if (unit.cattle < unit.manpower + unit.coolies)
                {
                    traitcattleLacking.SetActive(true);
                }

            }
        }

        if (unit.ExpeditionaryCorps) { traitexpeditionaryCorps.SetActive(true); }
        if (unit.Commissars) { traitcommissars.SetActive(true); }

        // The Tibetan corvée icon needs a Tibet unit on a spot its own faction owns, in the
        // highlands, with ethnie "tibetan".
        if (unit.faction == SetUpAssociations.setup.FactionTibet && unit.provinceSpots != null)
        {
            if (unit.provinceSpots.owner == unit.faction && unit.provinceSpots.TibetanHighlands && unit.provinceSpots.ethnie == "tibetan")
            {
                traitTibetanTransportationCorvee.SetActive(true);
            }
        }
        // Paid monks get an extra well-fed icon, and so do paid red guards below.
        if (unit.Monks)
        {
            traitMonks.SetActive(true);
            if (unit.Paid) { traitWellFedMonks.SetActive(true); }
        }
        if (unit.BanditArmy && unit.faction == SetUpAssociations.setup.Brigands)
        { traitBanditArmy.SetActive(true); }

        // Red guards show either the cavalry or the foot variant, never both.
        if (unit.RedGuards)
        {
            if (unit.Cavalry)
            {
                traitRedGuardCavalry.SetActive(true);
            }
            else
            {
                traitRedGuard.SetActive(true);
            }

            if (unit.Paid) { traitWellFedGuards.SetActive(true); }
        }

        // The threshold from CheckShellHunger is also printed in the tooltip, after the
        // maxsuppliedartillerypieces text. Example: 12 artillery against a threshold of 8 shows
        // the icon. The tooltip is already-built text, so dictionary lookup is turned off for it.
        if (unit.artillerie > unit.CheckShellHunger())
        {

            traitShellHunger.SetActive(true);
            string text = I18n.DisplayText("traitshellhunger", true);
            text += I18n.DisplayText("maxsuppliedartillerypieces", true) + unit.CheckShellHunger().ToString();
            traitShellHunger.GetComponent<UI_Infobulle>().getTextFromDictionary = false;
            traitShellHunger.GetComponent<UI_Infobulle>().InfobulleValue = text;
        }

        // Mukden supply needs the faction's MukdenFoodFactory flag and a spot with railways that
        // testIfRailToMukden accepts.
        if (unit.faction != null && unit.faction.MukdenFoodFactory && unit.provinceSpots != null && unit.provinceSpots.Railways)
        {
            Debug.Log("check    " + unit.provinceSpots.testIfRailToMukden());
            if (unit.provinceSpots.testIfRailToMukden())
            {
                traitMukdenSupplied.SetActive(true);
            }
        }
        // Poor land shows when the spot cannot supply its current troops; plague follows the
        // spot's flag.
        if (unit.provinceSpots != null)
        {
            if (!unit.provinceSpots.SpotCanSupplyCurrentTroops())
            { TraitPoorLand.SetActive(true); }
            if (unit.provinceSpots.plague)
            { TraitPlague.SetActive(true); }
        }
        // Paid units show the paid icon, plus the treasurer's icon when one is assigned.
        if (unit.Paid)
        {
            TraitPaid.SetActive(true);
            if (unit.Tresorier != null) { imgTresorier.sprite = unit.Tresorier.icone; Tresorier.SetActive(true); }
        }

        if (unit.Bandits)
        {
            if (unit.Cavalry) { traithorsebandits.SetActive(true); }
            else { TraitBandits.SetActive(true); }
        }
        // Police or peasants that are also soldiers get the provincial-police or irregulars icon;
        // plain peasants get the peasants icon instead.
        if (unit.Police && unit.Soldats) { TraitProvincialPolice.SetActive(true); }
        if (unit.Peasants && unit.Soldats) { TraitIrregulars.SetActive(true); }
        else if (unit.Peasants) { TraitPeasants.SetActive(true); }
        if (unit.OpiumAddict) { TraitOpiumAddicts.SetActive(true); }

        if (unit.provinceSpots != null)
        {
            if (unit.provinceSpots.testRailSUpplyOk(unit.faction)) { TraitRailSupplied.SetActive(true); }
        }

        if (unit.Pinned) { TraitPinned.SetActive(true); }
        if (unit.DepartementPolitique) { TraitPoliticalDpt.SetActive(true); }
        if (unit.PropagandaSection) { TraitPropagandaSection.SetActive(true); }
        if (unit.AdministrativeSection) { TraitAdministrativeDpt.SetActive(true); }
        if (unit.PartyAffairsSection) { TraitPartyAffairsSection.SetActive(true); }
        if (unit.SkilledWorkers) { TraitSkilledWorkers.SetActive(true); }
        // Only ranks 1 to 4 have icons; any other officerRank shows none.
        if (unit.officerRank == 1) { TraitOfficerRank1.SetActive(true); }
        if (unit.officerRank == 2) { TraitOfficerRank2.SetActive(true); }
        if (unit.officerRank == 3) { TraitOfficerRank3.SetActive(true); }
        if (unit.officerRank == 4) { TraitOfficerRank4.SetActive(true); }
        if (unit.DareToDie) { TraitDareToDie.SetActive(true); }
        if (unit.BoxingMaster) { TraitBoxingMaster.SetActive(true); }
        if (unit.InvicibilityCharms) { TraitMysticalCharms.SetActive(true); }
        if (unit.JadeEmperor) { TraitJadeEmperor.SetActive(true); }
        // An undercover agent takes precedence over spying, so at most one of the two intelligence
        // icons shows.
        if (unit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { traitArmyInformant.SetActive(true); }
        else if (unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction)) { traitSpied.SetActive(true); }
        // Pickets show their icon only outside towns.
        if (unit.Picket && unit.province != null && !unit.province.isTown) { traitPicket.SetActive(true); }
        // Rebels on a spot whose peasants rate their faction 75 or more get the fish-in-the-sea
        // icon, and so do Communist units on a Soviet spot at the same threshold.
        if (unit.Rebels && unit.provinceSpots != null && unit.provinceSpots.PeasantsRelationsFactions[unit.faction] >= 75) { traitFishInTheSea.SetActive(true); }
        if (unit.faction == SetUpAssociations.setup.Communists && unit.provinceSpots != null && unit.provinceSpots.PeasantsRelationsFactions[unit.faction] >= 75
        && unit.provinceSpots.Soviet)
        {
            traitFishInTheSea.SetActive(true);
        }
        if (unit.HeavenlyKingdom) { traitHeavenlyKingdom.SetActive(true); }
        // The temporary icon needs the unit to be on a spot.
        if (unit.TemporaryUnit && unit.provinceSpots != null)
        {
            traitTemporaryUnit.SetActive(true);
        }
        if (unit.ChristianSoldiers)
        {
            traitChristianSoldiers.SetActive(true);
        }
        if (unit.MuslimSoldiers)
        {
            traitMuslimSoldiers.SetActive(true);
        }
        if (unit.Imams)
        {
            traitImams.SetActive(true);
        }
        if (unit.BigSwordsCorps)
        {
            traitBigSwordCorps.SetActive(true);
        }

        // Non-bandit cavalry gets the cavalry icon, while bandit cavalry already got the
        // horse-bandit icon above. The attached-regiment icon shows only when the first case does
        // not apply.
        if (unit.Cavalry && !unit.Bandits)
        {
            traitcavalry.SetActive(true);
        }
        else if (unit.AttachedCavalry)
        {
            traitcavalryregiment.SetActive(true);
        }

    }

    /// <summary>
    /// Resets the action list and paging, refreshes the relationship flags and draws the now-empty
    /// list, so no action buttons or arrows show until a category is opened. Existing buttons are
    /// not cleaned here.
    /// </summary>
    public void SetArmiesActionsList(UniteCombattante unit)
    {
        ActionPrefabs = new List<GameObject>();
        ShowActionIndex = 0;
        DefineUnitCases(unit);
        InstantiateArmiesAction(ActionPrefabs);
    }


    /// <summary>
    /// Derives the four relationship flags for a unit relative to the player character. Controlled
    /// means the player is the controller, and same camp means the same faction. Same coalition
    /// applies while Rupture_KMT_CPP is false, for a "factionRevolutionnaires" unit when the
    /// player's faction is "factionCommuniste" or "factionRevolutionnaires"; enemy means none of
    /// these.
    /// </summary>
    public void DefineUnitCases(UniteCombattante unit)
    {
        // All four flags are cleared first because they are fields shared between calls.
        unitcontrollee = false;
        unitmemecamp = false;
        unitmemecoalition = false;
        unitennemie = false;

        if (unit.Controller == GameSetUp.setup.PJ) { unitcontrollee = true; }
        if (unit.faction == GameSetUp.setup.PJ.faction) { unitmemecamp = true; }

        if (unit.faction != null && !GameSetUp.setup.Rupture_KMT_CPP && unit.faction.nom == "factionRevolutionnaires")
        {
            if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
            {
                unitmemecoalition = true;
            }
        }
        // This line and the next differ only in the faction test, so enemy simply means no other
        // flag is set; a player-controlled unit is therefore never enemy.
        if (unit.faction == null && !unitcontrollee && !unitmemecamp && !unitmemecoalition) { unitennemie = true; }
        if (!unitcontrollee && !unitmemecamp && !unitmemecoalition) { unitennemie = true; }

    }



    /// <summary>
    /// Draws one page of action buttons. Usable actions are sorted first, the six starting at
    /// ShowActionIndex are cloned into PanelAction, and the arrows show only when there are more
    /// than six. Example: 14 actions with ShowActionIndex 5 draws positions 5 to 10.
    /// </summary>
    public void InstantiateArmiesAction(List<GameObject> ActionPrefabs)
    {
        posX = -13.5f;
        posY = 320;
        // With an empty list the no-action text is shown, and the loop draws nothing.
        txtNoAction.text = "";
        if (ActionPrefabs.Count == 0)
        {
            txtNoAction.text = I18n.DisplayText("noActionAvailable", true);
        }

        // The sort reassigns only the parameter, which shadows the field, so the ActionPrefabs
        // field keeps its order. The sort is stable and keyed on the templates'
        // Button.interactable, so paging re-sorts to the same order each time.
        ActionPrefabs = ActionPrefabs.OrderByDescending(op => op.GetComponent<Button>().interactable).ToList();



        int k = 0;
        foreach (GameObject btnAction in ActionPrefabs)
        {
            if (k >= ShowActionIndex && k < ShowActionIndex + 6)
            {
                GameObject newaction = Instantiate(btnAction, new Vector3(0, 0, 0), Quaternion.identity);

                // On screens above 1200 pixels tall and 3000 wide, each clone is enlarged 1.5
                // times; positions still step by 112.
                if (Screen.height > 1200 && Screen.width > 3000)
                {
                    float scalex = newaction.transform.localScale.x * 1.5f;
                    float scaley = newaction.transform.localScale.y * 1.5f;
                    newaction.transform.localScale = new Vector3(scalex, scaley, 1);
                }
                AjustActionBtnsPos(newaction);

            }
            k++;

        }

        // More than six actions means some are off-page, so the paging arrows are shown.
        if (ActionPrefabs.Count > 6)
        {
            ActionArrowHolder.SetActive(true);
        }
        else
        {
            ActionArrowHolder.SetActive(false);
        }
    }
    /// <summary>
    /// Uprising variant: clones every action into PanelActionUprising with no sorting, paging or
    /// arrows. Positions keep stepping down by 112, so the ninth button lands at 320 - 8 × 112 =
    /// -576.
    /// </summary>
    public void InstantiateArmiesActionUprising(List<GameObject> ActionPrefabs)
    {
        posX = -13.5f;
        posY = 320;
        txtNoAction.text = "";
        if (ActionPrefabs.Count == 0)
        {
            txtNoAction.text = I18n.DisplayText("noActionAvailable", true);
        }
        foreach (GameObject btnAction in ActionPrefabs)
        {
            GameObject newaction = Instantiate(btnAction, new Vector3(0, 0, 0), Quaternion.identity);
            if (Screen.height > 1200 && Screen.width > 3000)
            {
                float scalex = newaction.transform.localScale.x * 1.5f;
                float scaley = newaction.transform.localScale.y * 1.5f;
                newaction.transform.localScale = new Vector3(scalex, scaley, 1);
            }
            AjustActionBtnsPosUprising(newaction);
        }
    }
    /// <summary>
    /// Lists expedition and assault actions for a unit the player controls. Without an operation,
    /// it offers one expedition per neighbouring province whose operation has not started and whose
    /// owner is another faction. With an operation, it offers an assault when opponents are at the
    /// front. numberofactions is never incremented, so this returns 0.
    /// </summary>
    public int InstantiateStrategicActions()
    {
        int numberofactions = 0;
        posX = -13.5f;
        posY = 320;
        DefineUnitCases(Activeunit);


        PanelMenuActions.SetActive(false);
        CleanActionBtns();
        if (Activeunit.operation == null && unitcontrollee && Activeunit.province != null)
        {
            Province baseprovince = Activeunit.province;
            int y = 0;
            // Operations and ProvincesVoisines are read in step through y, so Operations[2] pairs
            // with ProvincesVoisines[2]. Both lists need the same order, with at least as many
            // neighbours as operations.
            foreach (Operation op in baseprovince.Operations)
            {
                if (op.progression == 0 && baseprovince.ProvincesVoisines[y].owner != null)
                {
                    // checkIfConflict returns true, so the owner comparison alone decides.
                    if (baseprovince.ProvincesVoisines[y].owner != Activeunit.faction && checkIfConflict())
                    {

                        // The clone gets its operation and destination before AjustActionBtnsPos
                        // runs its interactable test; its label is set afterwards.
                        GameObject newOperation = Instantiate(NewOperation, new Vector3(0, 0, 0), Quaternion.identity); newOperation.GetComponent<ActionBtn>().operation = op;
                        newOperation.GetComponent<ActionBtn>().destinationOperation = baseprovince.ProvincesVoisines[y];
                        AjustActionBtnsPos(newOperation);
                        newOperation.GetComponent<ActionBtn>().nomBtn.text = I18n.DisplayText("ExpeditionInto", true) + " " + I18n.DisplayText(baseprovince.ProvincesVoisines[y].nom, true);
                    }

                }
                y++;
            }




        }

        if (Activeunit.operation != null)
        {
            if (unitcontrollee && Activeunit.operation.GetListOpponentUnitsAuFront(Activeunit).Count > 0)
            {
                GameObject newOperation = Instantiate(Assault, new Vector3(0, 0, 0), Quaternion.identity); newOperation.GetComponent<ActionBtn>().operation = Activeunit.operation;
                AjustActionBtnsPos(newOperation);
            }

        }

        RefreshQuickActions();
        return numberofactions;
    }
    /// <summary>
    /// Logistics category. It rebuilds ActionPrefabs from the unit flags and traits, switching on
    /// matching quick buttons and writing costs into some templates as it goes. With justcompte
    /// false it clears old buttons, resets paging, draws the list and refreshes quick buttons; with
    /// true it only returns how many entries pass ActionBtn.testInteractable.
    /// </summary>
    public int InstantiateOrganizationActions(bool justcompte = false)
    {
        int nbreActionsDispo = 0;

        // Cleaning and the paging reset are skipped when counting, so a count leaves the buttons
        // on screen untouched.
        if (!justcompte)
        {
            ShowActionIndex = 0;
            PanelMenuActions.SetActive(false);
            CleanActionBtns();
        }

        ActionPrefabs = new List<GameObject>();
        DefineUnitCases(Activeunit);

        // Coolies can be recruited while there are fewer than five per man, so 1000 men qualify up
        // to 4999 coolies. Cavalry and steppe or desert spots are excluded, and the quick button
        // is also withheld in oasis towns.
        if (unitmemecamp && Activeunit.Soldats && !Activeunit.Cavalry && Activeunit.coolies < Activeunit.manpower * 5
        && Activeunit.provinceSpots != null && !Activeunit.provinceSpots.Steppe && !Activeunit.provinceSpots.Desert)
        {
            ActionPrefabs.Add(RecruterCoolies);
            if (!Activeunit.provinceSpots.OasisTown) { armydetail.QuickCooliesBtn.gameObject.SetActive(true); }
        }

        if (unitmemecamp && Activeunit.provinceSpots != null)
        {
            // && binds tighter than ||, so this reads Steppe or Desert or OasisTown or
            // (TibetanHighlands and not soldiers); soldiers in the highlands do not get livestock
            // seizure.
            if (Activeunit.provinceSpots.Steppe || Activeunit.provinceSpots.Desert || Activeunit.provinceSpots.OasisTown
            || Activeunit.provinceSpots.TibetanHighlands && !Activeunit.Soldats)
            {
                ActionPrefabs.Add(SeizeLivestock);
                armydetail.QuickCattleBtn.gameObject.SetActive(true);
                // With at least 15 money, the paid-cattle quick button replaces the recruit one,
                // overriding what the training count showed earlier.
                if (GameSetUp.setup.PJ.Argent >= 15)
                {
                    armydetail.QuickPaidCattleBtn.gameObject.SetActive(true);
                    armydetail.QuickRecrutBtn.gameObject.SetActive(false);
                }
            }
        }

        // Turning bandits regular costs one round of their pay. The cost is written into the
        // template so that both the clone and the count see it.
        if (unitmemecamp && Activeunit.Bandits)
        {
            ActionPrefabs.Add(TurnIntoRegular);
            TurnIntoRegular.GetComponent<ActionBtn>().coutArgent = Activeunit.calculatePay();
            TurnIntoRegular.GetComponent<ActionBtn>().txtscoreArgent.text = Activeunit.calculatePay().ToString();
        }

        if (unitmemecamp)
        {
            if (Activeunit.Bandits || Activeunit.Peasants || Activeunit.Picket)
            {
                // Red guard conversion is offered to bandits, peasants and pickets only when the
                // player's faction has killLandlords.
                if (GameSetUp.setup.PJ.faction.killLandlords == true)
                {
                    ActionPrefabs.Add(ConvertToRedGuards);
                }
            }

        }

        if (unitmemecamp)
        {
            if (Activeunit.Soldats || Activeunit.Bandits || Activeunit.Police || Activeunit.Milice)
            {
                // Unpaid soldiers, bandits, police or militia can be paid. The cost is their
                // calculatePay value, and both pay quick buttons appear.
                if (!Activeunit.Paid)
                {
                    ActionPrefabs.Add(PayTroops);
                    PayTroops.GetComponent<ActionBtn>().coutArgent = Activeunit.calculatePay();
                    PayTroops.GetComponent<ActionBtn>().txtscoreArgent.text = Activeunit.calculatePay().ToString();
                    armydetail.QuickPayBtn.gameObject.SetActive(true);
                    armydetail.QuickPayEachTurnBtn.gameObject.SetActive(true);
                }
            }
        }

        // Travel is offered whenever the unit's province differs from the player's. Energy cost is
        // the travel distance, and money cost is also the distance once it exceeds 2: distance 5
        // costs 5 energy and 5 money, while distance 2 costs 2 energy and nothing.
        if (Activeunit.province != GameSetUp.setup.PJ.Localisation)
        { 
            Voyager.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(Activeunit.province);
            Voyager.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(Activeunit.province).ToString();

                if (ActionsManager.manager.SetTravelDistance(Activeunit.province) > 2)
                {
                    Voyager.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(Activeunit.province);
                    Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = ActionsManager.manager.SetTravelDistance(Activeunit.province).ToString();
                }
                else
                {
                    Voyager.GetComponent<ActionBtn>().coutArgent = 0;
                    Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = "0";
                }
                // The label names the destination province and stays on the template until the
                // next builder overwrites it.
                Voyager.GetComponent<ActionBtn>().nomaction = I18n.DisplayText("Voyager", true) + " " + I18n.DisplayText(Activeunit.province.nom, true);
                ActionPrefabs.Add(Voyager); 
        }

        // Soldiers up to officer rank 3 can be promoted. The quick slot shows handpick-trusted-men
        // when the player controls the unit with under 25 partisans, and promote otherwise.
        if (unitmemecamp && Activeunit.Soldats && Activeunit.officerRank <= 3)
        {
            ActionPrefabs.Add(PromoteOfficer);
            if (unitcontrollee && Activeunit.Controller.Partisans < 25)
            {
                armydetail.QuickHandpickTrustedMenBtn.gameObject.SetActive(true);

            }
            else
            {
                armydetail.QuickPromoteBtn.gameObject.SetActive(true);
            }
        }

        // Teaching a trade comes from the faction flag for own-camp soldiers. Failing that, it is
        // offered for a player-controlled unit when the player is one of three specific characters
        // held by SetUpAssociations. Skilled units never get it.
        if (unitmemecamp && Activeunit.Soldats && GameSetUp.setup.PJ.faction.teachSoldiersATrade == true && Activeunit.SkilledWorkers == false)
        {
            ActionPrefabs.Add(TeachSoldiersATrade);
        }
        else
        {
            if (Activeunit.Controller == GameSetUp.setup.PJ)
            {
                if (GameSetUp.setup.PJ == SetUpAssociations.setup.FengYuxiang || GameSetUp.setup.PJ == SetUpAssociations.setup.FengYuxiang1925 || GameSetUp.setup.PJ == SetUpAssociations.setup.ZhangZhijiang)
                {
                    if (Activeunit.SkilledWorkers == false)
                    {
                        ActionPrefabs.Add(TeachSoldiersATrade);
                    }
                }
            }
        }

        // Those same three characters get moral indoctrination, plus proselytizing when the unit
        // is neither Christian nor Muslim soldiers.
        if (Activeunit.Controller == GameSetUp.setup.PJ)
        {
            if (GameSetUp.setup.PJ == SetUpAssociations.setup.FengYuxiang || GameSetUp.setup.PJ == SetUpAssociations.setup.FengYuxiang1925 || GameSetUp.setup.PJ == SetUpAssociations.setup.ZhangZhijiang)
            {
                ActionPrefabs.Add(MoralIndoctrination);
                if (Activeunit.ChristianSoldiers == false && Activeunit.MuslimSoldiers == false)
                { ActionPrefabs.Add(ProselytizingChristianity); }
            }
        }
        if (Activeunit.Controller == GameSetUp.setup.PJ)
        {
            if (GameSetUp.setup.PJ == SetUpAssociations.setup.WuPeifu && Activeunit.BigSwordsCorps == false)
            {
                ActionPrefabs.Add(BigSwordCorps);
            }
        }
        // A military imam needs own-camp Muslim soldiers without imams, in a faction with
        // ArmyImams.
        if (unitmemecamp && Activeunit.MuslimSoldiers && !Activeunit.Imams && Activeunit.faction != null && Activeunit.faction.ArmyImams)
        {
            ActionPrefabs.Add(MilitaryImam);
        }

        if (unitmemecamp && GameSetUp.setup.PJ.faction.whiptraitors)
        {
            ActionPrefabs.Add(WhipeTheMen);
            armydetail.QuickWipBtn.gameObject.SetActive(true);
        }
        // Only the two factions named here get Worship Terror Gods and its quick button.
        if (unitmemecamp)
        {
            if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionJaLama || GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionGolog)
            {

                ActionPrefabs.Add(WorshipTerrorGods);
                armydetail.QuickTerrorGodsBtn.gameObject.SetActive(true);
            }
        }
        if (unitmemecamp && Activeunit.Commissars) { ActionPrefabs.Add(UnitPoliticalWork); }
        // Cavalry regiments are open to own-camp and coalition soldiers without cavalry. The
        // template costs 200 money and 4 energy when the spot's province is in the south, and 75
        // money and 3 energy elsewhere.
        if (unitmemecamp || unitmemecoalition)
        {
            if (!Activeunit.Cavalry && !Activeunit.AttachedCavalry && Activeunit.Soldats)
            {
                ActionPrefabs.Add(RecruitCavalryRegiment);
                if (Activeunit.provinceSpots != null && Activeunit.provinceSpots.province.South)
                {
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().coutArgent = 200;
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().txtscoreArgent.text = "200";
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().coutEnergie = 4;
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().txtscoreEnergie.text = "4";
                }
                else
                {
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().coutArgent = 75;
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().txtscoreArgent.text = "75";
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().coutEnergie = 3;
                    RecruitCavalryRegiment.GetComponent<ActionBtn>().txtscoreEnergie.text = "3";
                }
            }

            // In a faction with a political department, soldiers first get the department itself.
            // Only once it exists are the propaganda, administrative and party-affairs sections
            // offered, each until it is built.
            if (Activeunit.faction.politicalDepartment)
            {
                if (!Activeunit.DepartementPolitique && Activeunit.Soldats)
                {
                    ActionPrefabs.Add(PoliticalDepartment);
                }
                else
                {
                    if (Activeunit.Soldats)
                    {
                        if (!Activeunit.PropagandaSection)
                        {
                            ActionPrefabs.Add(PropagandaSection);
                        }
                        if (!Activeunit.AdministrativeSection)
                        {
                            ActionPrefabs.Add(AdministrativeSection);
                        }
                        if (!Activeunit.PartyAffairsSection)
                        {
                            ActionPrefabs.Add(PartyAffairsSection);
                        }
                    }
                }
            }

        }
        // Red terror squads are offered to Communist pickets whose parent association lacks
        // DagouduiSquads.
        if (unitmemecamp && Activeunit.faction.nom == "factionCommuniste" && Activeunit.Picket)
        {
            if (Activeunit.ParentAssociation != null)
            {
                if (!Activeunit.ParentAssociation.DagouduiSquads)
                {
                    ActionPrefabs.Add(RedTerrorSquads);
                }
            }

        }

        // Intelligence chain: spy on a unit not yet spied or infiltrated, then plant an informant
        // once it is spied. Own-faction units get counter-intelligence, other spied units get
        // rumours. These apply to any relationship.
        if (!Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !Activeunit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(SpyArmy); }
        if (Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !Activeunit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(ArmyInformant); }
        if (Activeunit.faction == GameSetUp.setup.PJ.faction) { ActionPrefabs.Add(CounterIntelligence); }
        else if (Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(SpreadRumors); }

        // Merging needs a second unit in the spot's Armee2Token. Its quick button replaces the
        // train quick button only while the send-back-home quick button is not interactable.
        if (unitcontrollee && Activeunit.provinceSpots != null && Activeunit.provinceSpots.Armee2Token.unit != null)
        {
            ActionPrefabs.Add(MergeUnits);
            if (!armydetail.QuickSendBackHomeBtn.interactable)
            {
                armydetail.QuickMergeUnitsBtn.gameObject.SetActive(true);
                armydetail.QuickTrainBtn.gameObject.SetActive(false);
            }
        }

        // Leading personally is offered for player-controlled units the player is not already
        // leading.
        if (Activeunit.Controller == GameSetUp.setup.PJ && GameSetUp.setup.PJ.leadPersonally != Activeunit)
        {
            ActionPrefabs.Add(LeadPersonaly);
        }
        // Drawing path versus counting path; the returned count is non-zero only on the counting
        // path.
        if (!justcompte)
        {
            InstantiateArmiesAction(ActionPrefabs);
            RefreshQuickActions();
        }
        else
        {
            foreach (GameObject BtnActionSample in ActionPrefabs)
            {

                if (BtnActionSample.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    nbreActionsDispo++;
                }
            }
        }

        return nbreActionsDispo;
    }

    /// <summary>
    /// Recruitment and training category, with the same contract as InstantiateOrganizationActions:
    /// rebuild ActionPrefabs, toggle quick buttons, then either draw or count.
    /// </summary>
    public int InstantiateRecruitAndTrainActions(bool justcompte = false)
    {
        int nbreActionsDispo = 0;

        if (!justcompte)
        {
            ShowActionIndex = 0;
            PanelMenuActions.SetActive(false);
            CleanActionBtns();
        }


        ActionPrefabs = new List<GameObject>();
        DefineUnitCases(Activeunit);


        // Player-controlled cavalry can recruit more horsemen, with template costs set by terrain.
        // South: 100 money, 4 energy, 5 influence. Steppe: 5 money, 1 energy. Elsewhere: 100
        // money, 2 energy. Outside the south, influence is reset to 0 so an earlier southern value
        // does not linger.
        if (unitcontrollee && Activeunit.Cavalry)
        {

            ActionPrefabs.Add(RecruitMoreHorsemen);
            if (Activeunit.provinceSpots != null && Activeunit.provinceSpots.province.South)
            {
                RecruitMoreHorsemen.GetComponent<ActionBtn>().coutArgent = 100;
                RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreArgent.text = "100";
                RecruitMoreHorsemen.GetComponent<ActionBtn>().coutEnergie = 4;
                RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreEnergie.text = "4";
                RecruitMoreHorsemen.GetComponent<ActionBtn>().coutInfluence = 5;
                RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreInfluence.text = "5";
            }
            else
            {
                RecruitMoreHorsemen.GetComponent<ActionBtn>().coutInfluence = 0;
                RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreInfluence.text = "0";
                if (Activeunit.provinceSpots != null && Activeunit.provinceSpots.Steppe)
                {
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().coutArgent = 5;
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreArgent.text = "5";
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().coutEnergie = 1;
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreEnergie.text = "1";
                }
                else
                {
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().coutArgent = 100;
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreArgent.text = "100";
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().coutEnergie = 2;
                    RecruitMoreHorsemen.GetComponent<ActionBtn>().txtscoreEnergie.text = "2";
                }
            }

            armydetail.QuickRecruitMoreHorsemenBtn.gameObject.SetActive(true);

        }


        // White Russians can be recruited where the spot has them, its bandit guns are above 0 and
        // the player's faction allows it. The quick slot then replaces promote, though the
        // logistics pass running later can turn promote back on.
        if (unitcontrollee && Activeunit.provinceSpots != null)
        {
            if (Activeunit.provinceSpots.WhiteRussians)
            {
                if (Activeunit.provinceSpots.BanditGuns > 0 && GameSetUp.setup.PJ.faction.recruitWhiteRussians)
                {
                    ActionPrefabs.Add(RecruitWhiteRussians);
                    armydetail.QuickRecruitWhiteRussiansBtn.gameObject.SetActive(true);
                    armydetail.QuickPromoteBtn.gameObject.SetActive(false);
                }
            }
        }
        if (unitcontrollee && Activeunit.provinceSpots != null)
        {
            // This reads Police or (Milice and Peasants): police always qualify, militia only when
            // they are also peasants.
            if (Activeunit.Police || Activeunit.Milice && Activeunit.Peasants)
            {
                ActionPrefabs.Add(SendBackHome);
                armydetail.QuickSendBackHomeBtn.gameObject.SetActive(true);
                armydetail.QuickPromoteBtn.gameObject.SetActive(false);
            }
        }



        // Soldiers can recruit while under 100000 men and off steppe and desert; the quick button
        // is withheld for cavalry.
        if (unitmemecamp && Activeunit.Soldats && Activeunit.manpower < 100000 && Activeunit.provinceSpots != null
         && !Activeunit.provinceSpots.Steppe && !Activeunit.provinceSpots.Desert)
        {
            ActionPrefabs.Add(RecruterSoldats);
            if (!Activeunit.Cavalry) { armydetail.QuickRecrutBtn.gameObject.SetActive(true); }
        }
        if (unitmemecamp && Activeunit.RedGuards && Activeunit.manpower < 100000 && Activeunit.provinceSpots != null
         && !Activeunit.provinceSpots.Steppe && !Activeunit.provinceSpots.Desert)
        {
            ActionPrefabs.Add(RedGuardsRecruit);
        }

        // Training is open to controlled units, or to own-camp and coalition units when the player
        // is sovietniki or an officer. && binds before ||, so the controlled case needs neither.
        if (unitcontrollee || (unitmemecamp || unitmemecoalition) && (GameSetUp.setup.PJ.sovietniki || GameSetUp.setup.PJ.officer))
        {
            if (Activeunit.Soldats || Activeunit.RedGuards)
            {
                ActionPrefabs.Add(Training);
                armydetail.QuickTrainBtn.gameObject.SetActive(true);
            }
        }
        // Taking the salute is limited to soldiers the player controls.
        if (unitcontrollee && Activeunit.Soldats)
        {
            ActionPrefabs.Add(TaketheSalute);
            armydetail.QuickTakeSaluteBtn.gameObject.SetActive(true);
        }

        if (unitmemecamp && Activeunit.Soldats && GameSetUp.setup.PJ.faction.disbandingSoldiers == true)
        {
            ActionPrefabs.Add(DisbandTroops);
        }
        // Handpicking is always listed for controlled units; its quick button appears when the
        // controller has under 25 partisans.
        if (unitcontrollee)
        {
            ActionPrefabs.Add(HandpickTrustedMen);
            if (Activeunit.Controller.Partisans < 25)
            {
                armydetail.QuickHandpickTrustedMenBtn.gameObject.SetActive(true);
            }

        }

        // Dare-to-die needs morale of at least 6 and must not already be held. Communist pickets
        // or militia also get political training, Communist red guards get only dare-to-die, and
        // other own or coalition units need a propaganda section for both.
        if (unitmemecamp && Activeunit.faction.nom == "factionCommuniste" && (Activeunit.Picket || Activeunit.Milice))
        {
            ActionPrefabs.Add(PoliticalTraining);
            if (Activeunit.moral >= 6 && !Activeunit.DareToDie)
            {
                ActionPrefabs.Add(DareToDie);
            }
        }
        else if (unitmemecamp && Activeunit.faction.nom == "factionCommuniste" && Activeunit.RedGuards)
        {
            if (Activeunit.moral >= 6 && !Activeunit.DareToDie)
            {
                ActionPrefabs.Add(DareToDie);
            }
        }
        else if (unitmemecoalition || unitmemecamp)
        {
            if (Activeunit.PropagandaSection)
            {
                ActionPrefabs.Add(PoliticalTraining);
                if (Activeunit.moral >= 6 && !Activeunit.DareToDie)
                {
                    ActionPrefabs.Add(DareToDie);

                }
            }
        }
        if (!justcompte)
        {
            InstantiateArmiesAction(ActionPrefabs);
            RefreshQuickActions();
        }
        else
        {
            foreach (GameObject BtnActionSample in ActionPrefabs)
            {

                if (BtnActionSample.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    nbreActionsDispo++;
                }
            }
        }
        return nbreActionsDispo;
    }

    /// <summary>
    /// Order category: district reclaiming, plunder, raids, caravans, roads, anti-bandit campaigns
    /// and domains, with the same draw-or-count contract. Unlike the other two builders, several
    /// quick buttons are explicitly switched off when their action is absent.
    /// </summary>
    public int InstantiatePeaceKeepingActions(bool justcompte = false)
    {
        int nbreActionsDispo = 0;

        if (!justcompte)
        {
            ShowActionIndex = 0;
            PanelMenuActions.SetActive(false);
            CleanActionBtns();
        }

        ActionPrefabs = new List<GameObject>();
        DefineUnitCases(Activeunit);


        // A province counts as playable unless the spot names a province flagged not playable; a
        // unit with no spot counts as playable.
        bool ProvinceEstPlayable = true;
        if (Activeunit.provinceSpots != null && Activeunit.provinceSpots.province != null && !Activeunit.provinceSpots.province.playable)
        {
            ProvinceEstPlayable = false;
        }


        // Reclaiming needs an own-camp unit on a spot owned by a faction not allied with the unit,
        // no enemy unit there, and a playable province.
        if (unitmemecamp && Activeunit.provinceSpots != null && !Activeunit.provinceSpots.owner.CheckAlliance(Activeunit.faction)
         && !Activeunit.provinceSpots.TestIfEnemyUnit(Activeunit) && ProvinceEstPlayable != false)

        {
            ActionPrefabs.Add(ReclaimDistrict);
            armydetail.QuickReclaimBtn.gameObject.SetActive(true);
        }
        else
        {
            armydetail.QuickReclaimBtn.gameObject.SetActive(false);
        }
        if (unitcontrollee && Activeunit.provinceSpots != null)
        {
            ActionPrefabs.Add(Plunder);
            armydetail.QuickPlunderBtn.gameObject.SetActive(true);
        }
        else
        {
            armydetail.QuickPlunderBtn.gameObject.SetActive(false);
        }

        // Disarming White Russians is the alternative offered to factions that cannot recruit
        // them.
        if (unitcontrollee && Activeunit.provinceSpots != null && Activeunit.provinceSpots.WhiteRussians && Activeunit.provinceSpots.BanditGuns > 0 && !GameSetUp.setup.PJ.faction.recruitWhiteRussians)
        { ActionPrefabs.Add(DisarmWhiteRussians); }

        // Raids need a White raid base and a recruiting faction, whatever the unit's relationship;
        // the quick button appears only on spots the player's faction owns.
        if (GameSetUp.setup.PJ.faction.recruitWhiteRussians && Activeunit.provinceSpots != null && Activeunit.provinceSpots.WhiteRaidBase)
        {
            ActionPrefabs.Add(RaidRedTerritory);
            if (Activeunit.provinceSpots.owner == GameSetUp.setup.PJ.faction)
            {
                armydetail.QuickRaidRedTerritoryBtn.gameObject.SetActive(true);
            }

        }
        // Gologs factions and the JaLama faction pillage caravans on steppe, desert, highland or
        // oasis spots, and the caravan quick button replaces the plunder one.
        if (Activeunit.faction != null)
        {
            if (Activeunit.faction.Gologs || Activeunit.faction == SetUpAssociations.setup.FactionJaLama)
            {
                if (Activeunit.provinceSpots != null && (Activeunit.provinceSpots.Steppe || Activeunit.provinceSpots.Desert || Activeunit.provinceSpots.TibetanHighlands || Activeunit.provinceSpots.OasisTown))
                {

                    ActionPrefabs.Add(GolokPillageCaravans);
                    armydetail.QuickPlunderBtn.gameObject.SetActive(false);
                    armydetail.QuickPlunderCaravanBtn.gameObject.SetActive(true);
                }
            }
        }
        // Helping with roads needs construction under way, meaning progression from 1 to 99 (for
        // example 40), and a unit that is not pinned.
        if (unitcontrollee && Activeunit.provinceSpots != null && Activeunit.provinceSpots.progression_Routes > 0 && Activeunit.provinceSpots.progression_Routes < 100 && !Activeunit.Pinned)
        {
            ActionPrefabs.Add(HelpBuildRoads);
        }

        // Anti-bandit campaigns need the unit's faction to own the spot, bandits above 0, and no
        // enemy of the faction present.
        if (unitcontrollee && Activeunit.provinceSpots != null && Activeunit.provinceSpots.owner == Activeunit.faction && Activeunit.provinceSpots.Bandits > 0 && !Activeunit.provinceSpots.TestIfEnemyUnit(Activeunit.faction))
        {
            ActionPrefabs.Add(AntiBanditCampaign);
        }

        // Carving a domain needs an owned spot whose tax collector is not the player, in a
        // playable province.
        if (unitcontrollee && Activeunit.provinceSpots != null && Activeunit.provinceSpots.owner == Activeunit.faction && Activeunit.provinceSpots.TaxeCollector != GameSetUp.setup.PJ && ProvinceEstPlayable)
        {
            ActionPrefabs.Add(CarveOwnDomain);
            armydetail.QuickCarveOwnDomainBtn.gameObject.SetActive(true);

        }
        else
        {
            armydetail.QuickCarveOwnDomainBtn.gameObject.SetActive(false);
        }

        if (!justcompte)
        {
            InstantiateArmiesAction(ActionPrefabs);
            RefreshQuickActions();
        }
        else
        {
            foreach (GameObject BtnActionSample in ActionPrefabs)
            {

                if (BtnActionSample.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    nbreActionsDispo++;
                }
            }
        }
        return nbreActionsDispo;
    }
    /// <summary>
    /// Resynchronises the quick buttons. It hides all of them, then sets each one's interactable
    /// state from testInteractable on the matching template and copies that template's tooltip.
    /// Builders switch buttons back on after calling this, and the travel button is shown and
    /// priced here from the distance.
    /// </summary>
    public void RefreshQuickActions()
    {

        armydetail.QuickCattleBtn.gameObject.SetActive(false);
        armydetail.QuickPaidCattleBtn.gameObject.SetActive(false);
        armydetail.QuickCooliesBtn.gameObject.SetActive(false);
        armydetail.QuickRecrutBtn.gameObject.SetActive(false);
        armydetail.QuickTrainBtn.gameObject.SetActive(false);
        armydetail.QuickPayBtn.gameObject.SetActive(false);
        armydetail.QuickPayEachTurnBtn.gameObject.SetActive(false);
        armydetail.QuickPromoteBtn.gameObject.SetActive(false);
        armydetail.QuickTakeSaluteBtn.gameObject.SetActive(false);
        armydetail.QuickReclaimBtn.gameObject.SetActive(false);
        armydetail.QuickPlunderBtn.gameObject.SetActive(false);
        armydetail.QuickWipBtn.gameObject.SetActive(false);
        armydetail.QuickTerrorGodsBtn.gameObject.SetActive(false);
        armydetail.QuickRecruitWhiteRussiansBtn.gameObject.SetActive(false);
        armydetail.QuickRaidRedTerritoryBtn.gameObject.SetActive(false);
        armydetail.QuickPlunderCaravanBtn.gameObject.SetActive(false);
        armydetail.QuickSendBackHomeBtn.gameObject.SetActive(false);
        armydetail.QuickMergeUnitsBtn.gameObject.SetActive(false);
        armydetail.QuickRecruitMoreHorsemenBtn.gameObject.SetActive(false);
        armydetail.QuickHandpickTrustedMenBtn.gameObject.SetActive(false);
        armydetail.QuickCarveOwnDomainBtn.gameObject.SetActive(false);


        // Each check tests the prefab template rather than a clone, so it reflects whatever costs
        // a builder last wrote into that template.
        if (!WhipeTheMen.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickWipBtn.interactable = false;
        }
        else
        {
            armydetail.QuickWipBtn.interactable = true;
        }

        if (!WorshipTerrorGods.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickTerrorGodsBtn.interactable = false;
        }
        else
        {
            armydetail.QuickTerrorGodsBtn.interactable = true;
        }


        if (!SeizeLivestock.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickCattleBtn.interactable = false;
            armydetail.QuickPaidCattleBtn.interactable = false;
        }
        else
        {
            // The paid-cattle button also needs 15 money, the same threshold used to show it.
            armydetail.QuickCattleBtn.interactable = true;
            if (GameSetUp.setup.PJ.Argent >= 15)
            {
                armydetail.QuickPaidCattleBtn.interactable = true;
            }
            else
            {
                armydetail.QuickPaidCattleBtn.interactable = false;
            }
        }

        if (!Training.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickTrainBtn.interactable = false;
        }
        else
        {
            armydetail.QuickTrainBtn.interactable = true;
        }
        if (!RecruterSoldats.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickRecrutBtn.interactable = false;
        }
        else
        {
            armydetail.QuickRecrutBtn.interactable = true;
        }
        if (!RecruitMoreHorsemen.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickRecruitMoreHorsemenBtn.interactable = false;
        }
        else
        {
            armydetail.QuickRecruitMoreHorsemenBtn.interactable = true;
        }
        if (!RecruterCoolies.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickCooliesBtn.interactable = false;
        }
        else
        {
            armydetail.QuickCooliesBtn.interactable = true;
        }
        if (!TaketheSalute.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickTakeSaluteBtn.interactable = false;
        }
        else
        {
            armydetail.QuickTakeSaluteBtn.interactable = true;
        }
        if (!PromoteOfficer.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickPromoteBtn.interactable = false;
        }
        else
        {
            armydetail.QuickPromoteBtn.interactable = true;
        }
        if (!HandpickTrustedMen.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickHandpickTrustedMenBtn.interactable = false;
        }
        else
        {
            armydetail.QuickHandpickTrustedMenBtn.interactable = true;
        }
        if (!ReclaimDistrict.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickReclaimBtn.interactable = false;
        }
        else
        {
            armydetail.QuickReclaimBtn.interactable = true;
        }
        if (!CarveOwnDomain.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickCarveOwnDomainBtn.interactable = false;
        }
        else
        {
            armydetail.QuickCarveOwnDomainBtn.interactable = true;
        }
        if (!Plunder.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickPlunderBtn.interactable = false;
        }
        else
        {
            armydetail.QuickPlunderBtn.interactable = true;
        }
        if (!GolokPillageCaravans.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickPlunderCaravanBtn.interactable = false;
        }
        else
        {
            armydetail.QuickPlunderCaravanBtn.interactable = true;
        }

        // The pay cost is refreshed before the test because the template may still hold another
        // unit's pay.
        PayTroops.GetComponent<ActionBtn>().coutArgent = Activeunit.calculatePay();
        if (!PayTroops.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickPayBtn.interactable = false;
            armydetail.QuickPayEachTurnBtn.interactable = false;
        }
        else
        {
            armydetail.QuickPayBtn.interactable = true;
            armydetail.QuickPayEachTurnBtn.interactable = true;
        }
        if (!RecruitWhiteRussians.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickRecruitWhiteRussiansBtn.interactable = false;
        }
        else
        {
            armydetail.QuickRecruitWhiteRussiansBtn.interactable = true;
        }
        if (!RaidRedTerritory.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickRaidRedTerritoryBtn.interactable = false;
        }
        else
        {
            armydetail.QuickRaidRedTerritoryBtn.interactable = true;
        }
        if (!SendBackHome.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickSendBackHomeBtn.interactable = false;
        }
        else
        {
            armydetail.QuickSendBackHomeBtn.interactable = true;
        }
        if (!MergeUnits.GetComponent<ActionBtn>().testInteractable(null, true))
        {
            armydetail.QuickMergeUnitsBtn.interactable = false;
        }
        else
        {
            armydetail.QuickMergeUnitsBtn.interactable = true;
        }

        // Tooltips are copied so each quick button explains the same action as its full button.
        armydetail.QuickCooliesBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RecruterCoolies.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickCattleBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = SeizeLivestock.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickRecrutBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RecruterSoldats.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickTrainBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = Training.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickPayBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PayTroops.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickPromoteBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PromoteOfficer.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickHandpickTrustedMenBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = HandpickTrustedMen.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickTakeSaluteBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = TaketheSalute.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickReclaimBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ReclaimDistrict.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickPlunderBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = Plunder.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickWipBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WhipeTheMen.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickTerrorGodsBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WorshipTerrorGods.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickRecruitWhiteRussiansBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RecruitWhiteRussians.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickRaidRedTerritoryBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RaidRedTerritory.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickPlunderCaravanBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = GolokPillageCaravans.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickSendBackHomeBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = SendBackHome.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickMergeUnitsBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = MergeUnits.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickRecruitMoreHorsemenBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RecruitMoreHorsemen.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        armydetail.QuickCarveOwnDomainBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = CarveOwnDomain.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;

        // Quick travel shows only when the unit's spot is in another province. With distance q,
        // the money cost c is q once q exceeds 2 and 0 otherwise; for example, q 3 gives c 3. The
        // button is disabled when either cost exceeds the player's money or energy.
        armydetail.BtnQuickVoyage.gameObject.SetActive(false);
        if (Activeunit.provinceSpots != null && GameSetUp.setup.PJ.Localisation != Activeunit.provinceSpots.province)
        {
            armydetail.BtnQuickVoyage.gameObject.SetActive(true);
            int q = ActionsManager.manager.SetTravelDistance(Activeunit.provinceSpots.province);
            int c = 0;
            if (q > 2)
            {
                c = q;
            }
            armydetail.txtCoutQiVoyage.text = q.ToString();

            armydetail.txtCoutArgentVoyage.text = c.ToString();

            if (c > GameSetUp.setup.PJ.Argent || q > GameSetUp.setup.PJ.Energie)
            {
                armydetail.BtnQuickVoyage.interactable = false;
            }
            else
            {
                armydetail.BtnQuickVoyage.interactable = true;
            }
        }
    }

    /// <summary>
    /// Actions for units shown in the uprising panel: own-camp uprising actions, travel, and for
    /// enemies spying, bribery, side-switching, bandit hiring and takeovers. It always clears the
    /// current buttons and hides the menu, even with justcompte true, and draws through the
    /// uprising layout.
    /// </summary>
    public int InstantiateGarrisonActions(bool justcompte = false)
    {
        int nbreActionsDispo = 0;

        PanelMenuActions.SetActive(false);
        CleanActionBtns();


        ActionPrefabs = new List<GameObject>();
        DefineUnitCases(Activeunit);
        // Own-camp units may recruit militia when standing in their parent association's province,
        // and always get training and political training.
        if (unitmemecamp)
        {
            if (Activeunit.ParentAssociation != null)
            {
                if (Activeunit.province == Activeunit.ParentAssociation.localization)
                {
                    ActionPrefabs.Add(RecruitUprisingMilitia);
                }
            }
            ActionPrefabs.Add(Training);
            ActionPrefabs.Add(PoliticalTraining);
            if (Activeunit.Soldats) { ActionPrefabs.Add(TaketheSalute); }

            if (Activeunit.Picket && !Activeunit.RedTerrorSquads)
            { ActionPrefabs.Add(RedTerrorSquads); }
        }

        // Same travel pricing as in InstantiateOrganizationActions: energy equals the distance,
        // and money equals it only above 2.
        if (Activeunit.province != GameSetUp.setup.PJ.Localisation)
        {
            Voyager.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(Activeunit.province);
            Voyager.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(Activeunit.province).ToString();

                if (ActionsManager.manager.SetTravelDistance(Activeunit.province) > 2)
                {
                    Voyager.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(Activeunit.province);
                    Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = ActionsManager.manager.SetTravelDistance(Activeunit.province).ToString();
                }
                else
                {
                    Voyager.GetComponent<ActionBtn>().coutArgent = 0;
                    Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = "0";
                }
                Voyager.GetComponent<ActionBtn>().nomaction = I18n.DisplayText("Voyager", true) + " " + I18n.DisplayText(Activeunit.province.nom, true);
                ActionPrefabs.Add(Voyager); 
            }

        // Enemy pickets are checked before enemy soldiers, so a unit that is both gets only the
        // picket set, which has no bribery.
        if (unitennemie && Activeunit.Picket)
        {
            if (!Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !Activeunit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(SpyArmy); }
            if (Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !Activeunit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(ArmyInformant); }
            if (Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(SpreadRumors); }
            // Switching sides needs loyalty of at most 20 and the unit rating the player's faction
            // at 70 or more, for example 15 and 80; it costs one round of the unit's pay.
            if (Activeunit.loyaute <= 20 && Activeunit.RelationsFactions[GameSetUp.setup.PJ.faction] >= 70)
            {
                ActionPrefabs.Add(SwitchArmySide);
                SwitchArmySide.GetComponent<ActionBtn>().coutArgent = Activeunit.calculatePay();
                SwitchArmySide.GetComponent<ActionBtn>().txtscoreArgent.text = Activeunit.calculatePay().ToString();
            }
        }
        else if (unitennemie && Activeunit.Soldats)
        {
            // Expeditionary corps cannot be bribed, and the check below keeps them from switching
            // sides.
            if (!Activeunit.ExpeditionaryCorps)
            {
                ActionPrefabs.Add(BribeWithHonor);
                ActionPrefabs.Add(BribeWithMoney);

            }
            if (!Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !Activeunit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(SpyArmy); }
            if (Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !Activeunit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(ArmyInformant); }
            if (Activeunit.SpiedBy.Contains(GameSetUp.setup.PJ.faction)) { ActionPrefabs.Add(SpreadRumors); }
            if (Activeunit.loyaute <= 20 && Activeunit.RelationsFactions[GameSetUp.setup.PJ.faction] >= 70 && !Activeunit.ExpeditionaryCorps)
            {
                ActionPrefabs.Add(SwitchArmySide);
                SwitchArmySide.GetComponent<ActionBtn>().coutArgent = Activeunit.calculatePay();
                SwitchArmySide.GetComponent<ActionBtn>().txtscoreArgent.text = Activeunit.calculatePay().ToString();
            }
        }

        // Enemy bandits can be recruited for half their pay, truncated to an int: pay 75 gives 37.
        if (unitennemie && Activeunit.Bandits)
        {
            ActionPrefabs.Add(RecruitBandits);
            RecruitBandits.GetComponent<ActionBtn>().coutArgent = (int)(Activeunit.calculatePay() * 0.5f);
            RecruitBandits.GetComponent<ActionBtn>().txtscoreArgent.text = ((int)(Activeunit.calculatePay() * 0.5f)).ToString();
            ActionPrefabs.Add(HireBanditsHenchmen);
        }
        // The Golok takeover targets only the peasant-rebel cavalry unit whose usage name is
        // "GolokRebels", and only for a Gologs player faction.
        if (unitennemie && Activeunit.Cavalry && Activeunit.Rebels && Activeunit.faction.nom == "factionPeasantRebels" && GameSetUp.setup.PJ.faction.Gologs && Activeunit.nomUsage == "GolokRebels")
        {
            ActionPrefabs.Add(GolokTakeOverRevolt);
        }
        // Peasant rebels get either the normal or the spirit takeover, depending on whether the
        // player's faction is a mystical-rebels faction.
        if (unitennemie && Activeunit.Peasants && Activeunit.Rebels && Activeunit.faction.nom == "factionPeasantRebels" && !GameSetUp.setup.PJ.faction.mysticalRebelsFaction)
        {
            ActionPrefabs.Add(TakeOverRevolt);
        }
        else if (unitennemie && Activeunit.Peasants && Activeunit.Rebels && Activeunit.faction.nom == "factionPeasantRebels" && GameSetUp.setup.PJ.faction.mysticalRebelsFaction)
        {
            ActionPrefabs.Add(SpiritRebelsTakeOverRevolt);
        }
        if (GameSetUp.setup.PJ.ethnie == "mongol" && unitennemie && Activeunit.MongolRiders && Activeunit.faction.nom == "factionPeasantRebels")
        {
            ActionPrefabs.Add(RallyMongolRebels);
        }

        // Random brigands can be paid to move toward any neighbouring spot that exists, has both
        // army tokens free and accepts the unit.
        if (unitennemie && Activeunit.Bandits && Activeunit.faction.nom == "factionRandomBrigands")
        {
            if (Activeunit.provinceSpots.Est != null && Activeunit.provinceSpots.Est.Armee1Token.unit == null
             && Activeunit.provinceSpots.Est.Armee2Token.unit == null && Activeunit.provinceSpots.Est.testIfUnitCanGoToSpot(Activeunit))
            {
                ActionPrefabs.Add(PayBanditsToMoveEst);
            }
            if (Activeunit.provinceSpots.Ouest != null && Activeunit.provinceSpots.Ouest.Armee1Token.unit == null
            && Activeunit.provinceSpots.Ouest.Armee2Token.unit == null && Activeunit.provinceSpots.Ouest.testIfUnitCanGoToSpot(Activeunit))
            {
                ActionPrefabs.Add(PayBanditsToMoveWest);
            }
            if (Activeunit.provinceSpots.Nord != null && Activeunit.provinceSpots.Nord.Armee1Token.unit == null
             && Activeunit.provinceSpots.Nord.Armee2Token.unit == null && Activeunit.provinceSpots.Nord.testIfUnitCanGoToSpot(Activeunit))
            {
                ActionPrefabs.Add(PayBanditsToMoveNorth);
            }
            if (Activeunit.provinceSpots.Sud != null && Activeunit.provinceSpots.Sud.Armee1Token.unit == null
             && Activeunit.provinceSpots.Sud.Armee2Token.unit == null && Activeunit.provinceSpots.Sud.testIfUnitCanGoToSpot(Activeunit))
            {
                ActionPrefabs.Add(PayBanditsToMoveSouth);
            }
        }

        if (!justcompte)
        { InstantiateArmiesActionUprising(ActionPrefabs); }
        else
        {
            foreach (GameObject BtnActionSample in ActionPrefabs)
            {
                if (BtnActionSample.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    nbreActionsDispo++;
                }
            }
        }

        return nbreActionsDispo;
    }
    /// <summary>
    /// Mystical-rebels actions: travel, boxing-master training and rituals, magistrate replacement,
    /// Heavenly Kingdom, followers and spirit warriors, with plunder and recruitment for Heavenly
    /// Kingdom units. It always clears buttons and draws through the uprising layout.
    /// </summary>
    public int InstantiateMysticalRebelsActions(bool justcompte = false)
    {
        int nbreActionsDispo = 0;

        PanelMenuActions.SetActive(false);
        CleanActionBtns();
        ActionPrefabs = new List<GameObject>();
        DefineUnitCases(Activeunit);


        // Travel is priced exactly as in the other builders.
        if (Activeunit.province != GameSetUp.setup.PJ.Localisation)
        {
            Voyager.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(Activeunit.province);
            Voyager.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(Activeunit.province).ToString();

                if (ActionsManager.manager.SetTravelDistance(Activeunit.province) > 2)
                {
                    Voyager.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(Activeunit.province);
                    Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = ActionsManager.manager.SetTravelDistance(Activeunit.province).ToString();
                }
                else
                {
                    Voyager.GetComponent<ActionBtn>().coutArgent = 0;
                    Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = "0";
                }
                Voyager.GetComponent<ActionBtn>().nomaction = I18n.DisplayText("Voyager", true) + " " + I18n.DisplayText(Activeunit.province.nom, true);
                ActionPrefabs.Add(Voyager); 
            }

        // Units with a boxing master train while quality is under 2 and perform rituals while
        // morale is under 6; peasant units without one can hire one.
        if (!unitennemie)
        {
            if (Activeunit.BoxingMaster)
            {
                if (Activeunit.qualite < 2) { ActionPrefabs.Add(TrainSpiritAndBody); }
                if (Activeunit.moral < 6) { ActionPrefabs.Add(MagicalBattleRituals); }
            }
            else
            {
                if (Activeunit.Peasants)
                { ActionPrefabs.Add(HiringBoxingMaster); }
            }
        }
        // Replacing magistrates uses ReclaimDistrict's spot conditions, minus the playable check.
        if (unitmemecamp && Activeunit.provinceSpots != null && !Activeunit.provinceSpots.owner.CheckAlliance(Activeunit.faction) && !Activeunit.provinceSpots.TestIfEnemyUnit(Activeunit))
        { ActionPrefabs.Add(ReplaceEvilMagistrates); }

        if (unitmemecamp)
        {
            if (!Activeunit.HeavenlyKingdom && Activeunit.Peasants)
            {
                ActionPrefabs.Add(HeavenlyKingdom);
            }
        }
        if (unitmemecamp && Activeunit.Peasants)
        {
            ActionPrefabs.Add(HandpickPeasantFollowers);
        }

        if (unitmemecamp)
        {
            if (Activeunit.BoxingMaster && Activeunit.provinceSpots != null)
            {
                ActionPrefabs.Add(RecruitNewSpiritWarriors);
            }
        }

        // Plunder additionally requires the player to control the unit; recruitment needs only the
        // Heavenly Kingdom trait.
        if (unitmemecamp && Activeunit.HeavenlyKingdom)
        {
            if (unitcontrollee && Activeunit.provinceSpots != null)
            {
                ActionPrefabs.Add(Plunder);
            }
            ActionPrefabs.Add(RecruterSoldats);
        }

        if (!justcompte)
        { InstantiateArmiesActionUprising(ActionPrefabs); }
        else
        {
            foreach (GameObject BtnActionSample in ActionPrefabs)
            {
                if (BtnActionSample.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    nbreActionsDispo++;
                }
            }
        }
        return nbreActionsDispo;
    }

    /// <summary>
    /// Clears the action buttons, refreshes the flags and resets the layout start, without adding
    /// any buttons.
    /// </summary>
    public void InstantiateRiotActions()
    {
        CleanActionBtns();


        DefineUnitCases(Activeunit);
        posX = -13.5f;
        posY = 320;
    }
    /// <summary>
    /// Removes every active object tagged ActionArmeeBtn or ActionBtn anywhere in the scene, not
    /// just under this panel; Destroy takes effect at the end of the frame.
    /// </summary>
    public void CleanActionBtns()
    {
        foreach (GameObject BtnActionSample in GameObject.FindGameObjectsWithTag("ActionArmeeBtn")) { Destroy(BtnActionSample); }
        foreach (GameObject BtnActionSample in GameObject.FindGameObjectsWithTag("ActionBtn")) { Destroy(BtnActionSample); }
    }

    /// <summary>
    /// Returns true unconditionally, so expedition offers depend only on the caller's own checks.
    /// </summary>
    public bool checkIfConflict()
    {
        return true;
    }
    /// <summary>
    /// Compares the button's six costs with the player's energy, money, influence and partisans and
    /// with the faction's money and arms. Any shortfall disables the button and returns false; for
    /// example, a cost of 3 energy with 2 available gives false. It never re-enables a button.
    /// </summary>
    bool testInteractable(GameObject btn)
    {
        PnjManager joueur = GameSetUp.setup.PJ;
        bool categoryok = true;
        if (btn.GetComponent<ActionBtn>().coutEnergie > joueur.Energie)
        {
            categoryok = false;
        }
        if (btn.GetComponent<ActionBtn>().coutArgent > joueur.Argent)
        {
            categoryok = false;
        }
        if (btn.GetComponent<ActionBtn>().coutInfluence > joueur.Influence)
        {
            categoryok = false;
        }
        if (btn.GetComponent<ActionBtn>().coutPartisans > joueur.Partisans)
        {
            categoryok = false;
        }
        if (btn.GetComponent<ActionBtn>().coutArgentFaction > joueur.faction.Argent)
        {
            categoryok = false;
        }
        if (btn.GetComponent<ActionBtn>().coutArmesFaction > joueur.faction.Armes)
        {
            categoryok = false;
        }
        if (categoryok == false)
        {
            btn.GetComponent<Button>().interactable = false;
        }
        Debug.Log("<color=blue><b>DESACTIVE CE TRUC BORDEL!!!!!</b></color>");
        return categoryok;

    }
    /// <summary>
    /// Parents a clone to PanelAction at the current slot, moves posY down by 112 and runs the
    /// clone's own interactable test, so the clone must carry an ActionBtn.
    /// </summary>
    void AjustActionBtnsPos(GameObject btn)
    {
        btn.transform.SetParent(PanelAction.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        posY = posY - 112f;
        btn.GetComponent<ActionBtn>().testInteractable(null, true);
    }
    /// <summary>
    /// Same layout under PanelActionUprising, but it tolerates clones without an ActionBtn by
    /// skipping the test.
    /// </summary>
    void AjustActionBtnsPosUprising(GameObject btn)
    {
        btn.transform.SetParent(PanelActionUprising.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        posY = posY - 112f;
        if (btn.GetComponent<ActionBtn>())
        {
            btn.GetComponent<ActionBtn>().testInteractable(null, true);
        }

    }

    /// <summary>
    /// Destroys every PrefabsToClean object in the scene, including the unit-list buttons, and
    /// returns to the list view; the list is not redrawn here.
    /// </summary>
    public void CloseAmyDetails()
    {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("PrefabsToClean"))
        {
            Destroy(go);
        }
        VosForcesPanel.SetActive(true);
        ArmyDetailsPanel.SetActive(false);
    }

    /// <summary>
    /// Clears NavigationManager's is_UI_Hover before hiding the panel, so closing always leaves
    /// that flag false.
    /// </summary>
    public void ClosePanel()
    {
        NavigationManager.manager.is_UI_Hover = false;
        CloseAmyDetails();
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Filter handlers: each clears all filter checkmarks, lights its own, stores the type string
    /// InstaniateUnites tests, returns to the first page and redraws.
    /// </summary>
    public void SelectYours()
    {
        Debug.Log("select yours clicked");
        foreach (GameObject go in listeTypeChecked) go.SetActive(false);
        YoursChecked.SetActive(true);
        type = "yours";
        ShowIndex = 0;
        InstaniateUnites();
    }
    public void SelectFaction()
    {

        foreach (GameObject go in listeTypeChecked) go.SetActive(false);

        FactionChecked.SetActive(true);
        type = "faction";
        ShowIndex = 0;
        InstaniateUnites();
    }
    public void SelectinProvince()
    {

        foreach (GameObject go in listeTypeChecked) go.SetActive(false);

        inProvinceChecked.SetActive(true);
        type = "province";
        ShowIndex = 0;
        InstaniateUnites();
    }
    public void SelectinChina()
    {

        foreach (GameObject go in listeTypeChecked) go.SetActive(false);

        inChinaChecked.SetActive(true);
        type = "china";
        ShowIndex = 0;
        InstaniateUnites();
    }
    public void SelectProvinceOwner()
    {

        foreach (GameObject go in listeTypeChecked) go.SetActive(false);

        ProvinceOwnerChecked.SetActive(true);
        type = "provinceowner";
        ShowIndex = 0;
        InstaniateUnites();
    }

    /// <summary>
    /// Sort handlers follow the same pattern, using sortby and listeSortByChecked.
    /// </summary>
    void SortbyLoyalty()
    {
        Debug.Log("SORT BY LOYALTY");

        foreach (GameObject go in listeSortByChecked) go.SetActive(false);

        byLoyaltyChecked.SetActive(true);
        sortby = "loyalty";
        ShowIndex = 0;
        InstaniateUnites();
    }
    void SortbyDisloyalty()
    {

        foreach (GameObject go in listeSortByChecked) go.SetActive(false);

        byDisloyaltyChecked.SetActive(true);
        sortby = "disloyalty";
        ShowIndex = 0;
        InstaniateUnites();
    }
    void SortbyMen()
    {
        Debug.Log("SORT BY MEN");

        foreach (GameObject go in listeSortByChecked) go.SetActive(false);

        byMenChecked.SetActive(true);
        sortby = "men";
        ShowIndex = 0;
        InstaniateUnites();
    }
    void SortbyCoolies()
    {

        foreach (GameObject go in listeSortByChecked) go.SetActive(false);

        byCooliesChecked.SetActive(true);
        sortby = "coolies";
        ShowIndex = 0;
        InstaniateUnites();
    }

    /// <summary>
    /// Pages the unit list by 4 while five buttons are drawn, so one unit overlaps between pages:
    /// from ShowIndex 0 the next page starts at 4 and shows 4 to 8.
    /// </summary>
    void DefileDown()
    {
        ShowIndex = ShowIndex + 4;
        if (ShowIndex > listeArmees.Count) { ShowIndex = listeArmees.Count - 1; }
        if (ShowIndex < 0) { ShowIndex = 0; }
        InstaniateUnites();
    }
    /// <summary>
    /// Pages back by 4; the lower clamp keeps ShowIndex at 0 or above.
    /// </summary>
    void DefileUp()
    {
        ShowIndex = ShowIndex - 4;
        if (ShowIndex > listeArmees.Count) { ShowIndex = listeArmees.Count - 1; }
        if (ShowIndex < 0) { ShowIndex = 0; }
        InstaniateUnites();
    }


    /// <summary>
    /// Advances action paging by 5 while six are drawn, so one action overlaps. The index is
    /// clamped to the last action, so 14 actions move 0, 5, 10, then 13. Old buttons are cleared
    /// before the redraw.
    /// </summary>
    public void DefileActionsDown()
    {
        CleanActionBtns();
        ShowActionIndex = ShowActionIndex + 5;

        // With an empty list this is -1, and the check below lifts the index back to 0.
        int nbrofactions = ActionPrefabs.Count - 1;

        if (ShowActionIndex > nbrofactions)
        {
            ShowActionIndex = nbrofactions;
        }
        if (ShowActionIndex < 0)
        {
            ShowActionIndex = 0;
        }
        InstantiateArmiesAction(ActionPrefabs);

    }
    /// <summary>
    /// Pages actions back by 5, clamped at 0, clearing the old buttons before redrawing.
    /// </summary>
    public void DefileActionsUp()
    {
        CleanActionBtns();
        ShowActionIndex = ShowActionIndex - 5;


        if (ShowActionIndex < 0)
        {
            ShowActionIndex = 0;
        }
        InstantiateArmiesAction(ActionPrefabs);
    }


    /// <summary>
    /// Returns from an action list to the unit's menu. It removes the ActionBtn-tagged clones,
    /// re-runs RefreshDetails for the active unit, then forces the category menu visible.
    /// </summary>
    public void NavigateBack()
    {
        foreach (GameObject BtnActionSample in GameObject.FindGameObjectsWithTag("ActionBtn")) { Destroy(BtnActionSample); }

        RefreshDetails(Activeunit);
        PanelMenuActions.SetActive(true);

    }

    /// <summary>
    /// Empty; the panel changes only in response to clicks and calls from other scripts.
    /// </summary>
    void Update()
    {

    }
}
