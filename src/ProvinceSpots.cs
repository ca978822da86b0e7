/*
 * Models one district spot on the campaign map. Its inspector fields hold the district's economy,
 * traits, disasters, policy progress and display objects, and the class is a Photon callbacks
 * MonoBehaviour. Start fills in missing references, copies the first army token's move targets,
 * seeds the per-faction relation tables and computes revenue. Mouse callbacks open the district
 * panel through a ProvinceDistrictManager and fill the large tooltip owned by NavigationManager.
 * RefreshMapDisplay redraws the flag, name, revenue, one disaster icon and up to two army tokens.
 * The neighbour and unit queries read the same movesList and global army list that drive the
 * display.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Realtime;
using Photon.Pun;
using Lean.Transition;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LitJson;
using TMPro;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Passed to I18n.DisplayText for both the map label and the tooltip title, so it holds a
    /// translation key rather than the text shown on screen.
    /// </summary>
    public string nom;

    public Province province;
    /// <summary>
    /// Supplies the flag sprite in RefreshMapDisplay and the default TaxeCollector in Start. When
    /// it is null, the flag is hidden and no default collector is chosen.
    /// </summary>
    public FactionManager owner;
    [Space(10)]
    public Province LinkedCity;
    [Space(10)]
    public PnjManager TaxeCollector;
    [Space(10)]
    public GovernmentManager SiegeGouvernement;
    /// <summary>
    /// GenerateDictionaryInfluencers walks its faction list. Start takes ListManager.manager only
    /// when this field was left unassigned.
    /// </summary>
    public ListManager lists;

    [Header("Liste Corresponding mirrorspots")]
    public List<MirrorProvinceSpot> mirrors;

    [Header("Scores")]
    [Space(10)]
    public int tradition = 0;
    public int vitalite = 0;

    [Header("Economie")]
    [Space(10)]
    public int revenusAgriculture = 0;
    public int revenusTaxesCommerce = 0;
    public int revenusOpium = 0;
    public int revenusMines = 0;
    public int revenusIndustrie = 0;
    [Space(10)]
    public int Base_revenusAgriculture = 0;
    public int Base_revenusTaxesCommerce = 0;
    public int Base_revenusOpium = 0;
    public int Base_revenusMines = 0;
    public int Base_revenusIndustrie = 0;
    [Space(10)]
    public int TotalRevenues = 0;
    public int TotalUpkeep = 0;
    [Space(10)]
    public int LostTradeRevenuesDuToVirtuePolicies = 0;
    [Space(10)]
    public int BonusTelegraph = 0;
    public int BonusTradeRoads = 0;
    public int BonusChambreCommerceTrade = 0;
    public int BonusChambreCommerceMines = 0;
    public int BonusChambreCommerceIndustrie = 0;
    public int BonusPoidsEtMesuresTrade = 0;
    public int BonusBankTrade = 0;
    public int BonusBankMines = 0;
    public int BonusBankIndustrie = 0;
    public int BonusBankAgriculture = 0;
    public int BonusExperimentationAgriculture = 0;
    public int BonusAgricultureWaterBureau = 0;
    public int BonusAgricultureArbres = 0;    

    [Header("Traits")]
    [Space(10)]
    //Traits
    public int Bandits = 0;
    public int BanditGuns = 0;
    public int AntiBanditCampaignCountDown = 0;
    public bool Minutan = false;
    public int MinutanGuns = 0;
    public bool missionCatholique = false;
    public bool missionProtestante = false;
    public bool tribal = false;
    public bool university = false;
    public bool tornedDownBuddistTemples = false;
    public bool selfgovernment = false;
    public bool strikeCommitteeBranche = false;
    public bool peasantAssociation = false;
    public bool peasantclinic = false;
    public bool peasantconciliation = false;
    public bool peasantruralschool = false;
    public bool CapitaleProvince = false;
    public bool ModelDistrict = false;
    public bool OpiumPlague = false;
    public bool OpiumCulture = false;
    public bool PavedRoads = false;
    public bool Roads = false;
    public bool Railways = false;
    public bool Jungle = false;
    public bool Montagne = false;
    public bool SmugglingHub = false;
    public bool SmugglingIndochina = false;
    public bool PortMajeur = false;
    public bool ForeignRelief = false;
    public bool CommodityPricesCap = false;
    [Space(10)]
    public bool JumpBoard = false;
    public bool WhiteRussians = false;
    /// <summary>
    /// Picks the low-relation preset in GenerateDictionaryInfluencers, but only for factions whose
    /// HomeProvince is a different province and only when no earlier branch has matched.
    /// </summary>
    public bool MongolBanner = false;
    public bool Khanate = false;
    public bool Hui = false;
    [Space(10)]
    public bool Steppe = false;
    public bool Desert = false;
    public bool OasisTown = false;
    public bool TibetanHighlands = false;
    public int TibetanMonks = 0;
    [Space(10)]
    public bool FrenchConsulat = false;
    public bool UKConsulat = false;
    public bool JapanConsulat = false;
    [Space(10)]
    public bool InterestUK = false;
    public bool InterestFrance = false;
    public bool InterestJapan = false;
    public bool InterestUSA = false;
    public bool InterestURSS = false;
    [Space(10)]
    public bool CCPcell = false;
    public bool CCPoathSecretSociety = false;
    public bool Strike = false;
    public bool CCPunion = false;
    public bool WorkersSchools = false;
    public bool StrikePickets = false;
    public bool ConsumerCooperative = false;
    public bool RadicalSuppression = false;
    public bool NorthernExpeditionPromoted = false;
    public bool PeasantSelfDefence = false;
    public bool PeasantSoviet = false;
    public bool LandlordsPurged = false;
    public bool Soviet = false;

    //Nature's catastrophies
    [Header("Catastrophes Naturelles")]
    [Space(10)]
    public bool checkRevolte = true;   
    /// <summary>
    /// RefreshMapDisplay shows a single disaster icon even when several flags are set. The priority
    /// is flood, then earthquake, then plague, then drought, then refugees.
    /// </summary>
    public bool flood = false;
    public bool drough = false;
    public bool plague = false;
    public bool hearthquake = false;
    [Space(5)]
    public int floodRisk = 0;
    public int droughRisk = 0;
    public int plagueRisk = 0;
    public int earthquakeRisk = 0;
    [Space(5)]
    public int plagueCountDown = 0;
    public int droughCountDown = 0;
    public bool foodreliefsent = false;
    [Space(5)]
    public int Refugees = 0;

    [Header("Progression des Politiques")]
    [Space(10)]
    public int OngoingPolicies = 0;
    public int CompletedPolicies = 0;
    public int progression_Routes = 0;
    public int progression_Mines = 0;
    public int progression_NouvellesTerres = 0;
    public int progression_CultureOpium = 0;
    public int progression_FormationPaysans = 0;
    public int progression_EtudesHivers = 0;
    public int progression_LutteConsommationOpium = 0;
    public int progression_CampagneVertu = 0;
    public int progression_CampagneAncienneCoutumes = 0;
    public int progression_ScolariserFemmes1 = 0;
    public int progression_ScolariserFemmes2 = 0;
    public int progression_SoinsModernes = 0;
    public int progression_AssembleesVillageoises = 0;
    public int progression_MilicesProvinciales = 0;
    public int progression_ReformeJustice = 0;
    public int progression_ProhibitionSectes = 0;
    public int progression_FormationMagistrats = 0;
    public int progression_CampagnesContreGentry = 0;
    public int progression_RedistributionTerres = 0;
    public int progression_ChambresCommercesDistrict = 0;
    public int progression_PoidsEtMesures = 0;
    public int progression_SystemBancaireProvincial = 0;
    public int progression_ReviveConfuceanLegacy = 0;
    public int progression_PrimarySchooling = 0;
    public int progression_SecondarySchooling = 0;
    public int progression_AgriculturalExperimentations = 0;
    public int progression_WaterBureau = 0;
    public int progression_PlanterArbres = 0;
    public int progression_reformePolice = 0;
    public int progression_IncreasePoliceForces = 0;
    public int progression_WeaponRepareShop = 0;
    public int progression_DevelopperArsenal = 0;
    public int progression_Arsenal2 = 0;
    public int progression_Arsenal3 = 0;
    public int progression_Telegraph = 0;
    public int progression_AntiSmugglingBrigade = 0;
    public int progression_ArmoredTrain = 0;
    public int progression_MerchantMilitia = 0;
    public int progression_HanColonists = 0;
    public int progression_SettlingManchuria = 0;
    public int progression_AbolishBeg = 0;
    public int progression_RevenueInvestigationOffice = 0;
    public int progression_OpiumSuppressionOffice = 0;

    [Header("Promoteurs des politiques")]
    [Space(10)]
    public PnjManager promoteur_Routes;
    public PnjManager promoteur_Mines;
    public PnjManager promoteur_NouvellesTerres;
    public PnjManager promoteur_CultureOpium;
    public PnjManager promoteur_FormationPaysans;
    public PnjManager promoteur_EtudesHivers;
    public PnjManager promoteur_LutteConsommationOpium;
    public PnjManager promoteur_CampagneVertu;
    public PnjManager promoteur_CampagneAncienneCoutumes;
    public PnjManager promoteur_ScolariserFemmes1;
    public PnjManager promoteur_ScolariserFemmes2;
    public PnjManager promoteur_SoinsModernes;
    public PnjManager promoteur_AssembleesVillageoises;
    public PnjManager promoteur_MilicesProvinciales;
    public PnjManager promoteur_ReformeJustice;
    public PnjManager promoteur_ProhibitionSectes;
    public PnjManager promoteur_FormationMagistrats;
    public PnjManager promoteur_CampagnesContreGentry;
    public PnjManager promoteur_RedistributionTerres;
    public PnjManager promoteur_ChambresCommercesDistrict;
    public PnjManager promoteur_PoidsEtMesures;
    public PnjManager promoteur_SystemBancaireProvincial;
    public PnjManager promoteur_ReviveConfuceanLegacy;
    public PnjManager promoteur_PrimarySchooling;
    public PnjManager promoteur_SecondarySchooling;
    public PnjManager promoteur_AgriculturalExperimentations;
    public PnjManager promoteur_WaterBureau;
    public PnjManager promoteur_PlanterArbres;
    public PnjManager promoteur_reformePolice;
    public PnjManager promoteur_IncreasePoliceForces;
    public PnjManager promoteur_WeaponRepareShop;
    public PnjManager promoteur_DevelopperArsenal;
    public PnjManager promoteur_Arsenal2;
    public PnjManager promoteur_Arsenal3;
    public PnjManager promoteur_Telegraph;
    public PnjManager promoteur_AntiSmugglingBrigade;
    public PnjManager promoteur_ArmoredTrain;
    public PnjManager promoteur_MerchantMilitia;
    public PnjManager promoteur_HanColonists;
    public PnjManager promoteur_SettlingManchuria;
    public PnjManager promoteur_AbolishBeg;
    public PnjManager promoteur_RevenueInvestigationOffice;
    public PnjManager promoteur_OpiumSuppressionOffice;

    [Header("textes politiques")]
    [Space(10)]
    public string rapport_Routes;
    public string rapport_Mines;
    public string rapport_NouvellesTerres;
    public string rapport_CultureOpium;
    public string rapport_FormationPaysans;
    public string rapport_EtudesHivers;
    public string rapport_LutteConsommationOpium;
    public string rapport_CampagneVertu;
    public string rapport_CampagneAncienneCoutumes;
    public string rapport_ScolariserFemmes1;
    public string rapport_ScolariserFemmes2;
    public string rapport_SoinsModernes;
    public string rapport_AssembleesVillageoises;
    public string rapport_MilicesProvinciales;
    public string rapport_ReformeJustice;
    public string rapport_ProhibitionSectes;
    public string rapport_FormationMagistrats;
    public string rapport_CampagnesContreGentry;
    public string rapport_RedistributionTerres;
    public string rapport_ChambresCommercesDistrict;
    public string rapport_PoidsEtMesures;
    public string rapport_SystemBancaireProvincial;
    public string rapport_ReviveConfuceanLegacy;
    public string rapport_PrimarySchooling;
    public string rapport_SecondarySchooling;
    public string rapport_AgriculturalExperimentations;
    public string rapport_WaterBureau;
    public string rapport_PlanterArbres;
    public string rapport_reformePolice;
    public string rapport_IncreasePoliceForces;
    public string rapport_WeaponRepareShop;
    public string rapport_DevelopperArsenal;
    public string rapport_Arsenal2;
    public string rapport_Arsenal3;
    public string rapport_Telegraph;
    public string rapport_AntiSmugglingBrigade;
    public string rapport_ArmoredTrain;
    public string rapport_MerchantMilitia;
    public string rapport_HanColonists;
    public string rapport_SettlingManchuria;
    public string rapport_AbolishBeg;
    public string rapport_RevenueInvestigationOffice;
    public string rapport_OpiumSuppressionOffice;

    [Header("Panels")]
    [Space(10)]
    public GameObject PanelDistrict;
    /// <summary>
    /// OnMouseDown makes this spot the manager's activeDistrict and calls SetUp on it, then swaps
    /// the province panel for PanelDistrict.
    /// </summary>
    public ProvinceDistrictManager manager;

    [Header("Display Informations")]
    [Space(10)]
    public GameObject Armee1;
    /// <summary>
    /// At Start its movesList is copied into this spot's movesList. During refresh it shows the
    /// first unit found on this spot.
    /// </summary>
    public ArmyToken Armee1Token;
    public GameObject Armee2;
    /// <summary>
    /// Receives the second unit with manpower found on this spot. Any further units are not
    /// displayed.
    /// </summary>
    public ArmyToken Armee2Token;
    /// <summary>
    /// Holds the move-target GameObjects. GetListSpotsVoisins reads their ArmyProvincialMove
    /// components to build the neighbour list.
    /// </summary>
    public List<GameObject> movesList;
    [Space(10)]

    public ProvinceSpots Nord;
    public ProvinceSpots Est;
    public ProvinceSpots Sud;
    public ProvinceSpots Ouest;
    [Space(10)]
    public ProvinceSpots DirectionCapitale;
    public ProvinceSpots DirectionCapitaleSecondaire;
    [Space(10)]
    public bool locatedSud = false;
    public bool locatedNord = false;
    public bool locatedOuest = false;
    public bool locatedEst = false;
    [Space(10)]

    public List<RailwayLine> MukdenRaillines;
    [Space(10)]

    public GameObject cartouchenom;
    public TextMeshPro TexteNom;
    public TextMeshPro TexteRevenus;
    public SpriteRenderer Drapeau;
    [Space(10)]
    public GameObject FloodIcon;
    public GameObject EarthquakeIcon;
    public GameObject PlagueIcon;
    public GameObject DroughIcon;
    public GameObject RefugeeIcon;

    //rapports
    public GameObject rapport;
    public bool rapportLu = false;
    [Header("Battle Reports")]
    [Space(10)]
    public GameObject Battlerapport;
    public Blink battleflashes;
    public GameObject DeepWhiteRaid;
    public bool WhiteRaidBase = false;
    [Space(5)]
    public GameObject DisplaynbreActions;
    public TextMeshPro nbreActions;

    //Zonage
    [Header("Zonage")]
    [Space(10)]
    public GameObject Zone;

    // Start is called before the first frame update
    void Start()
    {
        // The reference stays null if it was not assigned and the singleton does not exist yet.
        if (lists==null && ListManager.manager)
        {
            lists = ListManager.manager;
        }
        if(Armee1Token !=null)
        {
            // Builds a new list and copies each entry into it, so later additions or removals on
            // either list do not change the other.
            movesList = new List<GameObject>();
            foreach(var s in Armee1Token.movesList)
            {
                movesList.Add(s);
            }
        }
        // The default collector is only a fallback; a collector assigned in the inspector is kept.
        if (TaxeCollector == null && owner!=null)
        {
            TaxeCollector = owner.GetFactionLeader();
        }
        // The relation tables are seeded once. Later calls return without changes, because the
        // method checks whether the workers table already has entries.
        GenerateDictionaryInfluencers();
        CalculateRevenus();
    }
    private void OnMouseDown() 
    {
            // The click does nothing while any panel is open, while the pointer is over a UI
            // button, or on jump-board spots.
            if (NavigationManager.manager.CheckIfPanelOpen() == false && NavigationManager.manager.over_UI_Btn == false&&this.JumpBoard==false)
            {
                // Hides the hover tooltip so it does not stay over the district panel that is
                // about to open.
                NavigationManager.manager.infobulleGrande.SetActive(false);           
                SoundManager.manager.MakeLightSwitchSound();
                // activeDistrict is set before SetUp runs, then the district panel is shown and
                // the province panel hidden, so only one of the two is visible.
                manager.activeDistrict = this;
                manager.SetUp(this);
                PanelDistrict.SetActive(true);
                manager.PanelProvince.SetActive(false);
            }
    }

    private void OnMouseOver() 
    {
        // Unity calls OnMouseOver every frame the pointer stays on the collider. The tooltip is
        // therefore repositioned and its text rebuilt each frame, but only while no panel is open.
        bool CanviewInfobulle = false;
        if(NavigationManager.manager.CheckIfPanelOpen() == false)
        {
            CanviewInfobulle= true;
        }
        if(CanviewInfobulle)
        {
            Cursor.SetCursor(NavigationManager.manager.cursorClickable, Vector2.zero, NavigationManager.manager.cursorMode);
            NavigationManager.manager.infobulleGrande.SetActive(true);
            Vector2 positionSouris = Input.mousePosition;
            // The screen centre splits the view into four quadrants, and the tooltip is offset 200
            // pixels toward the centre on both axes. For example, a mouse at (100, 900) on a
            // 1920x1080 screen is left of 960 and above 540, so the tooltip goes to (300, 700).
            Vector2 mapcenter = new Vector2(Screen.width / 2f, Screen.height / 2f);

            if (positionSouris.x < mapcenter.x && positionSouris.y < mapcenter.y)
            {
                NavigationManager.manager.infobulleGrande.GetComponent<PositionInfobulle>().posInfoBulle.position = new Vector2(Input.mousePosition.x + 200, Input.mousePosition.y + 200);
            }
            else if (positionSouris.x >= mapcenter.x && positionSouris.y < mapcenter.y)
            {
                NavigationManager.manager.infobulleGrande.GetComponent<PositionInfobulle>().posInfoBulle.position = new Vector2(Input.mousePosition.x - 200, Input.mousePosition.y + 200);
            }
            else if (positionSouris.x < mapcenter.x && positionSouris.y >= mapcenter.y)
            {
                NavigationManager.manager.infobulleGrande.GetComponent<PositionInfobulle>().posInfoBulle.position = new Vector2(Input.mousePosition.x + 200, Input.mousePosition.y - 200);
            }
            else if (positionSouris.x >= mapcenter.x && positionSouris.y >= mapcenter.y)
            {
                NavigationManager.manager.infobulleGrande.GetComponent<PositionInfobulle>().posInfoBulle.position = new Vector2(Input.mousePosition.x - 200, Input.mousePosition.y - 200);
            }
            // The text is assembled with rich-text colour tags in a fixed order: translated title,
            // ethnic group, troop capacity, then bandits.
            string newtip = "<color=yellow>"+I18n.DisplayText(nom)+"</color>" + "\n\n";
            int troopscapacity = GetNumberOfTroopsCanSupport();
            // The ethnic-group line is added only for values other than "han". The value itself is
            // passed through I18n as a key.
            if(this.ethnie != "han")
            {
                newtip = newtip + "<color=orange>" + I18n.DisplayText(ethnie) + "</color>" + "\n";
            }
            newtip = newtip + "<color=yellow>" +I18n.DisplayText("Cansustain") + "</color>" +"\n"+ troopscapacity;
            // The bandit line uses the same header in both branches. Only the value differs,
            // either the none text or the raw count.
            if (this.Bandits <= 10)
            {
                newtip = newtip + "\n" + "<color=yellow>" + I18n.DisplayText("districtbandits") + "</color>" + "\n" + I18n.DisplayText("BanditNone");
            }
            else
            {
                newtip = newtip + "\n" + "<color=yellow>" + I18n.DisplayText("districtbandits") + "</color>" + "\n" + this.Bandits;
            }
            NavigationManager.manager.zoneTexteInfobulleGrande.text = newtip;
        }
    }

    private void OnMouseExit() 
    {
       
        if (NavigationManager.manager.CheckIfPanelOpen() == false)
        {
            // Restores the default cursor and hides the tooltip only when no panel is open. While
            // a panel is showing, both are left as they are.
            Cursor.SetCursor(null, Vector2.zero, NavigationManager.manager.cursorMode);
            NavigationManager.manager.infobulleGrande.SetActive(false);
        }

    }

    public void RefreshMapDisplay() 
    {
        // Jump-board spots are skipped entirely, so none of their icons, labels or army tokens are
        // touched.
        if (this.JumpBoard == false)
        { 
            //affichage des trucs sur la map
                //flag
            if (this.owner != null && this.owner.Drapeau != null)
            {
                    Drapeau.sprite = owner.Drapeau;
                    Drapeau.gameObject.SetActive(true);
            }
            else
            {
                Drapeau.gameObject.SetActive(false);
            }
            
            TexteNom.text = I18n.DisplayText(this.nom);

            // Revenue is recalculated right before the label is written, so the map shows the
            // current TotalRevenues rather than the value computed at Start.
            CalculateRevenus();
            TexteRevenus.text = this.TotalRevenues.ToString();
            
            //-------------catastro's naturelles
            FloodIcon.SetActive(false);
            EarthquakeIcon.SetActive(false);
            PlagueIcon.SetActive(false);
            DroughIcon.SetActive(false);
            if(RefugeeIcon != null)
            {
                RefugeeIcon.SetActive(false);
            }
            if(FloodIcon!=null && flood == true)
            {
                FloodIcon.SetActive(true);
            }
            else if(EarthquakeIcon != null && hearthquake == true)
            {
                EarthquakeIcon.SetActive(true);
            }
            else if(PlagueIcon != null && plague == true)
            {
                PlagueIcon.SetActive(true);
            }
            else if(DroughIcon != null && drough == true)
            {
                DroughIcon.SetActive(true);
            }
            else if(RefugeeIcon != null && Refugees > 0)
            {
                RefugeeIcon.SetActive(true);
            }


            //-----------Armées
            Armee1Token.unit = null;
            Armee2Token.unit = null;
            foreach (UniteCombattante unit in GameSetUp.setup.listmanager.GetListArmees())
            {
                if (unit.provinceSpots == this && Armee1Token.unit == null && unit.manpower > 0)
                {
                    Armee1Token.unit = unit;
                }
                else if (unit.provinceSpots == this && Armee2Token.unit == null && unit.manpower > 0)
                {
                    Armee2Token.unit = unit;
                }
            }
            // A token with no unit has its army object hidden, so clearing the tokens above is
            // what removes armies that have left this spot or lost their manpower.
            if (Armee1Token.unit != null)
            {
                this.Armee1.SetActive(true);
                // Only the first token has its selection cleared before Refresh. The second token
                // is refreshed as it is.
                Armee1Token.unselectAll();
                Armee1Token.Refresh();
            }
            else
            {
                this.Armee1.SetActive(false);
            }
            if (Armee2Token.unit != null)
            {
                this.Armee2.SetActive(true);
                Armee2Token.Refresh();
            }
            else
            {
                this.Armee2.SetActive(false);
            }
        }
    }
    public void GenerateDictionaryInfluencers()
    {
        // Seeding runs only while the workers table is empty. Every branch adds the same faction
        // to all five tables, so those tables are filled together.
        if(this.WorkersRelationsFactions.Count<=0)
        {
            foreach (FactionManager factionManager in lists.GetListFactions())
            {
                // Each branch gives starting relations for workers, peasants, gentry, merchants
                // and students. The name checks come first, so factionCommuniste always gets 50,
                // 30, 10, 20, 59, whatever its mystical or banner status.
                if (factionManager.nom == "factionRevolutionnaires")
                {
                    this.WorkersRelationsFactions.Add(factionManager, 40);
                    this.PeasantsRelationsFactions.Add(factionManager, 30);
                    this.GentryRelationsFactions.Add(factionManager, 50);
                    this.MerchantsRelationsFactions.Add(factionManager, 50);
                    this.StudentsRelationsFactions.Add(factionManager, 60);
                }
                else if (factionManager.nom == "factionCommuniste")
                {
                    this.WorkersRelationsFactions.Add(factionManager, 50);
                    this.PeasantsRelationsFactions.Add(factionManager, 30);
                    this.GentryRelationsFactions.Add(factionManager, 10);
                    this.MerchantsRelationsFactions.Add(factionManager, 20);
                    this.StudentsRelationsFactions.Add(factionManager, 59);
                }
                else if (factionManager.mysticalRebelsFaction && this.province == factionManager.HomeProvince)
                {
                    this.WorkersRelationsFactions.Add(factionManager, 40);
                    this.PeasantsRelationsFactions.Add(factionManager, 60);
                    this.GentryRelationsFactions.Add(factionManager, 70);
                    this.MerchantsRelationsFactions.Add(factionManager, 50);
                    this.StudentsRelationsFactions.Add(factionManager, 10);
                }
                else if (factionManager.mysticalRebelsFaction && this.province != factionManager.HomeProvince)
                {
                    this.WorkersRelationsFactions.Add(factionManager, 40);
                    this.PeasantsRelationsFactions.Add(factionManager, 50);
                    this.GentryRelationsFactions.Add(factionManager, 50);
                    this.MerchantsRelationsFactions.Add(factionManager, 40);
                    this.StudentsRelationsFactions.Add(factionManager, 10);
                }
                else if (this.MongolBanner && factionManager.HomeProvince != this.province)
                {
                    this.WorkersRelationsFactions.Add(factionManager, 20);
                    this.PeasantsRelationsFactions.Add(factionManager, 20);
                    this.GentryRelationsFactions.Add(factionManager, 20);
                    this.MerchantsRelationsFactions.Add(factionManager, 40);
                    this.StudentsRelationsFactions.Add(factionManager, 10);
                }
                else
                {
                    this.WorkersRelationsFactions.Add(factionManager, 40);
                    this.PeasantsRelationsFactions.Add(factionManager, 20);
                    this.GentryRelationsFactions.Add(factionManager, 70);
                    this.MerchantsRelationsFactions.Add(factionManager, 50);
                    this.StudentsRelationsFactions.Add(factionManager, 40);
                }
            }
        }
    }
    public List<ProvinceSpots> GetListSpotsVoisins()
    {
        List<ProvinceSpots> newListSpots = new List<ProvinceSpots>();
        

        // A move object is skipped when it has no ArmyProvincialMove component or when its
        // destination's province is not playable. If two moves lead to the same spot, that spot is
        // listed twice.
        foreach (GameObject destination in this.movesList)
        {
            if (destination.GetComponent<ArmyProvincialMove>() && destination.GetComponent<ArmyProvincialMove>().destinationSpot.province.playable == true)
            {
                newListSpots.Add(destination.GetComponent<ArmyProvincialMove>().destinationSpot);
            }
        }
        return newListSpots;
    }
    
    public List<UniteCombattante> GetListUnitsOnSpot()
    {
        List<UniteCombattante> newListUnits = new List<UniteCombattante>();

        foreach (var armee in GameSetUp.setup.listmanager.GetListArmees())
        {
            // Uses the same filter as the token assignment in RefreshMapDisplay but returns every
            // matching unit, not just the first two.
            if(armee.provinceSpots == this && armee.manpower > 0)
            {
                newListUnits.Add(armee);
            }
        }

        return newListUnits;
    }
}
