/*
 * Fills one of four district policy panels (defence, society, economy, or the shared foreign and
 * masses panel) from a ProvinceSpots district and the player's faction, then shows it. Each Set
 * method first hides every object in listwikipanels, resets the holders and buttons it controls,
 * applies faction and terrain overrides, refreshes the progress marks, and only then activates its
 * own panel. Most policies share one display rule: a check mark at progress 100 or more, and an
 * arrow with an "N%" label while progress is strictly between 0 and 100. Game state is read from
 * the district, GameSetUp.setup, SetUpAssociations.setup and VictoryManager.manager and is never
 * written; only UI objects change. Start wires each panel's close button to a method that hides
 * just that panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds inspector references only; the district is passed into each Set method rather than stored,
/// so no district state is kept between calls beyond what the UI objects themselves show.
/// </summary>
public class PolicyWiki : MonoBehaviour {

    /// <summary>
    /// Each policy below is a group of up to four references: a text that receives the "N%" label,
    /// an Arrow shown while the policy is in progress, a Check shown once it is complete, and
    /// sometimes the Button that starts it. The Set methods match each group to a district progress
    /// field by code, not by name.
    /// </summary>
    [Header("Defence Policies")]
    [Space(10)]
    public TextMeshProUGUI txtDefenceAssembleesVillageoisesProgress;
    public GameObject DefenceAssembleesVillageoisesArrow;
    public GameObject DefenceAssembleesVillageoisesCheck;
    /// <summary>
    /// SetDefencePolicies makes this button non-interactable on every call; the same progress value
    /// is also shown by the society panel's village assembly group.
    /// </summary>
    public Button DefenceAssembleesVillageoisesBtn;
    [Space(3)]

    public TextMeshProUGUI txtDefenceMinutanProgress;
    /// <summary>
    /// Fed by progression_MilicesProvinciales, the same field the society panel shows through the
    /// Mintuan group, so both panels display the same value for one district.
    /// </summary>
    public GameObject DefenceMinutanArrow;
    public GameObject DefenceMinutanCheck;
    [Space(3)]

    public TextMeshProUGUI txtDefencechambrecommerceProgress;
    public GameObject DefencechambrecommerceArrow;
    public GameObject DefencechambrecommerceCheck;
    /// <summary>
    /// Like the assemblies button, SetDefencePolicies makes this one non-interactable on every
    /// call; its progress field, progression_ChambresCommercesDistrict, is also shown by the
    /// economy chamber of commerce group.
    /// </summary>
    public Button DefencechambrecommerceBtn;
    [Space(3)]

    public TextMeshProUGUI txtDefenceMiliceMarchandeProgress;
    public GameObject DefenceMiliceMarchandeArrow;
    public GameObject DefenceMiliceMarchandeCheck;
    [Space(3)]

    public TextMeshProUGUI txtReformePoliceProgress;
    public GameObject DefenceReformePoliceArrow;
    public GameObject DefenceReformePoliceCheck;
    [Space(3)]    

    public TextMeshProUGUI txtAugmenterPoliceProgress;
    public GameObject DefenceAugmenterPoliceArrow;
    public GameObject DefenceAugmenterPoliceCheck;
    [Space(3)]    

    public TextMeshProUGUI txtAntismugglingBrigadeProgress;
    public GameObject DefenceAntismugglingBrigadeArrow;
    public GameObject DefenceAntismugglingBrigadeCheck;
    [Space(3)]    

    public TextMeshProUGUI txtGunRepairShopProgress;
    public GameObject DefenceGunRepairShopArrow;
    public GameObject DefenceGunRepairShopCheck;
    [Space(3)]

    public TextMeshProUGUI txtArsenalProgress;
    public GameObject DefenceArsenalArrow;
    public GameObject DefenceArsenalCheck;
    [Space(3)]    

    public TextMeshProUGUI txtArsenal2Progress;
    public GameObject DefenceArsenal2Arrow;
    public GameObject DefenceArsenal2Check;
    [Space(3)]    

    public TextMeshProUGUI txtArsenal3Progress;
    public GameObject DefenceArsenal3Arrow;
    public GameObject DefenceArsenal3Check;
    /// <summary>
    /// Interactable only when the district has railways or a major port, the same rule used for
    /// BuyTruckBtn.
    /// </summary>
    public Button DefenceArsenal3Btn;
    [Space(3)]    

    public TextMeshProUGUI txtArmoredTrainProgress;
    public GameObject DefenceArmoredTrainArrow;
    public GameObject DefenceArmoredTrainCheck;
    /// <summary>
    /// Interactable only when the district has both White Russians and railways; either flag
    /// missing disables it.
    /// </summary>
    public Button DefenceArmoredTrainBtn;

    [Space(3)]    

    public TextMeshProUGUI txtReformeJusticeProgress;
    public GameObject DefenceReformeJusticeArrow;
    public GameObject DefenceReformeJusticeCheck;
    public Button DefenceReformeJusticeBtn;
    [Space(3)]  

    public TextMeshProUGUI txtFormationMagistratsProgress;
    public GameObject DefenceFormationMagistratsArrow;
    public GameObject DefenceFormationMagistratsCheck;
    public Button DefenceFormationMagistratsBtn;

    [Space(3)]    

    public TextMeshProUGUI txtOpiumSuppressionOfficeProgress;
    public GameObject DefenceOpiumSuppressionOfficeArrow;
    public GameObject DefenceOpiumSuppressionOfficeCheck;
    /// <summary>
    /// The link, the office button, the licence button and the central government button are shown
    /// or hidden together by the player faction's OpiumSuppressionBureau flag.
    /// </summary>
    public GameObject DefenceOpiumSuppressionOfficeLink;
    public Button DefenceSellingOpiumLicensesBtn;
    public Button DefenceOpiumSuppressionOfficeBtn;
    public Button CentralGovernmentControlBtn;
    
    /// <summary>
    /// Interactable only in districts flagged as a smuggling hub; its visibility is not changed by
    /// SetDefencePolicies.
    /// </summary>
    [Space(3)]  
    public Button DefenceSmugglingRifflesBtn;

    /// <summary>
    /// Hidden by SetDefencePolicies for Tibetan highlands, khanate, desert and Mongol banner
    /// districts; in the last case DefenceMongolActionsHolder is shown in its place.
    /// </summary>
    [Space(3)]
    public GameObject DefencePoliciesHolder;
    public GameObject DefenceMongolActionsHolder;
    /// <summary>
    /// Shown only when the player faction is the Tibet faction and the district has at least one
    /// Tibetan monk.
    /// </summary>
    public GameObject DefenceCallMonksToArms;
    /// <summary>
    /// SetDefencePolicies hides this label on every call.
    /// </summary>
    public TextMeshProUGUI txtDesertEtSteppes;

    /// <summary>
    /// The recruit, cavalry, truck and crackdown buttons start visible on each defence refresh and
    /// terrain flags then hide some of them; the Northern Expedition and Zhuang buttons start
    /// hidden and are shown by their own tests.
    /// </summary>
    [Space(3)]  
    public Button RecruitArmyBtn;
    public Button RecruitCavalryBtn;
    public Button BuyTruckBtn;
    /// <summary>
    /// Shown only to the GMD faction during turns 769 to 819 inclusive, and only while the
    /// district's Northern Expedition has not been promoted.
    /// </summary>
    public Button PromoteNorthernExpeditionBtn;
    public Button CrackDownActivitsBtn;
    /// <summary>
    /// Shown only for districts whose ethnie is exactly "zhuang" while the player faction is the
    /// Old Guangxi Clique.
    /// </summary>
    public Button ZhuangselfgovBtn;


    /// <summary>
    /// Society groups follow the same text, Arrow, Check and Button pattern; village assembly and
    /// Mintuan read the same progress fields as the defence assemblies and Minutan groups.
    /// </summary>
    [Header("Society Policies")]
    [Space(10)]

    public TextMeshProUGUI txtSocietyConfuceanProgress;
    public GameObject SocietyConfuceanArrow;
    public GameObject SocietyConfuceanCheck;
    public Button SocietyConfuceanBtn;
    [Space(3)]


    public TextMeshProUGUI txtAgainstOldCustomsProgress;
    public GameObject SocietyAgainstOldCustomsArrow;
    public GameObject SocietyAgainstOldCustomsCheck;
    public Button SocietyAgainstOldCustomsBtn;

    [Space(3)]    
    public TextMeshProUGUI txtVillageAssemblyProgress;
    public GameObject SocietyVillageAssemblyArrow;
    public GameObject SocietyVillageAssemblyCheck;
    public Button SocietyVillageAssemblyBtn;
    [Space(3)]  

    public TextMeshProUGUI txtPrimarySchoolingProgress;
    public GameObject SocietyPrimarySchoolingArrow;
    public GameObject SocietyPrimarySchoolingCheck;
    public Button SocietyPrimarySchoolingBtn;
    [Space(3)]    

    public TextMeshProUGUI txtSecondarySchoolingProgress;
    public GameObject SocietySecondarySchoolingArrow;
    public GameObject SocietySecondarySchoolingCheck;
    public Button SocietySecondarySchoolingBtn;
    [Space(3)]

    public TextMeshProUGUI txtGirlsVocationalSchoolsProgress;
    public GameObject SocietyGirlsVocationalSchoolsArrow;
    public GameObject SocietyGirlsVocationalSchoolsCheck;
    public Button SocietyGirlsVocationalSchoolsBtn;

    [Space(3)]  

    public TextMeshProUGUI txtVertueHarmonyProgress;
    public GameObject SocietyVertueHarmonyArrow;
    public GameObject SocietyVertueHarmonyCheck;
    public Button SocietyVertueHarmonyBtn;

    [Space(3)]  

    public TextMeshProUGUI txtLutteconsommationOpiumProgress;
    public GameObject SocietyLutteconsommationOpiumArrow;
    public GameObject SocietyLutteconsommationOpiumCheck;
    public Button SocietyLutteconsommationOpiumBtn;

    [Space(3)]  
    public TextMeshProUGUI txtMintuanProgress;
    public GameObject SocietyMintuanArrow;
    public GameObject SocietyMintuanCheck;
    public Button SocietyMintuanBtn;
    [Space(3)]

    public TextMeshProUGUI txtAbolishBegsProgress;
    public GameObject SocietyAbolishBegsArrow;
    public GameObject SocietyAbolishBegsCheck;
    public Button SocietyAbolishBegsBtn;

    /// <summary>
    /// Hidden by SetSocietyPolicies for khanate, desert, steppe and Tibetan highlands districts.
    /// </summary>
    [Space(3)]
    public GameObject SocietyPolicyHolder;

    /// <summary>
    /// Standalone society actions, each given an explicit shown or hidden value by its own district
    /// and faction test in SetSocietyPolicies.
    /// </summary>
    [Space(3)]
    public Button ReclaimGovernorshipBtn;
    public Button LocalTakeOverBtn;
    public Button PromoteIkhwanBtn;
    public Button ArbitrateMonasteryConflictBtn;
    public Button SelfGovernmentBtn;
    public Button TornDownTemplesBtn;
    public Button WooLamasBtn;



    /// <summary>
    /// Economy groups use the same pattern; the chamber of commerce group reads the same progress
    /// field as the defence one.
    /// </summary>
    [Header("Economy Policies")]
    [Space(10)]
    public TextMeshProUGUI txtEconomyRoadBuilding;
    public GameObject EconomyRoadBuildingArrow;
    public GameObject EconomyRoadBuildingCheck;
    public Button EconomyRoadBuildingBtn;
    [Space(3)]

    public  TextMeshProUGUI txtEconomyTelegraph;
    public GameObject EconomyTelegraphArrow;
    public GameObject EconomyTelegraphCheck;
    public Button EconomyTelegraphBtn;
    /// <summary>
    /// Shown together with the telegraph button at the start of each economy refresh, and hidden
    /// with it for Tibetan highlands.
    /// </summary>
    public GameObject TelegraphLink;

    [Space(3)]

    public TextMeshProUGUI txtEconomyPromoteOpiumCulture;
    public GameObject EconomyPromoteOpiumCultureArrow;
    public GameObject EconomyPromoteOpiumCultureCheck;
    public Button EconomyPromoteOpiumCultureBtn;
    [Space(3)]  


    public TextMeshProUGUI txtEconomychambrecommerce;
    public GameObject EconomychambrecommerceArrow;
    public GameObject EconomychambrecommerceCheck;
    public Button EconomychambrecommerceBtn;
    [Space(3)]

    public TextMeshProUGUI txtEconomyDistrictBankSystem;
    public GameObject EconomyDistrictBankSystemArrow;
    public GameObject EconomyDistrictBankSystemCheck;
    public Button EconomyDistrictBankSystemBtn;
    [Space(3)]    

    public TextMeshProUGUI txtEconomyUniformisationMesures;
    public GameObject EconomyUniformisationMesuresArrow;
    public GameObject EconomyUniformisationMesuresCheck;
    public Button EconomyUniformisationMesuresBtn;
    [Space(3)]    

    public TextMeshProUGUI txtEconomyschoolpaysans;
    public GameObject EconomyschoolpaysansArrow;
    public GameObject EconomyschoolpaysansCheck;
    public Button EconomyschoolpaysansBtn;
    [Space(3)]    

    public TextMeshProUGUI txtEconomyAgriculturalExperimentationStation;
    public GameObject EconomyAgriculturalExperimentationStationArrow;
    public GameObject EconomyAgriculturalExperimentationStationCheck;
    public Button EconomyAgriculturalExperimentationStationBtn;
    [Space(3)]   

    public TextMeshProUGUI txtEconomyWater;
    public GameObject EconomyWaterArrow;
    public GameObject EconomyWaterCheck;
    public Button EconomyWaterBtn;
    [Space(3)]    

    public TextMeshProUGUI txttree;
    public GameObject EconomytreeArrow;
    public GameObject EconomytreeCheck;
    public Button EconomytreeBtn;
    [Space(3)]   

    public TextMeshProUGUI txtHanColonists;
    public GameObject EconomyHanColonistsArrow;
    public GameObject EconomyHanColonistsCheck;
    /// <summary>
    /// Hidden at the start of each economy refresh and shown only for Mongol banner districts.
    /// </summary>
    public Button EconomyHanColonistsBtn;
    [Space(3)]    
    

    public TextMeshProUGUI txtSettlingManchuria;
    public GameObject EconomySettlingManchuriaArrow;
    public GameObject EconomySettlingManchuriaCheck;
    /// <summary>
    /// Shown only when the player faction has SettleManchuria and the district lies in Fengtien,
    /// Jilin or Heilongjiang.
    /// </summary>
    public Button EconomySettlingManchuriaBtn;

    [Space(3)]

    public TextMeshProUGUI txtRevenueInvestigationOffice;
    public GameObject EconomyRevenueInvestigationOfficeArrow;
    public GameObject EconomyRevenueInvestigationOfficeCheck;
    /// <summary>
    /// Hidden at the start of each economy refresh and shown only for Tibetan highlands districts,
    /// although its progress group is refreshed for every district.
    /// </summary>
    public Button EconomyRevenueInvestigationOfficeBtn;
    
    /// <summary>
    /// EconomyHolder is hidden for Mongol banner, khanate, desert and Tibetan highlands districts;
    /// RoadHolder is hidden only for desert ones.
    /// </summary>
    [Space(3)]
    public GameObject EconomyHolder;
    public GameObject RoadHolder;

    /// <summary>
    /// Standalone economy actions whose visibility comes from district hazards, turn, name, monks
    /// and terrain; only the road menders button follows a progress value.
    /// </summary>
    [Space(3)]
    public Button PressGangRoadMendersBtn;
    public Button SendReliefsBtn;

    public Button WhiteConsulateAidBtn;
    public Button ReclaimCERPresidencyBtn;
    public Button MonasteryDonationBtn;
    public Button CommodityPricesCapBtn;
    public Button CollectNextyearsTaxesBtn;
    public Button SupervizeDistrictBtn;

    /// <summary>
    /// Reset to hidden at the start of each economy refresh and shown again only when the district
    /// has railways.
    /// </summary>
    [Space(3)]
    public GameObject Rails;


    /// <summary>
    /// Holders for the masses view, each hidden at the start of SetForeignAndMassPolicies;
    /// ForeignPoliciesHolder is the foreign view's container and is hidden whenever the masses view
    /// is chosen.
    /// </summary>
    [Header("Foreign& Masses Policies")]
    [Space(10)]
    public GameObject ForeignPoliciesHolder;
    public GameObject RedMongolsHolder;
    public GameObject GologsHolder;
    public GameObject CCPHolder;
    public GameObject MysticalHolder;

    [Space(2)]
    public GameObject RallyMongolPeople;

    [Space(2)]
    public GameObject AskForeignRelief;
    public GameObject SendCerealesHK;

    /// <summary>
    /// The item is shown during turns 769 to 819 inclusive; its Checked companion mirrors the
    /// district's NorthernExpeditionPromoted flag within that window.
    /// </summary>
    [Space(2)]
    public GameObject MassesPromoteNorthernExpedition;
    public GameObject MassesPromoteNorthernExpeditionChecked;

    /// <summary>
    /// Shown only for districts that reach the CCP holder with no branch yet, while the
    /// Guangzhou-Hong Kong strike committee is on strike with vitality above zero and the district
    /// owner's CheckAlliance with the GMD returns true.
    /// </summary>
    [Space(2)]
    public GameObject StrikeCommitteeBranch;
    public GameObject StrikeCommitteeBranchChecked;

    /// <summary>
    /// Soviet and LinkSoviet appear only for factions with killLandlords; SovietChecked mirrors the
    /// district's Soviet flag.
    /// </summary>
    public GameObject Soviet;
    public GameObject SovietChecked;

    public GameObject LinkSoviet;

    /// <summary>
    /// Completion marks mirroring the district's peasant association, rural school, clinic and
    /// conciliation flags; set for every district that reaches the CCP holder.
    /// </summary>
    [Space(2)]
    public GameObject PeasantAssociationChecked;
    public GameObject PeasantRuralSchoolChecked;
    public GameObject peasantclinicChecked;
    public GameObject peasantconciliationChecked;

    /// <summary>
    /// Link and action objects shown only when the player faction has killLandlords; the two
    /// Checked marks mirror LandlordsPurged and PeasantSelfDefence.
    /// </summary>
    [Space(2)]
    public GameObject LinkAPeasantArmies;
    public GameObject LinkBPeasantArmies;
    public GameObject PeasantSelfDefenceCorps;
    public GameObject PeasantSelfDefenceCorpsChecked;
    public GameObject PunishLandlords;
    public GameObject PunishLandlordsChecked;

    [Space(2)]
    public ProvinceDistrictManager districtmanager;
    /// <summary>
    /// Completion marks mirroring the district's CCP cell, union, strike, pickets, secret society
    /// oath, workers' schools and consumer cooperative flags.
    /// </summary>
    public GameObject CCPcellChecked;
    public GameObject DistrictUnionsChecked;
    public GameObject DistrictStrikeChecked;
    public GameObject DistrictPicketsChecked;
    public GameObject SecretSocietyapprovalChecked;
    public GameObject WorkersSchoolsChecked;
    public GameObject ConsumerCooperativeChecked;

    /// <summary>
    /// Receive the player faction's relation value toward each power, with a "%" suffix, in the
    /// foreign view.
    /// </summary>
    [Space(2)]
    public TextMeshProUGUI txtRelJapan;
    public TextMeshProUGUI txtRelUK;
    public TextMeshProUGUI txtRelUSA;
    public TextMeshProUGUI txtRelFrance;
    public TextMeshProUGUI txtRelUSSR;


    /// <summary>
    /// CloseAllPanels hides only what is in listwikipanels, so any panel the Set methods open has
    /// to be listed here or it can stay visible under the next one.
    /// </summary>
    [Header("Wiki Panels")]
    [Space(10)]
    public List<GameObject> listwikipanels;
    [Space(3)]
    public GameObject DefenceWikiPanel;
    public Button CloseDefenseWikiBtn;
    [Space(3)]
    public GameObject SocietyWikiPanel;
    public Button CloseSocietyWikiBtn;
    [Space(3)]
    public GameObject EconomyWikiPanel;
    public Button CloseEconomyWikiBtn;
    [Space(3)]
    public GameObject MassWikiPanel;
    public Button CloseMassWikiBtn;

    /// <summary>
    /// Wires the four close buttons when the component starts; each listener hides only its own
    /// panel and leaves holders and buttons as the last Set call left them.
    /// </summary>
    void Start() {
        CloseDefenseWikiBtn.onClick.AddListener(CloseDefenseWiki);
        CloseSocietyWikiBtn.onClick.AddListener(CloseSocietyWiki);
        CloseEconomyWikiBtn.onClick.AddListener(CloseEconomyWiki);
        CloseMassWikiBtn.onClick.AddListener(CloseMassWiki);
    }
    /// <summary>
    /// Deactivates every object in listwikipanels; each Set method calls it first, so the panel it
    /// opens is the only one from this list left active. An empty list does nothing, and every
    /// entry must be assigned.
    /// </summary>
    public void CloseAllPanels() {
        foreach(GameObject g in listwikipanels) {
            g.SetActive(false);
        }
    }
    /// <summary>
    /// Hides only the society panel; the other close methods below do the same for their own panel,
    /// and the next Set call rebuilds the contents.
    /// </summary>
    public void CloseSocietyWiki() {
        SocietyWikiPanel.SetActive(false);
    }
    public void CloseEconomyWiki() {
        EconomyWikiPanel.SetActive(false);
    }
    public void CloseMassWiki() {
        MassWikiPanel.SetActive(false);
    }
    public void CloseDefenseWiki() {
        DefenceWikiPanel.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the defence panel in a fixed order: close all panels, reset shared buttons to
    /// default visibility, apply faction and terrain overrides, refresh each progress group, then
    /// show the panel. The terrain checks are independent ifs, so a district with several flags
    /// gets every hiding they call for; for example a desert khanate loses the recruit, cavalry,
    /// crackdown and truck buttons.
    /// </summary>
    public void SetDefencePolicies(ProvinceSpots district) {
        CloseAllPanels();
        DefencePoliciesHolder.SetActive(true);
        // The same button objects serve every district, so these defaults have to be set before
        // the overrides; without them a button hidden for the previous desert district would stay
        // hidden here.
        txtDesertEtSteppes.gameObject.SetActive(false);
        DefenceMongolActionsHolder.SetActive(false);
        RecruitArmyBtn.gameObject.SetActive(true);
        RecruitCavalryBtn.gameObject.SetActive(true);
        BuyTruckBtn.gameObject.SetActive(true);
        CrackDownActivitsBtn.gameObject.SetActive(true);
        PromoteNorthernExpeditionBtn.gameObject.SetActive(false);
        ZhuangselfgovBtn.gameObject.SetActive(false);

        // String comparison is exact and case-sensitive, so an ethnie of "Zhuang" would not match.
        if(district.ethnie == "zhuang" && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.OldGuangxiClique ) {
            ZhuangselfgovBtn.gameObject.SetActive(true);
        }

        // Both turn bounds are inclusive: turns 769 and 819 qualify, 820 does not.
        if(!district.NorthernExpeditionPromoted && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GMD && GameSetUp.setup.Turn >= 769 && GameSetUp.setup.Turn <= 819) {
            PromoteNorthernExpeditionBtn.gameObject.SetActive(true);
        }

        // The truck button is disabled only when the district has neither railways nor a major
        // port; for example a port without railways keeps it usable. Its visibility is left to the
        // desert override below.
        if(!district.Railways && !district.PortMajeur) {
            BuyTruckBtn.interactable = false;
        }
        else{
            BuyTruckBtn.interactable = true;
        }

        // Only the Tibet faction can see the monk call, and only where TibetanMonks is above zero;
        // every other faction has it hidden whatever the monk count.
        if(GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionTibet) {
            if(district.TibetanMonks > 0) {
                DefenceCallMonksToArms.SetActive(true);
            }
            else{
                DefenceCallMonksToArms.SetActive(false);
            }
        }
        else {
            DefenceCallMonksToArms.SetActive(false);
        }

        // Highlands hide the policy list for everyone, but the Tibet faction keeps its recruit and
        // cavalry buttons there.
        if(district.TibetanHighlands) {
            DefencePoliciesHolder.SetActive(false);
            if(GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet) {
                RecruitArmyBtn.gameObject.SetActive(false);
                RecruitCavalryBtn.gameObject.SetActive(false);
            }
        }

        // Khanate districts lose recruitment for every faction, including Tibet, even when they
        // are also highlands.
        if(district.Khanate){
            DefencePoliciesHolder.SetActive(false);
            RecruitArmyBtn.gameObject.SetActive(false);
            RecruitCavalryBtn.gameObject.SetActive(false);
        }

        // Desert removes the recruit, cavalry, crackdown and truck buttons and the policy list;
        // the monk call and smuggling rifles button set elsewhere in this method are not changed
        // by it.
        if(district.Desert) {
            RecruitArmyBtn.gameObject.SetActive(false);
            RecruitCavalryBtn.gameObject.SetActive(false);
            CrackDownActivitsBtn.gameObject.SetActive(false);
            BuyTruckBtn.gameObject.SetActive(false);

            DefencePoliciesHolder.SetActive(false);
        }

        // Mongol banner districts swap the policy list for the Mongol actions holder; this is the
        // only place that holder is turned on, and it was turned off earlier in this call.
        if(district.MongolBanner) {
            DefencePoliciesHolder.SetActive(false);
            DefenceMongolActionsHolder.SetActive(true);

            RecruitArmyBtn.gameObject.SetActive(false);
            RecruitCavalryBtn.gameObject.SetActive(false);
        }

        if(district.SmugglingHub) {
            DefenceSmugglingRifflesBtn.interactable = true;
        }
        else{
            DefenceSmugglingRifflesBtn.interactable = false;
        }

        // -- Assemblees
        DefenceAssembleesVillageoisesBtn.interactable = false;
        // Pattern used for every policy below: progress 100 or more shows the check; progress
        // strictly between 0 and 100 shows the arrow and writes the value with a "%" suffix;
        // anything else hides the arrow. Example: 45 gives arrow on, text "45%", check off; 100
        // gives check on, arrow off; 0 gives both off. The label is written only while the arrow
        // is shown, so a hidden arrow keeps the previous text. The button was made
        // non-interactable just before.
        if(district.progression_AssembleesVillageoises >= 100) {
           DefenceAssembleesVillageoisesCheck.SetActive(true);
        }
        else{
           DefenceAssembleesVillageoisesCheck.SetActive(false);
        }
        if(district.progression_AssembleesVillageoises > 0 && district.progression_AssembleesVillageoises < 100) {
            DefenceAssembleesVillageoisesArrow.SetActive(true);
            txtDefenceAssembleesVillageoisesProgress.text = (district.progression_AssembleesVillageoises.ToString() + "%");
        }
        else{
            DefenceAssembleesVillageoisesArrow.SetActive(false);
        }

        // -- Milice Provinciales
        if(district.progression_MilicesProvinciales >= 100) {
           DefenceMinutanCheck.SetActive(true);
        }
        else{
           DefenceMinutanCheck.SetActive(false);
        }
        // Reads progression_MilicesProvinciales, the same field the society panel's Mintuan group
        // uses; for example 30 shows "30%" on both panels.
        if(district.progression_MilicesProvinciales > 0 && district.progression_MilicesProvinciales < 100) {
            DefenceMinutanArrow.SetActive(true);
            txtDefenceMinutanProgress.text = (district.progression_MilicesProvinciales.ToString() + "%");
        }
        else{
            DefenceMinutanArrow.SetActive(false);
        }


        // -- associations commerciales
        DefencechambrecommerceBtn.interactable = false;
        if(district.progression_ChambresCommercesDistrict >= 100) {
           DefencechambrecommerceCheck.SetActive(true);
        }
        else{
           DefencechambrecommerceCheck.SetActive(false);
        }
        // Progress of the chambers of commerce; the economy panel shows the same field, and here
        // the button was made non-interactable just before.
        if(district.progression_ChambresCommercesDistrict > 0 && district.progression_ChambresCommercesDistrict < 100) {
            DefencechambrecommerceArrow.SetActive(true);
            txtDefencechambrecommerceProgress.text = (district.progression_ChambresCommercesDistrict.ToString() + "%");
        }
        else{
            DefencechambrecommerceArrow.SetActive(false);
        }

        // -- Formation Milice d'associations commerciales
        if(district.progression_MerchantMilitia >= 100) {
           DefenceMiliceMarchandeCheck.SetActive(true);
        }
        else{
           DefenceMiliceMarchandeCheck.SetActive(false);
        }
        // Merchant militia has no button reference, so only its marks and label are refreshed.
        if(district.progression_MerchantMilitia > 0 && district.progression_MerchantMilitia < 100) {
            DefenceMiliceMarchandeArrow.SetActive(true);
            txtDefenceMiliceMarchandeProgress.text = (district.progression_MerchantMilitia.ToString() + "%");
        }
        else{
            DefenceMiliceMarchandeArrow.SetActive(false);
        }

        // -- Reforme de la police
        if(district.progression_reformePolice >= 100) {
           DefenceReformePoliceCheck.SetActive(true);
        }
        else{
           DefenceReformePoliceCheck.SetActive(false);
        }
        if(district.progression_reformePolice > 0 && district.progression_reformePolice < 100) {
            DefenceReformePoliceArrow.SetActive(true);
            txtReformePoliceProgress.text = (district.progression_reformePolice.ToString() + "%");
        }
        else{
            DefenceReformePoliceArrow.SetActive(false);
        }

        // -- Augmenter les forces de police
        if(district.progression_IncreasePoliceForces >= 100) {
           DefenceAugmenterPoliceCheck.SetActive(true);
        }
        else{
           DefenceAugmenterPoliceCheck.SetActive(false);
        }
        // Values above 100 still count as complete and negative values hide both marks, because
        // neither case is tested separately.
        if(district.progression_IncreasePoliceForces > 0 && district.progression_IncreasePoliceForces < 100) {
            DefenceAugmenterPoliceArrow.SetActive(true);
            txtAugmenterPoliceProgress.text =(district.progression_IncreasePoliceForces.ToString() + "%");
        }
        else{
            DefenceAugmenterPoliceArrow.SetActive(false);
        }

        // -- Brigade anti-smuggling
        if(district.progression_AntiSmugglingBrigade >= 100) {
           DefenceAntismugglingBrigadeCheck.SetActive(true);
        }
        else{
           DefenceAntismugglingBrigadeCheck.SetActive(false);
        }
        if(district.progression_AntiSmugglingBrigade > 0 && district.progression_AntiSmugglingBrigade < 100) {
            DefenceAntismugglingBrigadeArrow.SetActive(true);
            txtAntismugglingBrigadeProgress.text = (district.progression_AntiSmugglingBrigade.ToString() + "%");
        }
        else{
            DefenceAntismugglingBrigadeArrow.SetActive(false);
        }

        // -- Autorisation du suppresion de l'ocium
        if(GameSetUp.setup.PJ.faction.OpiumSuppressionBureau) {
            // The four opium suppression objects appear only when the player faction has the
            // OpiumSuppressionBureau flag; the office's check, arrow and label are refreshed only
            // inside this branch.
            DefenceSellingOpiumLicensesBtn.gameObject.SetActive(true);
            CentralGovernmentControlBtn.gameObject.SetActive(true);
            DefenceOpiumSuppressionOfficeBtn.gameObject.SetActive(true);
            DefenceOpiumSuppressionOfficeLink.SetActive(true);

            if(district.progression_OpiumSuppressionOffice >= 100) {
                DefenceOpiumSuppressionOfficeCheck.SetActive(true);
            }
            else{
                DefenceOpiumSuppressionOfficeCheck.SetActive(false);
            }
            if(district.progression_OpiumSuppressionOffice > 0 && district.progression_OpiumSuppressionOffice < 100) {
            DefenceOpiumSuppressionOfficeArrow.SetActive(true);
            txtOpiumSuppressionOfficeProgress.text = (district.progression_OpiumSuppressionOffice.ToString() + "%");
            }
            else{
                DefenceOpiumSuppressionOfficeArrow.SetActive(false);
            }
        }
        else{
            DefenceSellingOpiumLicensesBtn.gameObject.SetActive(false);
            DefenceOpiumSuppressionOfficeBtn.gameObject.SetActive(false);
            DefenceOpiumSuppressionOfficeLink.SetActive(false);
            CentralGovernmentControlBtn.gameObject.SetActive(false);

        }

        // -- Gun repair shop
        if(district.progression_WeaponRepareShop >= 100) {
           DefenceGunRepairShopCheck.SetActive(true);
        }
        else{
           DefenceGunRepairShopCheck.SetActive(false);
        }
        if(district.progression_WeaponRepareShop > 0 && district.progression_WeaponRepareShop < 100) {
            DefenceGunRepairShopArrow.SetActive(true);
            txtGunRepairShopProgress.text = (district.progression_WeaponRepareShop.ToString() + "%");
        }
        else{
            DefenceGunRepairShopArrow.SetActive(false);
        }

        // -- Developper arsenal
        if(district.progression_DevelopperArsenal >= 100) {
           DefenceArsenalCheck.SetActive(true);
        }
        else{
           DefenceArsenalCheck.SetActive(false);
        }
        // The three arsenal tiers read separate progress fields, and each tier's marks are set
        // from its own value without checking the lower tiers.
        if(district.progression_DevelopperArsenal > 0 && district.progression_DevelopperArsenal < 100) {
            DefenceArsenalArrow.SetActive(true);
            txtArsenalProgress.text = (district.progression_DevelopperArsenal.ToString() + "%");
        }
        else{
            DefenceArsenalArrow.SetActive(false);
        }

        // -- Provincial Arsenal
        if(district.progression_Arsenal2 >= 100) {
           DefenceArsenal2Check.SetActive(true);
        }
        else{
           DefenceArsenal2Check.SetActive(false);
        }
        if(district.progression_Arsenal2 > 0 && district.progression_Arsenal2 < 100) {
            DefenceArsenal2Arrow.SetActive(true);
            txtArsenal2Progress.text = (district.progression_Arsenal2.ToString() + "%");
        }
        else{
            DefenceArsenal2Arrow.SetActive(false);
        }

        // -- Modern Arsenal
        if(!district.Railways && !district.PortMajeur) {
            // Same railways-or-major-port rule as the truck button, applied to the modern
            // arsenal's button; its progress marks are refreshed whether or not the button can be
            // used.
            DefenceArsenal3Btn.interactable = false;
        }
        else{
            DefenceArsenal3Btn.interactable = true;
        }
        if(district.progression_Arsenal3 >= 100) {
           DefenceArsenal3Check.SetActive(true);
        }
        else{
           DefenceArsenal3Check.SetActive(false);
        }
        if(district.progression_Arsenal3 > 0 && district.progression_Arsenal3 < 100) {
            DefenceArsenal3Arrow.SetActive(true);
            txtArsenal3Progress.text = (district.progression_Arsenal3.ToString() + "%");
        }
        else{
            DefenceArsenal3Arrow.SetActive(false);
        }

        // -- Construction du train blinde 
        if(!district.WhiteRussians || !district.Railways) {
            // The button is disabled if either White Russians or railways is missing; for example
            // WhiteRussians true with Railways false leaves it disabled.
            DefenceArmoredTrainBtn.interactable = false;
        }
        else{
            DefenceArmoredTrainBtn.interactable = true;
        }

        if(district.progression_ArmoredTrain >= 100) {
           DefenceArmoredTrainCheck.SetActive(true);
        }
        else{
           DefenceArmoredTrainCheck.SetActive(false);
        }
        if(district.progression_ArmoredTrain > 0 && district.progression_ArmoredTrain < 100) {
            DefenceArmoredTrainArrow.SetActive(true);
            txtArmoredTrainProgress.text = (district.progression_ArmoredTrain.ToString() + "%");
        }
        else{
            DefenceArmoredTrainArrow.SetActive(false);
        }

        // -- Reforme justice
        if(district.progression_ReformeJustice >= 100) {
           DefenceReformeJusticeCheck.SetActive(true);
        }
        else{
           DefenceReformeJusticeCheck.SetActive(false);
        }
        if(district.progression_ReformeJustice > 0 && district.progression_ReformeJustice < 100) {
            DefenceReformeJusticeArrow.SetActive(true);
            txtReformeJusticeProgress.text = (district.progression_ReformeJustice.ToString() + "%");
        }
        else{
            DefenceReformeJusticeArrow.SetActive(false);
        }

        // -- Formation des magistrats
        if(district.progression_FormationMagistrats >= 100) {
           DefenceFormationMagistratsCheck.SetActive(true);
        }
        else{
           DefenceFormationMagistratsCheck.SetActive(false);
        }
        if(district.progression_FormationMagistrats > 0 && district.progression_FormationMagistrats < 100) {
            DefenceFormationMagistratsArrow.SetActive(true);
            txtFormationMagistratsProgress.text =(district.progression_FormationMagistrats.ToString() + "%");
        }
        else{
            DefenceFormationMagistratsArrow.SetActive(false);
        }


        // Shown last, after every object inside it has been set for this district.
        DefenceWikiPanel.SetActive(true);
    }
    /// <summary>
    /// Rebuilds the society panel: close all panels, show the policy list, refresh progress groups,
    /// run each standalone action's test, then hide the policy list for desert, steppe or highlands
    /// and show the panel. Unlike the defence method, buttons are not reset to defaults first; each
    /// standalone button gets an explicit shown or hidden value in its own if and else.
    /// </summary>
    public void SetSocietyPolicies(ProvinceSpots district) {

        CloseAllPanels();
        // Turned on first because the previous district may have left it hidden; the khanate
        // branch and the terrain check near the end hide it again.
        SocietyPolicyHolder.SetActive(true);
        //-- Assemblees villageoises
        if(district.progression_AssembleesVillageoises >= 100) {
           SocietyVillageAssemblyCheck.SetActive(true);
        }
        else{
           SocietyVillageAssemblyCheck.SetActive(false);
        }
        // Same field as the defence assemblies group, so the two panels show matching values.
        if(district.progression_AssembleesVillageoises > 0 && district.progression_AssembleesVillageoises < 100) {
            SocietyVillageAssemblyArrow.SetActive(true);
            txtVillageAssemblyProgress.text = (district.progression_AssembleesVillageoises.ToString() + "%");
        }
        else{
            SocietyVillageAssemblyArrow.SetActive(false);
        }


        //-- Confucean movement
        if(district.progression_ReviveConfuceanLegacy >= 100) {
           SocietyConfuceanCheck.SetActive(true);
        }
        else{
           SocietyConfuceanCheck.SetActive(false);
        }
        if(district.progression_ReviveConfuceanLegacy > 0 && district.progression_ReviveConfuceanLegacy < 100) {
            SocietyConfuceanArrow.SetActive(true);
            txtSocietyConfuceanProgress.text = (district.progression_ReviveConfuceanLegacy.ToString() + "%");
        }
        else{
            SocietyConfuceanArrow.SetActive(false);
        }

        // -- Campagne contre l'ancien régime
        if(district.progression_CampagneAncienneCoutumes >= 100) {
           SocietyAgainstOldCustomsCheck.SetActive(true);
        }
        else{
           SocietyAgainstOldCustomsCheck.SetActive(false);
        }
        if(district.progression_CampagneAncienneCoutumes > 0 && district.progression_CampagneAncienneCoutumes < 100) {
            SocietyAgainstOldCustomsArrow.SetActive(true);
            txtAgainstOldCustomsProgress.text = (district.progression_CampagneAncienneCoutumes.ToString() + "%");
        }
        else{
            SocietyAgainstOldCustomsArrow.SetActive(false);
        }

        // -- Ecoles primaires
        if(district.progression_PrimarySchooling >= 100) {
           SocietyPrimarySchoolingCheck.SetActive(true);
        }
        else{
           SocietyPrimarySchoolingCheck.SetActive(false);
        }
        if(district.progression_PrimarySchooling > 0 && district.progression_PrimarySchooling < 100) {
            SocietyPrimarySchoolingArrow.SetActive(true);
            txtPrimarySchoolingProgress.text = (district.progression_PrimarySchooling.ToString() + "%");
        }
        else{
            SocietyPrimarySchoolingArrow.SetActive(false);
        }

        // -- Ecoles secondaires
        if(district.progression_SecondarySchooling >= 100) {
           SocietySecondarySchoolingCheck.SetActive(true);
        }
        else{
           SocietySecondarySchoolingCheck.SetActive(false);
        }
        if(district.progression_SecondarySchooling > 0 && district.progression_SecondarySchooling < 100) {
            SocietySecondarySchoolingArrow.SetActive(true);
            txtSecondarySchoolingProgress.text = (district.progression_SecondarySchooling.ToString() + "%");
        }
        else{
            SocietySecondarySchoolingArrow.SetActive(false);
        }

        // -- Ecoles technique pour filles...
         if(district.progression_ScolariserFemmes1 >= 100) {
           SocietyGirlsVocationalSchoolsCheck.SetActive(true);
        }
        else{
           SocietyGirlsVocationalSchoolsCheck.SetActive(false);
        }
        if(district.progression_ScolariserFemmes1 > 0 && district.progression_ScolariserFemmes1 < 100) {
            SocietyGirlsVocationalSchoolsArrow.SetActive(true);
            txtGirlsVocationalSchoolsProgress.text = (district.progression_ScolariserFemmes1.ToString() + "%");
        }
        else{
            SocietyGirlsVocationalSchoolsArrow.SetActive(false);
        }

        // -- Campagne Vertue Harmonie
         if(district.progression_CampagneVertu >= 100) {
           SocietyVertueHarmonyCheck.SetActive(true);
        }
        else{
           SocietyVertueHarmonyCheck.SetActive(false);
        }
        if(district.progression_CampagneVertu > 0 && district.progression_CampagneVertu < 100) {
            SocietyVertueHarmonyArrow.SetActive(true);
            txtVertueHarmonyProgress.text = (district.progression_CampagneVertu.ToString() + "%");
        }
        else{
            SocietyVertueHarmonyArrow.SetActive(false);
        }

        // -- Lutte contre la consommation d'opium
         if(district.progression_LutteConsommationOpium >= 100) {
           SocietyLutteconsommationOpiumCheck.SetActive(true);
        }
        else{
           SocietyLutteconsommationOpiumCheck.SetActive(false);
        }
        if(district.progression_LutteConsommationOpium > 0 && district.progression_LutteConsommationOpium < 100) {
            SocietyLutteconsommationOpiumArrow.SetActive(true);
            txtLutteconsommationOpiumProgress.text = (district.progression_LutteConsommationOpium.ToString() + "%");
        }
        else{
            SocietyLutteconsommationOpiumArrow.SetActive(false);
        }

        //-- milice provinciale
         if(district.progression_MilicesProvinciales >= 100) {
           SocietyMintuanCheck.SetActive(true);
        }
        else{
           SocietyMintuanCheck.SetActive(false);
        }
        // Mintuan reads progression_MilicesProvinciales, the same field as the defence panel's
        // Minutan group.
        if(district.progression_MilicesProvinciales > 0 && district.progression_MilicesProvinciales < 100) {
            SocietyMintuanArrow.SetActive(true);
            txtMintuanProgress.text = (district.progression_MilicesProvinciales.ToString() + "%");
        }
        else{
            SocietyMintuanArrow.SetActive(false);
        }

         //-- abolish beg //
         if(district.Khanate) {
               // Khanate districts hide the policy list but gain the abolish-begs button; its
               // check, arrow and label are refreshed only in this branch.
               SocietyPolicyHolder.SetActive(false);
               SocietyAbolishBegsBtn.gameObject.SetActive(true);
                if(district.progression_AbolishBeg >= 100) {
                SocietyAbolishBegsCheck.SetActive(true);
                }
                else{
                SocietyAbolishBegsCheck.SetActive(false);
                }
                if(district.progression_AbolishBeg > 0 && district.progression_AbolishBeg < 100) {
                    SocietyAbolishBegsArrow.SetActive(true);
                    txtAbolishBegsProgress.text = (district.progression_AbolishBeg.ToString() + "%");
                }
                else{
                    SocietyAbolishBegsArrow.SetActive(false);
                }
         }
         else {
             SocietyAbolishBegsBtn.gameObject.SetActive(false);
         }

         //-- Reclaim governorship
         if(district.CapitaleProvince) {
            // Only province capitals show this button, and it is pressable only when the
            // district's owner is the player's own faction; a capital held by anyone else shows it
            // disabled.
            ReclaimGovernorshipBtn.gameObject.SetActive(true);
            if(district.owner == GameSetUp.setup.PJ.faction) {
                ReclaimGovernorshipBtn.interactable = true;
            }
            else{
                ReclaimGovernorshipBtn.interactable = false;
            }
         }
         else {
             ReclaimGovernorshipBtn.gameObject.SetActive(false);
         }

         // -- Promote ikhwan 
            if(GameSetUp.setup.PJ.faction.Yihewani) {
                // Three nested tests: the faction must have Yihewani, the district must be Hui or
                // have an ethnie of exactly "Khazak" or "ouighour", and it must not be desert.
                // Failing any of them hides the button.
                if (district.Hui || district.ethnie == "Khazak" || district.ethnie == "ouighour") {
                    if(!district.Desert) {
                        PromoteIkhwanBtn.gameObject.SetActive(true);
                    }
                    else {
                        PromoteIkhwanBtn.gameObject.SetActive(false);
                    }
                }
                else {
                    PromoteIkhwanBtn.gameObject.SetActive(false);
                }
            }
            else {
                    PromoteIkhwanBtn.gameObject.SetActive(false);
                }

        // -- Arbitrate monastery confflcit
        if(district.TibetanMonks > 0) {
            // Any monk count above zero shows the arbitration button, while the economy panel's
            // donation button needs five or more.
            ArbitrateMonasteryConflictBtn.gameObject.SetActive(true);
        }
        else{
            ArbitrateMonasteryConflictBtn.gameObject.SetActive(false);
        }

        // -- Toremn down temples
        if(!GameSetUp.setup.PJ.faction.Gologs && !district.tornedDownBuddistTemples && !district.Desert) {
            // Shown unless the player faction is the Gologs, the district's temples were already
            // torn down, or the district is desert.
            TornDownTemplesBtn.gameObject.SetActive(true);
        }
        else {
            TornDownTemplesBtn.gameObject.SetActive(false);
        }
        // -- Wool Lamas

        if(district.MongolBanner) {
            // Tied only to the Mongol banner flag, with no faction test.
            WooLamasBtn.gameObject.SetActive(true);
        }
        else{
            WooLamasBtn.gameObject.SetActive(false);
        }

        // -- Self government
        if(!district.selfgovernment && GameSetUp.setup.PJ.faction.selfautonomy && !district.Desert) {
            // Needs the faction's selfautonomy flag, a district not yet self-governing, and a
            // district that is not desert.
            SelfGovernmentBtn.gameObject.SetActive(true);
        }
        else{
            SelfGovernmentBtn.gameObject.SetActive(false);
        }

        // -- local take over
        if(!district.Desert && !district.Khanate && !district.MongolBanner && !district.TibetanHighlands) {
            // Hidden on any of four terrains: desert, khanate, Mongol banner or Tibetan highlands.
            LocalTakeOverBtn.gameObject.SetActive(true);
        }
        else{
            LocalTakeOverBtn.gameObject.SetActive(false);
        }

        if(district.Desert || district.Steppe || district.TibetanHighlands) {
            // Runs after the khanate branch; steppe is tested only here, so a steppe district
            // keeps every standalone button its own tests allowed.
            SocietyPolicyHolder.SetActive(false);
        }


        SocietyWikiPanel.SetActive(true);
    }
    /// <summary>
    /// Rebuilds the economy panel: reset holders and buttons, set the hazard and location buttons,
    /// apply one terrain override through an else-if chain, refresh every progress group, then show
    /// the panel. Progress groups run after the terrain override and are set even when their holder
    /// has just been hidden.
    /// </summary>
    public void SetEconomyPolicies(ProvinceSpots district) {
        CloseAllPanels();
        EconomyHolder.SetActive(true);
        RoadHolder.SetActive(true);
        // Defaults for buttons that the terrain overrides change: Han colonists and revenue
        // investigation start hidden, telegraph and its link start shown.
        EconomyHanColonistsBtn.gameObject.SetActive(false);
        EconomyRevenueInvestigationOfficeBtn.gameObject.SetActive(false);
        EconomyTelegraphBtn.gameObject.SetActive(true);
        TelegraphLink.SetActive(true);

        // Hidden first and reshown only for railway districts, so a previous railway district
        // cannot leave it visible.
        Rails.SetActive(false);

        if(district.Railways) {
            Rails.SetActive(true);
        }

        // Road menders appear only while road progress is strictly between 0 and 100: 60 shows the
        // button; 0 or 100 hides it.
        if(district.progression_Routes > 0 && district.progression_Routes < 100) {
            PressGangRoadMendersBtn.gameObject.SetActive(true);
        }
        else{
            PressGangRoadMendersBtn.gameObject.SetActive(false);
        }

        // All five conditions must hold: turn below 346, White Russians present, a faction with
        // recruitWhiteRussians, a province other than Mongolie, and not steppe. Turn 345 can
        // qualify; 346 cannot.
        if(GameSetUp.setup.Turn < 346 && district.WhiteRussians && GameSetUp.setup.PJ.faction.recruitWhiteRussians && district.province != SetUpAssociations.setup.Mongolie && !district.Steppe) {
            WhiteConsulateAidBtn.gameObject.SetActive(true);
        }
        else{
            WhiteConsulateAidBtn.gameObject.SetActive(false);
        }

        // Matched by the exact district name "Harbin".
        if(district.nom == "Harbin") {
            ReclaimCERPresidencyBtn.gameObject.SetActive(true);
        }
        else{
           ReclaimCERPresidencyBtn.gameObject.SetActive(false); 
        }


        // Needs at least five monks: 4 hides the button, 5 shows it.
        if(district.TibetanMonks >= 5 ) {
            MonasteryDonationBtn.gameObject.SetActive(true);
        }
        else{
            MonasteryDonationBtn.gameObject.SetActive(false);
        }


        // Price caps are offered only while the drought countdown is above zero.
        if(district.droughCountDown > 0) {
            CommodityPricesCapBtn.gameObject.SetActive(true);
        }
        else {
            CommodityPricesCapBtn.gameObject.SetActive(false);
        }

        // Relief is offered if any of drought countdown, plague countdown or refugees is above
        // zero; for example refugees 3 with no drought or plague still shows it.
        if(district.droughCountDown > 0 || district.plagueCountDown > 0 || district.Refugees > 0 ) {
            SendReliefsBtn.gameObject.SetActive(true);
        }
        else {
            SendReliefsBtn.gameObject.SetActive(false);
        }
        // Shown for every district except desert, which hides it below.
        CollectNextyearsTaxesBtn.gameObject.SetActive(true);

        // The terrain overrides form an else-if chain, so only the first matching flag applies; a
        // district flagged both Mongol banner and desert gets only the Mongol banner changes and
        // keeps its relief and tax buttons.
        if(district.MongolBanner) {
            EconomyHolder.SetActive(false);
            EconomyHanColonistsBtn.gameObject.SetActive(true);
            PressGangRoadMendersBtn.gameObject.SetActive(false);
        }
        else if (district.Khanate) {
            // Khanate only hides the policy list; roads and the standalone buttons keep their
            // earlier results.
            EconomyHolder.SetActive(false);
        }
        else if(district.Desert) {
            // Desert hides both holders and the consulate, donation, price cap, relief and tax
            // buttons, overriding their earlier tests.
            WhiteConsulateAidBtn.gameObject.SetActive(false);
            MonasteryDonationBtn.gameObject.SetActive(false);
            CommodityPricesCapBtn.gameObject.SetActive(false);
            SendReliefsBtn.gameObject.SetActive(false);
            CollectNextyearsTaxesBtn.gameObject.SetActive(false);
            
            EconomyHolder.SetActive(false);
            RoadHolder.SetActive(false);
        }
        else if(district.TibetanHighlands) {
            // Highlands keep the road list but drop the telegraph, its link and the road menders,
            // and gain the revenue investigation office button.
            EconomyHolder.SetActive(false);
            EconomyRevenueInvestigationOfficeBtn.gameObject.SetActive(true);
            RoadHolder.SetActive(true);
            EconomyTelegraphBtn.gameObject.SetActive(false);
            PressGangRoadMendersBtn.gameObject.SetActive(false);
            TelegraphLink.SetActive(false);
        }

        //-- Road building
        if(district.progression_Routes >= 100) {
           EconomyRoadBuildingCheck.SetActive(true);
        }
        else{
           EconomyRoadBuildingCheck.SetActive(false);
        }
        // Road progress also drives the road menders button above, with the same
        // strictly-between-0-and-100 range as this arrow.
        if(district.progression_Routes > 0 && district.progression_Routes < 100) {
            EconomyRoadBuildingArrow.SetActive(true);
            txtEconomyRoadBuilding.text = (district.progression_Routes.ToString() + "%");
        }
        else{
            EconomyRoadBuildingArrow.SetActive(false);
        }

        //-- Telegraph
        if(district.progression_Telegraph >= 100) {
           EconomyTelegraphCheck.SetActive(true);
        }
        else{
           EconomyTelegraphCheck.SetActive(false);
        }
        if(district.progression_Telegraph > 0 && district.progression_Telegraph < 100) {
            EconomyTelegraphArrow.SetActive(true);
            txtEconomyTelegraph.text = (district.progression_Telegraph.ToString() + "%");
        }
        else{
            EconomyTelegraphArrow.SetActive(false);
        }

        // --- Opium culture
        if(district.progression_CultureOpium >= 100) {
           EconomyPromoteOpiumCultureCheck.SetActive(true);
        }
        else{
           EconomyPromoteOpiumCultureCheck.SetActive(false);
        }
        if(district.progression_CultureOpium > 0 && district.progression_CultureOpium < 100) {
            EconomyPromoteOpiumCultureArrow.SetActive(true);
            txtEconomyPromoteOpiumCulture.text = (district.progression_CultureOpium.ToString() + "%");
        }
        else{
            EconomyPromoteOpiumCultureArrow.SetActive(false);
        }

        // -- chambre de commerce
        if(district.progression_ChambresCommercesDistrict >= 100) {
           EconomychambrecommerceCheck.SetActive(true);
        }
        else{
           EconomychambrecommerceCheck.SetActive(false);
        }
        if(district.progression_ChambresCommercesDistrict > 0 && district.progression_ChambresCommercesDistrict < 100) {
            EconomychambrecommerceArrow.SetActive(true);
            txtEconomychambrecommerce.text = (district.progression_ChambresCommercesDistrict.ToString() + "%");
        }
        else{
            EconomychambrecommerceArrow.SetActive(false);
        }

        // -- systeme bancaire Provincial
        if(district.progression_SystemBancaireProvincial >= 100) {
           EconomyDistrictBankSystemCheck.SetActive(true);
        }
        else{
           EconomyDistrictBankSystemCheck.SetActive(false);
        }
        if(district.progression_SystemBancaireProvincial > 0 && district.progression_SystemBancaireProvincial < 100) {
            EconomyDistrictBankSystemArrow.SetActive(true);
            txtEconomyDistrictBankSystem.text = (district.progression_SystemBancaireProvincial.ToString() + "%");
        }
        else{
            EconomyDistrictBankSystemArrow.SetActive(false);
        }

        //-- uniformisation des mesures
        if(district.progression_PoidsEtMesures >= 100) {
           EconomyUniformisationMesuresCheck.SetActive(true);
        }
        else{
           EconomyUniformisationMesuresCheck.SetActive(false);
        }
        if(district.progression_PoidsEtMesures > 0 && district.progression_PoidsEtMesures < 100) {
            EconomyUniformisationMesuresArrow.SetActive(true);
            txtEconomyUniformisationMesures.text = (district.progression_PoidsEtMesures.ToString() + "%");
        }
        else{
            EconomyUniformisationMesuresArrow.SetActive(false);
        }

        // -- formation des paysans
        if(district.progression_FormationPaysans >= 100) {
           EconomyschoolpaysansCheck.SetActive(true);
        }
        else{
           EconomyschoolpaysansCheck.SetActive(false);
        }
        if(district.progression_FormationPaysans > 0 && district.progression_FormationPaysans < 100) {
            EconomyschoolpaysansArrow.SetActive(true);
            txtEconomyschoolpaysans.text = (district.progression_FormationPaysans.ToString() + "%");
        }
        else{
            EconomyschoolpaysansArrow.SetActive(false);
        }
        // -- agricole
        if(district.progression_AgriculturalExperimentations >= 100) {
           EconomyAgriculturalExperimentationStationCheck.SetActive(true);
        }
        else{
           EconomyAgriculturalExperimentationStationCheck.SetActive(false);
        }
        if(district.progression_AgriculturalExperimentations > 0 && district.progression_AgriculturalExperimentations < 100) {
            EconomyAgriculturalExperimentationStationArrow.SetActive(true);
            txtEconomyAgriculturalExperimentationStation.text = (district.progression_AgriculturalExperimentations.ToString() + "%");
        }
        else{
            EconomyAgriculturalExperimentationStationArrow.SetActive(false);
        }

        // -- electricite et gestion de l'eau
        if(district.progression_WaterBureau >= 100) {
           EconomyWaterCheck.SetActive(true);
        }
        else{
           EconomyWaterCheck.SetActive(false);
        }
        if(district.progression_WaterBureau > 0 && district.progression_WaterBureau < 100) {
            EconomyWaterArrow.SetActive(true);
            txtEconomyWater.text = (district.progression_WaterBureau.ToString() + "%");
        }
        else{
            EconomyWaterArrow.SetActive(false);
        }

        // -- Faire planter des arbres
        if(district.progression_PlanterArbres >= 100) {
           EconomytreeCheck.SetActive(true);
        }
        else{
           EconomytreeCheck.SetActive(false);
        }
        if(district.progression_PlanterArbres > 0 && district.progression_PlanterArbres < 100) {
            EconomytreeArrow.SetActive(true);
            txttree.text = (district.progression_PlanterArbres.ToString() + "%");
        }
        else{
            EconomytreeArrow.SetActive(false);
        }


        // --- Han colonists 
        if(district.progression_HanColonists >= 100) {
           EconomyHanColonistsCheck.SetActive(true);
        }
        else{
           EconomyHanColonistsCheck.SetActive(false);
        }
        // Han colonist progress is refreshed for every district, although its button is shown only
        // for Mongol banner ones.
        if(district.progression_HanColonists > 0 && district.progression_HanColonists < 100) {
            EconomyHanColonistsArrow.SetActive(true);
            txtHanColonists.text = (district.progression_HanColonists.ToString() + "%");
        }
        else{
            EconomyHanColonistsArrow.SetActive(false);
        }
        
        // --- Settling Machuria
        if(GameSetUp.setup.PJ.faction.SettleManchuria) {
           // Both tests are needed: the faction's SettleManchuria flag and a district in Fengtien,
           // Jilin or Heilongjiang; the check, arrow and label are refreshed only when both hold.
           if(district.province == SetUpAssociations.setup.Fengtien || district.province == SetUpAssociations.setup.Jilin || district.province == SetUpAssociations.setup.Heilongjiang) {
               EconomySettlingManchuriaBtn.gameObject.SetActive(true);
               if(district.progression_SettlingManchuria >= 100) {
                    EconomySettlingManchuriaCheck.SetActive(true);
                }
                else{
                    EconomySettlingManchuriaCheck.SetActive(false);
                }
                if(district.progression_SettlingManchuria > 0 && district.progression_SettlingManchuria < 100) {
                    EconomySettlingManchuriaArrow.SetActive(true);
                    txtSettlingManchuria.text = (district.progression_SettlingManchuria.ToString() + "%");
                }
                else{
                    EconomySettlingManchuriaArrow.SetActive(false);
                } 
           }
           else {
                EconomySettlingManchuriaBtn.gameObject.SetActive(false);
           }
        }
        else{
            EconomySettlingManchuriaBtn.gameObject.SetActive(false);
        }
       
        // Revenue investigation office
        if(district.progression_RevenueInvestigationOffice >= 100) {
           EconomyRevenueInvestigationOfficeCheck.SetActive(true);
        }
        else{
           EconomyRevenueInvestigationOfficeCheck.SetActive(false);
        }
        if(district.progression_RevenueInvestigationOffice > 0 && district.progression_RevenueInvestigationOffice < 100) {
            EconomyRevenueInvestigationOfficeArrow.SetActive(true);
            txtRevenueInvestigationOffice.text = (district.progression_RevenueInvestigationOffice.ToString() + "%");
        }
        else{
            EconomyRevenueInvestigationOfficeArrow.SetActive(false);
        }

        EconomyWikiPanel.SetActive(true);
    }
    /// <summary>
    /// Fills the shared foreign and masses panel; masses defaults to false, which selects the
    /// foreign view. Every optional object is hidden first, then one branch turns on what applies
    /// to this district, and the panel is shown last. In the masses view at most one of the Gologs,
    /// mystical, Red Mongols or CCP holders is turned on.
    /// </summary>
    public void SetForeignAndMassPolicies(ProvinceSpots district, bool masses = false) {
        CloseAllPanels();
        ForeignPoliciesHolder.SetActive(true);
        // These resets are needed because the branches below mostly only turn objects on; an
        // object left active from the previous district would otherwise stay visible.
        RedMongolsHolder.SetActive(false);
        GologsHolder.SetActive(false);
        CCPHolder.SetActive(false);
        MysticalHolder.SetActive(false);

        RallyMongolPeople.SetActive(false);

        MassesPromoteNorthernExpedition.SetActive(false);

        AskForeignRelief.SetActive(false);
        SendCerealesHK.SetActive(false);
        
        StrikeCommitteeBranch.SetActive(false);

        Soviet.SetActive(false);

        LinkAPeasantArmies.SetActive(false);
        LinkBPeasantArmies.SetActive(false);
        PeasantSelfDefenceCorps.SetActive(false);
        PunishLandlords.SetActive(false);
        LinkSoviet.SetActive(false);

        if(masses) {
            ForeignPoliciesHolder.SetActive(false);
            // Branch priority: a Gologs faction in a "golok" district wins, then a mystical rebels
            // faction in a district whose owner is not a foreign power, then the general case.
            if(GameSetUp.setup.PJ.faction.Gologs && district.ethnie == "golok") {
                GologsHolder.SetActive(true);
            }
            else if(GameSetUp.setup.PJ.faction.mysticalRebelsFaction && !district.owner.foreignpower) {
                MysticalHolder.SetActive(true);
            }
            else {
                // Mongol banner districts always offer RallyMongolPeople; the Red Mongols holder
                // also needs one of four faction names, matched exactly.
                if(district.MongolBanner) {
                    RallyMongolPeople.SetActive(true);
                    if(GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "FactionMongolPeoplesParty" || GameSetUp.setup.PJ.faction.nom == "factionSovietUnion" || GameSetUp.setup.PJ.faction.nom == "GMDWuhan") {
                        RedMongolsHolder.SetActive(true);
                    }
                }
                else{
                    // The CCP holder needs one of three faction names; FactionMongolPeoplesParty,
                    // accepted for the Red Mongols holder, is not in this list.
                    if(GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionSovietUnion" || GameSetUp.setup.PJ.faction.nom == "GMDWuhan") {
                        if(!district.owner.foreignpower) {
                            CCPHolder.SetActive(true);

                            // Inside turns 769 to 819 the item is shown either way and its check
                            // mirrors NorthernExpeditionPromoted; outside that window the item
                            // stays hidden and the check is left as it was.
                            if(!district.NorthernExpeditionPromoted && GameSetUp.setup.Turn >= 769 && GameSetUp.setup.Turn <= 819) {
                                MassesPromoteNorthernExpedition.SetActive(true);
                                MassesPromoteNorthernExpeditionChecked.SetActive(false);
                            }
                            else if (district.NorthernExpeditionPromoted && GameSetUp.setup.Turn >= 769 && GameSetUp.setup.Turn <= 819) {
                                MassesPromoteNorthernExpedition.SetActive(true);
                                MassesPromoteNorthernExpeditionChecked.SetActive(true);
                            }

                            // All four conditions must hold; the committee's strike and vitality
                            // are read from SetUpAssociations and the alliance from the district
                            // owner's CheckAlliance.
                            if(!district.strikeCommitteeBranche && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite > 0 && district.owner.CheckAlliance(SetUpAssociations.setup.GMD)) {
                                StrikeCommitteeBranch.SetActive(true);

                                if(district.strikeCommitteeBranche) {
                                    StrikeCommitteeBranchChecked.SetActive(true);
                                }
                                else {
                                    StrikeCommitteeBranchChecked.SetActive(false);
                                }
                            }


                            // killLandlords unlocks the peasant army links, self-defence corps,
                            // landlord purge and soviet objects, each check mirroring the matching
                            // district flag.
                            if(GameSetUp.setup.PJ.faction.killLandlords) {
                                
                                LinkAPeasantArmies.SetActive(true);
                                LinkBPeasantArmies.SetActive(true);
                                PeasantSelfDefenceCorps.SetActive(true);
                                PunishLandlords.SetActive(true);
                                LinkSoviet.SetActive(true);
                                Soviet.SetActive(true);

                                if(district.Soviet) {
                                    SovietChecked.SetActive(true);
                                }
                                else {SovietChecked.SetActive(false);
                                }

                                if(district.LandlordsPurged) {PunishLandlordsChecked.SetActive(true);}else {PunishLandlordsChecked.SetActive(false);}
                                if(district.PeasantSelfDefence) {PeasantSelfDefenceCorpsChecked.SetActive(true);}else {PeasantSelfDefenceCorpsChecked.SetActive(false);}


                            }
                                // These completion marks are set for every district that reaches
                                // the CCP holder, with or without killLandlords; each mirrors one
                                // district boolean.
                                if(!district.peasantAssociation) {PeasantAssociationChecked.SetActive(false);}else {PeasantAssociationChecked.SetActive(true);}
                                if(!district.peasantclinic) {peasantclinicChecked.SetActive(false);}else {peasantclinicChecked.SetActive(true);}
                                if(!district.peasantconciliation) {peasantconciliationChecked.SetActive(false);}else {peasantconciliationChecked.SetActive(true);}
                                if(!district.peasantruralschool) {PeasantRuralSchoolChecked.SetActive(false);}else {PeasantRuralSchoolChecked.SetActive(true);}
                                
                                if(district.CCPunion) {DistrictUnionsChecked.SetActive(true);}else {DistrictUnionsChecked.SetActive(false);}
                                if(district.Strike) {DistrictStrikeChecked.SetActive(true);}else {DistrictStrikeChecked.SetActive(false);}
                                if(!district.StrikePickets) {DistrictPicketsChecked.SetActive(false);}else {DistrictPicketsChecked.SetActive(true);}
                                
                                if(!district.CCPcell) {CCPcellChecked.SetActive(false);}else {CCPcellChecked.SetActive(true);}
                                if(!district.CCPoathSecretSociety) {SecretSocietyapprovalChecked.SetActive(false);}else {SecretSocietyapprovalChecked.SetActive(true);}
                                if(!district.WorkersSchools) {WorkersSchoolsChecked.SetActive(false);}else {WorkersSchoolsChecked.SetActive(true);}
                                if(district.ConsumerCooperative) {ConsumerCooperativeChecked.SetActive(true);}else {ConsumerCooperativeChecked.SetActive(false);}
                                
                                


                        }
                        else{
                            // Reached when the district owner is a foreign power; the panel then
                            // opens with every holder hidden.
                            Debug.Log("Y  rien? " + GameSetUp.setup.PJ);
                        }
                    }
                    else{
                        // Reached when the faction is not one of the three names; the panel opens
                        // with every holder hidden, as above.
                        Debug.Log("Y  rien? " + GameSetUp.setup.PJ);
                    }
                }
            }
        }
        else{ // -- Foreign Policies

            // Prints the player faction's relation value with each of five powers, looked up in
            // relationsFaction by that power's faction object, with "%" appended.
            txtRelJapan.text = (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.Japan] + "%");
            txtRelUK.text = (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.UK] + "%");
            txtRelUSA.text = (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.USA] + "%");
            txtRelFrance.text = (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.France] + "%");
            txtRelUSSR.text = (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.URSS] + "%");

            // Foreign relief needs drought, plague or refugees, and is not offered once the
            // district's ForeignRelief flag is set. This tests the drough and plague flags, while
            // the economy panel's relief button tests their countdowns.
            if(district.drough || district.plague || district.Refugees > 0) {
                if(!district.ForeignRelief) {
                    AskForeignRelief.SetActive(true);
                }
            }
            // Grain for Hong Kong needs strike damages of 100 or more, the committee still on
            // strike, and a major port; for example damages of 99 leave it hidden.
            if(VictoryManager.manager.HongKongStrikeDamages >= 100 && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && district.PortMajeur) {
                SendCerealesHK.SetActive(true);
            }
        }
        
        // Shown last, after the branch above has set its contents.
        MassWikiPanel.SetActive(true);



    }
}
