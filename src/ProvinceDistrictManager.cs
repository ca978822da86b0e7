/*
 * Gathers, as public fields of a MonoBehaviour, the references its screen needs: text components,
 * images, buttons, panel and entry GameObjects, manager components, one sprite, a few plain values
 * and six object lists. No member has logic. Unity serializes every public field, so each value
 * comes from the scene or prefab holding the component, and a reference left empty stays null and
 * throws when read. Header and Space only label and separate fields in the Inspector. Renaming a
 * field without FormerlySerializedAs drops the value already assigned there.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public partial class ProvinceDistrictManager : MonoBehaviour
{
    /// <summary>
    /// The only ProvinceSpots reference here; being public, it can be preset in the Inspector or
    /// replaced at run time like any other field.
    /// </summary>
    public ProvinceSpots  activeDistrict;	

   /// <summary>
   /// Manager components are wired directly rather than looked up, so the scene must assign them;
   /// one left empty stays null.
   /// </summary>
   public DiplomacyManager diplomacy;
    public PolicyWiki policiWiki;

    /// <summary>
    /// TextMeshPro components: their text property is what the player sees, so these fields are
    /// targets to write into, not the values themselves.
    /// </summary>
    public TextMeshProUGUI zoneTitre;
    public TextMeshProUGUI zoneEthnie;
    public TextMeshProUGUI txtRelationsWorkers;
    public TextMeshProUGUI txtRelationsPeasants;
    public TextMeshProUGUI txtRelationsGentry;
    public TextMeshProUGUI txtRelationsMerchants;
    public TextMeshProUGUI txtRelationsStudents;
    public TextMeshProUGUI txtVitalite;
    public TextMeshProUGUI txtTradition;
    public TextMeshProUGUI txtNbreSupportedTroops;
    public TextMeshProUGUI txtNbreBandits;

    public TextMeshProUGUI txtPolicies;
    public TextMeshProUGUI txtRevenues;
    public TextMeshProUGUI txtTaxCollector;
    /// <summary>
    /// ImgTaxCollector is the Image and TaxCollector a GameObject, so one can swap the sprite while
    /// the other shows or hides the whole entry with SetActive.
    /// </summary>
    public Image ImgTaxCollector;
    public GameObject TaxCollector;

    /// <summary>
    /// Header and Space affect only Inspector layout; field order is what sets the order shown
    /// there.
    /// </summary>
    [Header("Boutons")]
    [Space(10)]
    public Button BtnClose;
    public Button BtnCloseToActionMenu;
    /// <summary>
    /// Button components whose onClick events carry any click handling; assigning another Button in
    /// the Inspector changes which control raises those events.
    /// </summary>
    public Button DefenceBtn;
    public Button SocietyBtn;
    public Button EconomyBtn;
    public Button ForeignBtn;
    public Button MassesBtn;
    [Space(5)]
    public GameObject EnterCity;
    /// <summary>
    /// EnterCity is kept as a GameObject beside this Button, so the button and whatever surrounds
    /// it can be hidden together while EnterCityBtn still carries the click.
    /// </summary>
    public Button EnterCityBtn;
    [Space(10)]
    public Button RessourceDetailsBtn;
    public Button PolicyDetailsBtn;
    [Space(10)]
    public Button FlagBtn;
    public Button Ricebowl;
    public Button BanditryBtn;
    [Space(10)]
    public Button MonksBtn;
    [Header("Images")]
    [Space(10)]
    public Image ImageLogoFaction;
    /// <summary>
    /// Separate Image components, so each sprite or colour can be changed without touching the
    /// others.
    /// </summary>
    public Image ImageDistrict;
    public Image ImageCarte;
    public Image ImageCarteContour;

    public TextMeshProUGUI textProvinceBtn;

    /// <summary>
    /// A Sprite asset rather than a scene component, ready to be assigned to an Image's sprite
    /// property; it holds no state of its own.
    /// </summary>
    public Sprite BanditLogo;

    [Header("Gestion des panels")]
    public ArmyPanel armypanel;
    /// <summary>
    /// Panels held as GameObjects; such a field can switch a panel's active state, while its
    /// contents are reached through the text fields paired with it.
    /// </summary>
    [Space(10)]
    public GameObject PanelAction;
    public GameObject BordureAction;
    public GameObject HeadOnTipPanel; 

    [Space(5)]
    public GameObject PanelRessources;
    /// <summary>
    /// Each detail panel has its own title and content text, so filling one means writing both
    /// texts and activating the matching panel object.
    /// </summary>
    public TextMeshProUGUI txtDetailedRessourcestitle;
    public TextMeshProUGUI txtDetailedRessourcescontent;   
    [Space(5)]
    public GameObject PanelPolicies;
    public TextMeshProUGUI txtDetailedPoliciestitle;
    public TextMeshProUGUI txtDetailedPoliciescontent;

    /// <summary>
    /// A GameObject template; if it's a prefab asset it belongs to no scene and appears only
    /// through instances made from it.
    /// </summary>
    public GameObject prefabPolicy;

    /// <summary>
    /// Private and without SerializeField, so Unity neither shows nor saves it; it starts at zero
    /// whenever the component is created.
    /// </summary>
    [HideInInspector] private int nbreBtns;

    public GameObject infobulle;
    public TextMeshProUGUI infobulleDescription;


    /// <summary>
    /// posX, posY and ShowIndex are plain serialized numbers, so their starting values are whatever
    /// the scene stores for them.
    /// </summary>
    [Header("Actions & Prefabs")]
    [Space(10)]
    public float posX;
    public float posY;
    [Space(5)]
    public GameObject ArrowHolder;
    /// <summary>
    /// ArrowHolder is one GameObject for both arrow Buttons, so the pair can be shown or hidden in
    /// one step.
    /// </summary>
    public Button ArrowUp;
    public Button ArrowDown;
    public int ShowIndex;
    /// <summary>
    /// Action entries are GameObjects, each switched on or off on its own; the Space attributes
    /// group them only in the Inspector.
    /// </summary>
    [Space(5)]
    public GameObject ReviveConfucianLegacy;
    public GameObject CampagneAnciennesCoutumes;
    public GameObject PrimarySchooling;
    public GameObject SecundarySchooling;
    public GameObject TornDownBuddistTemple;
    public GameObject GirlsVocationalSchools;
    public GameObject CampaignVirtueHarmony;
    public GameObject LutteconsommationOpium;
    [Space(2)]
    public GameObject RoadBuilding;

    public GameObject PressGangRoadMenders;
    [Space(2)]
    public GameObject CollectNextyearsTaxes;
    public GameObject DistrictChamberCommerce;
    public GameObject DistrictBankSystem;
    public GameObject UniformisationMesures;
    public GameObject VillageAssembly;
    public GameObject FormationPaysans;
    public GameObject AgriculturalExperimentation;
    public GameObject WaterBureau;
    public GameObject PlanterArbres;
    [Space(2)]
    public GameObject FormerMintuan;
    public GameObject MobilizeMinutan;
    public GameObject Smugglingrifles;
    public GameObject CreateArmy;
    public GameObject ZhuangSelfGovernment;

    public GameObject PromoteOpiumCulture;

    public GameObject ReformePolice;
    public GameObject IncreasePoliceForces;
    [Space(2)]
    public GameObject ForcedLoans;
    public GameObject WeaponRepareShop;
    public GameObject DevelopperArsenal;
    public GameObject Arsenal2;
    public GameObject Arsenal3;
    public GameObject ReformeJustice;
    public GameObject FormationMagistrats;
    public GameObject Telegraph;
    public GameObject AntiSmugglingBrigade;
    public GameObject MobilizeProvincialPolice;
    [Space(2)]
    public GameObject AskForeignRelief;

    public GameObject CommodityPricesCap;
    public GameObject SendReliefs;
    public GameObject Voyager;
    public GameObject StrikeCommitteeBranch;
    public GameObject PropagandaToMasses;
    public GameObject PeasantAssociation;
    public GameObject PeasantClinique;
    public GameObject ConciliationBoard;
    public GameObject ruralSchool;
    public GameObject PeasantTrainingInstitute;
    public GameObject PeasantAssociationShowOfForce;
    /// <summary>
    /// Foreign actions are declared per country as separate objects, so each country's version of
    /// the same action can be shown independently.
    /// </summary>
    [Space(2)]
    public GameObject GiveExplotationsRightsToForeignersUSA;
    public GameObject SendCerealsToHongKong;
    public GameObject BorrowMoneyToUSACapitalists;
    public GameObject BuyLightWeaponsUSA;
    public GameObject BuyHeavyWeaponsUSA;
    [Space(2)]
    public GameObject GiveExplotationsRightsToForeignersUK;
    public GameObject GiveExplotationsRightsToForeignersJapan;
    public GameObject GiveExplotationsRightsToForeignersFrance;

    public GameObject BorrowMoneyToUKCapitalists;
    public GameObject BorrowMoneyToFranceCapitalists;
    public GameObject BorrowMoneyToJapanCapitalists;

    public GameObject BuyLightWeaponsUK;
    public GameObject BuyLightWeaponsFrance;
    public GameObject BuyLightWeaponsJapan;
    public GameObject BuyHeavyWeaponsUK;
    public GameObject BuyHeavyWeaponsFrance;
    public GameObject BuyHeavyWeaponsJapan;
    /// <summary>
    /// Each of these entries is its own GameObject, so showing one never changes the visibility of
    /// another in this group.
    /// </summary>
    [Space(2)]
    public GameObject CreateDistrictPartyCell;
    public GameObject RecruitCCPActivists;
    public GameObject SentYoungsToRussia;
    public GameObject CreateDistrictWorkersSchool;
    public GameObject CreateDistrictUnions;
    public GameObject SeekSecretSocietyapproval;
    public GameObject DistrictPickets;
    public GameObject MobilizePickets;
    public GameObject DistrictStrike;
    public GameObject ConsumerCooperative;
    public GameObject StudyLocalLabour;
    public GameObject CrackDownRadicalActivists;
    public GameObject CrackDownStrike;
    public GameObject DistrictStrikeMediation;
    public GameObject PromoteNorthernExpedition;
    [Space(2)]
    public GameObject SuperviseDistrict;
    public GameObject SelfGovernment;
    public GameObject RaiseMerchantMilitia;
    public GameObject MobilizeMerchantCorps;
    public GameObject ReclaimGovernorship;
    [Space(2)]
    public GameObject SpiritSoldiersLeafletsAndSlogans;
    public GameObject GatheringLocalCoalition;

    public GameObject FoundingNewChapter;
    [Space(2)]
    public GameObject PeasantSelfDefenceCorps;
    public GameObject MobilizePeasantSelfDefence;
    public GameObject PunishLandlords;
    public GameObject ProclaimSoviet;
    [Space(2)]
    public GameObject BuildArmoredTrain;
    public GameObject ReclaimCERPresidency;
    [Space(2)]
    public GameObject WooPrinces;
    public GameObject HanColonists;
    public GameObject WooLamas;
    public GameObject HireMongolRiders;
    public GameObject CreateCavalryArmy;
    [Space(2)]
    public GameObject BuyTrucks;
    public GameObject RallyMongolPeople;
    public GameObject AbolishingFeudalRights;
    public GameObject AbolishBeg;
    public GameObject RecruitRefugeeHenchmen;
    public GameObject WhiteConsulateAid;
    [Space(2)]
    public GameObject GolokGatherRaidingParty;
    public GameObject GolokPlotRebellion;
    public GameObject PromoteIkhwan;
    public GameObject CallTheMonksToArms;

    public GameObject MonasteryDonation;
    public GameObject RevenueInvestigationOffice;
    public GameObject ArbitrateMonasteryConflicts;
    public GameObject DirectTaxeControl;
    [Space(2)]
    public GameObject SettlingManchuria;
    public GameObject OpiumSuppressionOffice;
    public GameObject SellingOpiumLicenses;
    public GameObject LocalPoliticalTakeOver;
    public GameObject CentralGovernmentControl;

    /// <summary>
    /// Trait entries; ComboPestDrought and the other Combo objects are separate from Pest, Drought
    /// and the rest, so a pair of traits can have its own entry.
    /// </summary>
    [Header("Buttons Traits")]
    [Space(10)]
    public GameObject TroupeA;
    public GameObject TroupeB;

    public GameObject Flood;
    public GameObject Earthquake;
    public GameObject Pest;
    public GameObject Drought;
    public GameObject Refugees;
    public GameObject ComboPestDrought;
    public GameObject ComboPestEarthquake;
    public GameObject ComboPestFlood;
    public GameObject ComboPestRefugees;
    public GameObject ComboEarthquakeRefugees;
    /// <summary>
    /// UI_Infobulle references kept apart from the trait GameObjects, with distinct Combo variants,
    /// so single and combined cases each have their own instance.
    /// </summary>
    public UI_Infobulle DroughInfobulle;
    public UI_Infobulle DroughInfobulleCombo;
    public UI_Infobulle RefugeeInfobulle;
    public UI_Infobulle RefugeeInfobulleComboPlague;
    public UI_Infobulle RefugeeInfobulleComboEathquake;
    public GameObject Rails;
    public GameObject Route;
    public GameObject OpiumFleau;
    public GameObject OpiumCulture;
    public GameObject Industry;
    public GameObject Schooling;
    public GameObject Universite;
    public GameObject Assemblees;

    public GameObject ChambreCommerce;

    public GameObject PortMajeur;
    public GameObject SmugglingHub;
    public GameObject ForeignRelief;
    public GameObject Missions;

    public GameObject MongolBanner;
    public GameObject Steppe;
    public GameObject Desert;
    public GameObject TibetanHighlands;
    public GameObject OasisTown;
    public GameObject Khanate;
    public GameObject HolyMountain;
    public GameObject Hui;
    public GameObject WhiteRussians;

    public GameObject MajorMonastery;
    public UI_Infobulle MajorMonasteryInfobulle;
    /// <summary>
    /// A text component beside MajorMonastery and its UI_Infobulle; any score must be turned into a
    /// string before it is written here.
    /// </summary>
    public TextMeshProUGUI MajorMonasteryMonkScore;
    [Space(10)]

    public GameObject traitReformePolice;
    /// <summary>
    /// Trait objects sharing names with actions listed earlier; they are separate GameObjects, so
    /// an action entry and its trait are independent switches.
    /// </summary>
    public GameObject traitAugmenterPolice;
    public GameObject traitAssembleesVillageoises;
    public GameObject traitSchoolFemmes;
    public GameObject traitSchool1;
    public GameObject traitSchool2;
    public GameObject traitschoolpaysans;
    public GameObject traitUniversity;
    public GameObject traitRoutes;
    public GameObject traitRail;
    public GameObject traitIndustry;
    public GameObject traitMines;
    public GameObject traitAgriculturalExperimentationStation;
    public GameObject traitWaterBureau;
    public GameObject traittree;
    public GameObject traitchambrecommerce;
    public GameObject traitbanque;
    public GameObject traitGunRepairShop;    
    public GameObject traitArsenal;    
    public GameObject traitArsenal2;    
    public GameObject traitArsenal3;    
    public GameObject traitAntismugglingBrigade;    
    public GameObject traitReformeJustice;    
    public GameObject traitpoidsetmesures;    
    public GameObject traitReformeJustice2;    
    public GameObject traitTelegraph;    

    /// <summary>
    /// One GameObject per influence, five in all, each switched on or off independently.
    /// </summary>
    public GameObject InfluenceUK;
    public GameObject InfluenceFrance;
    public GameObject InfluenceJapan;
    public GameObject InfluenceUSA;
    public GameObject InfluenceURSS;

    [Header("Buttons Next District")]
    [Space(10)]
    public Button BtnNextDistrict;
    public Button BtnPreviousDistrict;
    /// <summary>
    /// A serialized string whose starting value comes from the scene; nothing in these declarations
    /// limits which strings it may hold.
    /// </summary>
    public string CurrentActionType;

    [Header("Report")]
    [Space(10)]
    public Button OpenReport;
    public GameObject PanelReports;
    /// <summary>
    /// FullReport is text held beside the txtRapports component; the string shows nothing until
    /// copied into that component's text.
    /// </summary>
    public string FullReport;
    public GameObject DefileTextArrows;
    public Button DefileTextUp;
    public Button DefileTextDown;
    public TextMeshProUGUI txtRapports;

    [Header("Infos Province")] 
    [Space(10)]
    public Button BtnShowProvince;
    /// <summary>
    /// Province info block: panel, image, texts and owner logo, then the governor group, where
    /// gouverneurObj can hide image, name and button together.
    /// </summary>
    public GameObject PanelProvince;
    public Image ImageProvince;
    public TextMeshProUGUI txtNomProvince;
    public TextMeshProUGUI txtDescriptionProvince;
    public Image logoProvinceOwner;

    public GameObject gouverneurObj;
    public Image ImageGouverneur;
    public TextMeshProUGUI txtnomGouverneur;
    public Button GouverneurCharBtn;

    /// <summary>
    /// Icon and count pairs for the same five categories as DefenceBtn, SocietyBtn, EconomyBtn,
    /// ForeignBtn and MassesBtn; each count is a text component, so numbers must be formatted
    /// first.
    /// </summary>
    [Header("Nbre d'Actions par type")]
    [Space(10)]
    public GameObject iconDefence;
    public TextMeshProUGUI nbreActionsDefence;
    public GameObject iconSociete;
    public TextMeshProUGUI nbreActionsSociete;
    public GameObject iconEconomy;
    public TextMeshProUGUI nbreActionsEconomy;
    public GameObject iconForeign;
    public TextMeshProUGUI nbreActionsForeign;
    public GameObject iconMasses;
    public TextMeshProUGUI nbreActionsMasses;

    [Header("Tutoriel")]
    [Space(10)]
    public TutorialManager tutomanager;
    /// <summary>
    /// Serialized, so it starts false unless ticked in the Inspector or stored true in the scene.
    /// </summary>
    public bool tutodone;

    [Header("Communist Activism")]
    [Space(10)]
    public GameObject CommunistPanel;
    public Button BtnDisplayCommunistActivity;
    public Button BtnDisplayRepressionActivity;
    /// <summary>
    /// Two references of the same FactionManager type; which faction each stands for depends only
    /// on what the Inspector assigns.
    /// </summary>
    [Space(5)]
    public FactionManager Communists;
    public FactionManager URSS;
    [Space(5)]
    public TextMeshProUGUI txtTitleCCPActivism;
    public TextMeshProUGUI txtTitleCCPActivismRelations;
    /// <summary>
    /// These texts parallel the five txtRelations fields at the top, one each for workers,
    /// peasants, gentry, merchants and students.
    /// </summary>
    [Space(5)]
    public TextMeshProUGUI txtCCP_RelationsWorkers;
    public TextMeshProUGUI txtCCP_RelationsPeasants;
    public TextMeshProUGUI txtCCP_RelationsGentry;
    public TextMeshProUGUI txtCCP_RelationsMerchants;
    public TextMeshProUGUI txtCCP_RelationsStudents;
    
    [Space(5)]
    public GameObject iconRepression;
    /// <summary>
    /// Icons for single activist structures, each an independent GameObject that can be shown or
    /// hidden.
    /// </summary>
    [Space(5)]
    public GameObject iconStrikeCommitteeBranch;
    public GameObject iconPeasantAssociation;
    public GameObject iconPeasantClinique;
    public GameObject iconConciliatoryboard;
    public GameObject iconRuralSchool;
    public GameObject iconPartyCell;
    public GameObject iconWorkersSchool;
    public GameObject iconUnion;
    public GameObject iconSecretSocietyOath;
    public GameObject iconPickets;
    public GameObject iconStrike;
    public GameObject iconConsumerCooperative;
    public GameObject iconNorthernExpedition;
    public GameObject iconPeasantDefenseCorps;
    public GameObject iconLandlordsPunished;
    public GameObject iconSoviet;

    /// <summary>
    /// A quick-travel Button with two separate cost texts, so each cost can be written on its own.
    /// </summary>
    [Header("Buttons Voyage")]
    [Space(10)]
    public Button BtnQuickVoyage;
    public TextMeshProUGUI txtCoutQiVoyage;
    public TextMeshProUGUI txtCoutArgentVoyage;

    [Space(10)]
    public Button BtnSeeOnMap;

    [Header("Colorer Image Pays")]
    public Image provinceSR;
    [Space(10)]
    public Button BtnLeader;
    [Space(10)]
    public GameObject HqPanel;
    public GameObject RapportPanel;

    [Header("Quick actions")]
    public UnityEngine.UI.Button InfoQUickACtions;
    public GameObject PanelAideTuto;
    public TextMeshProUGUI TutoTitle;
    public TextMeshProUGUI TutoDescription;

    [Space(10)]
    public List<GameObject> QuickActionsSlot1 = new List<GameObject>();
    public List<GameObject> QuickActionsSlot2 = new List<GameObject>();
    public List<GameObject> QuickActionsSlot3 = new List<GameObject>();
    public List<GameObject> QuickActionsSlot4 = new List<GameObject>();
    public List<GameObject> QuickActionsSlot5 = new List<GameObject>();
    public List<GameObject> QuickActionsSlot6 = new List<GameObject>();

    /// <summary>
    /// Each Quick Button below has a GameObject field above with the same name minus the Quick
    /// suffix, e.g. WeaponRepareShop for WeaponRepareShopQuick; the two are distinct objects and
    /// both need wiring.
    /// </summary>
    [Space(5)]
    public Button WeaponRepareShopQuick;
    public Button DevelopperArsenalQuick;
    public Button Arsenal2Quick;
    public Button Arsenal3Quick;
    public Button WooPrincesQuick;
    public Button MonasteryDonationQuick;
    [Space(5)]
    public Button VillageAssemblyQuick;
    public Button FormationPaysansQuick;
    public Button AgriculturalExperimentationQuick;
    public Button WaterBureauQuick;
    public Button FormerMintuanQuick;
    public Button PeasantAssociationQuick;
    public Button ConciliationBoardQuick;
    public Button ruralSchoolQuick;
    public Button PeasantSelfDefenceCorpsQuick;
    public Button PunishLandlordsQuick;
    public Button ProclaimSovietQuick;
    public Button HanColonistsQuick;
    public Button ArbitrateMonasteryConflictsQuick;
    [Space(5)]
    public Button ReformePoliceQuick;
    public Button IncreasePoliceForcesQuick;
    public Button ReformeJusticeQuick;
    public Button FormationMagistratsQuick;
    public Button AntiSmugglingBrigadeQuick;
    public Button WooLamasQuick;
    [Space(5)]
    public Button CampagneAnciennesCoutumesQuick;
    public Button PrimarySchoolingQuick;
    public Button SecundarySchoolingQuick;
    public Button GirlsVocationalSchoolsQuick;
    public Button RevenueInvestigationOfficeQuick;

    [Space(5)]
    public Button RoadBuildingQuick;
    public Button DistrictChamberCommerceQuick;
    public Button RaiseMerchantMilitiaQuick;
    public Button DistrictBankSystemQuick;
    public Button TelegraphQuick;
    public Button CreateDistrictPartyCellQuick;
    public Button CreateDistrictWorkersSchoolQuick;
    public Button CreateDistrictUnionsQuick;
    public Button DistrictPicketsQuick;
    [Space(5)]

    public Button SmugglingriflesQuick;
    public Button AskForeignReliefQuick;
    public Button SendReliefsQuick;
    public Button StrikeCommitteeBranchQuick;
    public Button PropagandaToMassesQuick;
    public Button SuperviseDistrictQuick;
    public Button SpiritSoldiersLeafletsAndSlogansQuick;
    public Button AbolishBegQuick;
    public Button GolokPlotRebellionQuick;
}
