/*
 * Runs the district screen's quick-action buttons. Each private Do...Quick method does one action
 * from ActionsManager for the player in GameSetUp.setup.PJ on the district held in
 * DialoguesActions.conv.ActiveDistrict, always passing false as the third argument. Every method
 * hides its button's tooltip, runs the action, calls SetUp on the same district so the screen is
 * rebuilt from the changed state, and plays the click sound. Most then switch to either the
 * policies panel or the communist activity panel. A few also deactivate their own button, or
 * another object, after the refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Michsky.UI.Dark;
using Ink.Parsed;
using Photon.Pun;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class ProvinceDistrictManager : MonoBehaviour
{
    /// <summary>
    /// Sets the pattern the other handlers follow, in this order: tooltip off, action, SetUp,
    /// sound, then the policies panel.
    /// </summary>
    private void DoVillageAssemblyQuick()
    {
        // The tooltip object is switched off before anything else, so it does not stay open over
        // the panels that open afterwards.
        VillageAssemblyQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        // The acting player and target district come from shared singletons, so both must be set
        // before the button is clicked.
        ActionsManager.manager.VillageAssembly(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        // SetUp runs after the action so the display shows the values the action just changed;
        // calling it earlier would redraw the old state.
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        // The panel is activated before ShowDetailedPolicies is called; the communist panel is
        // left in whatever state it already had.
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Same order as the village assembly handler and ends on the policies panel.
    /// </summary>
    private void DoFormationPaysansQuick()
    {
        FormationPaysansQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.FormationPaysans(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Same sequence as the handlers above, ending on the detailed policies view.
    /// </summary>
    private void DoAgriculturalExperimentationQuick()
    {
        AgriculturalExperimentationQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.AgriculturalExperimentation(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Same sequence, ending on the detailed policies view.
    /// </summary>
    private void DoWaterBureauQuick()
    {
        WaterBureauQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.WaterBureau(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Same sequence; only the button and the ActionsManager method differ.
    /// </summary>
    private void DoFormerMintuanQuick()
    {
        FormerMintuanQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.FormerMintuan(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Handlers of this kind end on the communist panel instead of the policies panel.
    /// </summary>
    private void DoPeasantAssociationQuick()
    {
        PeasantAssociationQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.PeasantAssociation(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        // CommunistPanel is opened and ShowCCPActivity called before PanelPolicies is closed, so
        // the policies panel does not stay open beside it.
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Same communist-panel ending as the peasant association handler.
    /// </summary>
    private void DoConciliationBoardQuick()
    {
        ConciliationBoardQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.ConciliationBoard(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// The button field and the action both use the lower-case ruralSchool spelling, and the method
    /// name follows it.
    /// </summary>
    private void DoruralSchoolQuick()
    {
        ruralSchoolQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.ruralSchool(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Communist-panel ending: CommunistPanel opened, ShowCCPActivity called, PanelPolicies closed.
    /// </summary>
    private void DoPeasantSelfDefenceCorpsQuick()
    {
        PeasantSelfDefenceCorpsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.PeasantSelfDefenceCorps(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Same communist-panel ending as the handlers above.
    /// </summary>
    private void DoPunishLandlordsQuick()
    {
        PunishLandlordsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.PunishLandlords(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Same communist-panel ending; SetUp still runs before the panels change.
    /// </summary>
    private void DoProclaimSovietQuick()
    {
        ProclaimSovietQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.ProclaimSoviet(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Policies-panel ending, the same as the village assembly handler.
    /// </summary>
    private void DoHanColonistsQuick()
    {
        HanColonistsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.HanColonists(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// No panel change follows the sound, so whichever panel was open before the click stays open.
    /// </summary>
    private void DoArbitrateMonasteryConflictsQuick()
    {
        ArbitrateMonasteryConflictsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.ArbitrateMonasteryConflicts(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoReformePoliceQuick()
    {
        ReformePoliceQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.ReformePolice(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending, the same as the police reform handler.
    /// </summary>
    private void DoIncreasePoliceForcesQuick()
    {
        IncreasePoliceForcesQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.IncreasePoliceForces(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoReformeJusticeQuick()
    {
        ReformeJusticeQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.ReformeJustice(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoFormationMagistratsQuick()
    {
        FormationMagistratsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.FormationMagistrats(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Like the monastery handler, it stops after the sound and leaves the panels as they were.
    /// </summary>
    private void DoAntiSmugglingBrigadeQuick()
    {
        AntiSmugglingBrigadeQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.AntiSmugglingBrigade(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoWooLamasQuick()
    {
        WooLamasQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.WooLamas(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// No panel switch after the refresh; the current panel stays.
    /// </summary>
    private void DoCampagneAnciennesCoutumesQuick()
    {
        CampagneAnciennesCoutumesQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.CampagneAnciennesCoutumes(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoPrimarySchoolingQuick()
    {
        PrimarySchoolingQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.PrimarySchooling(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// The button field is spelled Secundary but the ActionsManager method is SecondarySchooling,
    /// so a search for one spelling does not find the other.
    /// </summary>
    private void DoSecundarySchoolingQuick()
    {
        SecundarySchoolingQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.SecondarySchooling(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // Ends on the sound with no panel change.
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoGirlsVocationalSchoolsQuick()
    {
        GirlsVocationalSchoolsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.GirlsVocationalSchools(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoRevenueInvestigationOfficeQuick()
    {
        RevenueInvestigationOfficeQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.RevenueInvestigationOffice(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoRoadBuildingQuick()
    {
        RoadBuildingQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.RoadBuilding(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoDistrictChamberCommerceQuick()
    {
        DistrictChamberCommerceQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.DistrictChamberCommerce(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending, even though the other local-force actions in this file end
    /// differently.
    /// </summary>
    private void DoRaiseMerchantMilitiaQuick()
    {
        RaiseMerchantMilitiaQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.RaiseMerchantMilitia(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Policies-panel ending.
    /// </summary>
    private void DoDistrictBankSystemQuick()
    {
        DistrictBankSystemQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.DistrictBankSystem(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// No panel change after the refresh.
    /// </summary>
    private void DoTelegraphQuick()
    {
        TelegraphQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.Telegraph(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Communist-panel ending, with PanelPolicies closed last.
    /// </summary>
    private void DoCreateDistrictPartyCellQuick()
    {
        CreateDistrictPartyCellQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.CreateDistrictPartyCell(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Communist-panel ending, the same as the party cell handler.
    /// </summary>
    private void DoCreateDistrictWorkersSchoolQuick()
    {
        CreateDistrictWorkersSchoolQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.CreateDistrictWorkersSchool(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    
    /// <summary>
    /// Communist-panel ending.
    /// </summary>
    private void DoCreateDistrictUnionsQuick()
    {
        CreateDistrictUnionsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.CreateDistrictUnions(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// Communist-panel ending.
    /// </summary>
    private void DoDistrictPicketsQuick()
    {
        DistrictPicketsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.DistrictPickets(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
        PanelPolicies.SetActive(false);
    }

    /// <summary>
    /// One of the handlers that also hide their own button after the refresh.
    /// </summary>
    private void DoSmugglingriflesQuick()
    {
        SmugglingriflesQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.Smugglingrifles(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // This runs after SetUp, and the last SetActive call wins, so the button stays hidden even
        // if SetUp had switched it on.
        SmugglingriflesQuick.gameObject.SetActive(false);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Hides its own button after the refresh, in the same way as the rifles handler.
    /// </summary>
    private void DoAskForeignReliefQuick()
    {
        AskForeignReliefQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.AskForeignRelief(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // Placed after SetUp for the same reason: a later SetActive overrides any visibility SetUp
        // just gave the button.
        AskForeignReliefQuick.gameObject.SetActive(false);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Hides its own button after the refresh; no panel change.
    /// </summary>
    private void DoSendReliefsQuick()
    {
        SendReliefsQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.SendReliefs(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // Deactivated after SetUp so the button's hidden state is not overwritten by the refresh
        // that just ran.
        SendReliefsQuick.gameObject.SetActive(false);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Ends after the sound; the button stays visible and the panels are unchanged.
    /// </summary>
    private void DoStrikeCommitteeBranchQuick()
    {
        StrikeCommitteeBranchQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.StrikeCommitteeBranch(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Hides its own button and opens the communist panel, but unlike the other communist-panel
    /// handlers it does not close PanelPolicies.
    /// </summary>
    private void DoPropagandaToMassesQuick()
    {
        PropagandaToMassesQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.PropagandaToMasses(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        PropagandaToMassesQuick.gameObject.SetActive(false);
        SoundManager.manager.MakeClicSound();
        // PanelPolicies is not touched here, so if it was open it stays open beside
        // CommunistPanel.
        CommunistPanel.SetActive(true);
        ShowCCPActivity();
    }

    /// <summary>
    /// Hides a separate object, SuperviseDistrict, not the SuperviseDistrictQuick button whose
    /// tooltip was closed.
    /// </summary>
    private void DoSuperviseDistrictQuick()
    {
        SuperviseDistrictQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.SuperviseDistrict(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // Runs after SetUp, so this object stays hidden whatever SetUp set for it.
        SuperviseDistrict.SetActive(false);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Like the supervise handler, it hides a separate GameObject that shares the button's name
    /// without the Quick suffix.
    /// </summary>
    private void DoSpiritSoldiersLeafletsAndSlogansQuick()
    {
        SpiritSoldiersLeafletsAndSlogansQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // Placed after SetUp so the refresh cannot leave this object visible.
        SpiritSoldiersLeafletsAndSlogans.SetActive(false);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Ends on the sound with no panel or visibility changes.
    /// </summary>
    private void DoAbolishBegQuick()
    {
        AbolishBegQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.AbolishBeg(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Hides the separate GolokPlotRebellion object, not the quick button.
    /// </summary>
    private void DoGolokPlotRebellionQuick()
    {
        GolokPlotRebellionQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.GolokPlotRebellion(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        // Placed after SetUp, in the same order as the other handlers that hide an object.
        GolokPlotRebellion.SetActive(false);
        SoundManager.manager.MakeClicSound();
    }


    /// <summary>
    /// Space(5) adds a small vertical gap above these fields in the Unity inspector.
    /// </summary>
    [Space(5)]
    public List<GameObject> listeactions = new List<GameObject>();
    /// <summary>
    /// Both lists are initialised empty, so they are never null even when no objects are assigned.
    /// </summary>
    public List<GameObject> listeactionsdisabled = new List<GameObject>();



    
    
    /// <summary>
    /// Unity calls Update once per frame while the component is enabled; the body is empty, so the
    /// handlers in this file refresh the display only through their SetUp calls.
    /// </summary>
    void Update()
    {
       
    }

}
