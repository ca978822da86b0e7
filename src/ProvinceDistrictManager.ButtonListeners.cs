/*
 * Hooks each button of the province and district panel to its handler when Unity calls Start on
 * this component. Each click then goes straight to a member of this class, so the buttons carry no
 * logic of their own. AddListener adds to any listeners already on a button and replaces none of
 * them. If Start ran a second time, each handler would fire twice per click.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class ProvinceDistrictManager : MonoBehaviour
{
    // Here is where we can hook buttons functions to... buttons.
    void Start()

    {
        // Registrations run from top to bottom. If any button field is unassigned, the call on it
        // throws a NullReferenceException and every registration after it is skipped. Only the
        // buttons above that point would then respond.
        BtnClose.onClick.AddListener(ClosePanel);

        // This close button goes to ResetCurrentActionType rather than ClosePanel, so it returns
        // to the action menu and leaves the panel open.
        BtnCloseToActionMenu.onClick.AddListener(ResetCurrentActionType);

        RessourceDetailsBtn.onClick.AddListener(ShowDetailedRessources);

        PolicyDetailsBtn.onClick.AddListener(ShowDetailedPolicies);



        Ricebowl.onClick.AddListener(ExplainSupply);
        BanditryBtn.onClick.AddListener(Explainbanditry);

        // to compartimentalize
        DefenceBtn.onClick.AddListener(delegate { instantiateActionsDefence(false); });
        // onClick only accepts a parameterless action, so these category buttons use anonymous
        // delegates to pass the fixed argument false. Clicking SocietyBtn, for example, always
        // runs instantiateActionsSociety(false) and never the true variant.
        SocietyBtn.onClick.AddListener(delegate { instantiateActionsSociety(false); });
        EconomyBtn.onClick.AddListener(delegate { instantiateActionsEconomy(false); });
        ForeignBtn.onClick.AddListener(delegate { instantiateActionsForeign(false); });
        MassesBtn.onClick.AddListener(delegate { instantiateActionsMasses(false); });

        BtnNextDistrict.onClick.AddListener(NextDistrict);
        BtnPreviousDistrict.onClick.AddListener(PreviousDistrict);
        EnterCityBtn.onClick.AddListener(OpenCity);



        // TroupeA and TroupeB are not Button fields, so their Button component is fetched here. If
        // GetComponent finds none, it returns null, and the AddListener call throws and stops the
        // rest of Start.
        TroupeA.GetComponent<Button>().onClick.AddListener(OpenUnitPanelA);
        TroupeB.GetComponent<Button>().onClick.AddListener(OpenUnitPanelB);


        // DefileTextUp and DefileTextDown handle the text, while ArrowUp and ArrowDown below use
        // the separate DefileActionsUp and DefileActionsDown handlers.
        DefileTextUp.onClick.AddListener(DefileUp);
        DefileTextDown.onClick.AddListener(DefileDown);


        OpenReport.onClick.AddListener(DisplayReportsAgain);

        BtnShowProvince.onClick.AddListener(DisplayProvinceDatas);



        ArrowUp.onClick.AddListener(DefileActionsUp);
        ArrowDown.onClick.AddListener(DefileActionsDown);

        // Both buttons call the same ShowCCPActivity with no argument, so that handler cannot tell
        // which of the two was clicked.
        BtnDisplayCommunistActivity.onClick.AddListener(ShowCCPActivity);
        BtnDisplayRepressionActivity.onClick.AddListener(ShowCCPActivity);

        BtnQuickVoyage.onClick.AddListener(QuickTravel);

        BtnSeeOnMap.onClick.AddListener(SeeOnMap);

        // FlagBtn, BtnLeader, GouverneurCharBtn and MonksBtn each open a different panel through
        // their own handler.
        FlagBtn.onClick.AddListener(OpenFactionSCreen);

        BtnLeader.onClick.AddListener(OpenCharPanel);

        GouverneurCharBtn.onClick.AddListener(OpenGovernorCharPanel);

        MonksBtn.onClick.AddListener(OpenMonkPanel);


        // From here on, each quick-action button is bound one-to-one to a handler whose name is Do
        // followed by the button's name. InfoQUickACtions is the exception: it shows help through
        // DisplayAidQuickAction. Blank lines only group related actions and change nothing at
        // runtime.
        InfoQUickACtions.onClick.AddListener(DisplayAidQuickAction);
        WeaponRepareShopQuick.onClick.AddListener(DoWeaponRepareShopQuick);
        DevelopperArsenalQuick.onClick.AddListener(DoDevelopperArsenalQuick);
        Arsenal2Quick.onClick.AddListener(DoArsenal2Quick);
        Arsenal3Quick.onClick.AddListener(DoArsenal3Quick);
        WooPrincesQuick.onClick.AddListener(DoWooPrincesQuick);
        MonasteryDonationQuick.onClick.AddListener(DoMonasteryDonationQuick);

        VillageAssemblyQuick.onClick.AddListener(DoVillageAssemblyQuick);
        FormationPaysansQuick.onClick.AddListener(DoFormationPaysansQuick);
        AgriculturalExperimentationQuick.onClick.AddListener(DoAgriculturalExperimentationQuick);
        WaterBureauQuick.onClick.AddListener(DoWaterBureauQuick);
        FormerMintuanQuick.onClick.AddListener(DoFormerMintuanQuick);
        PeasantAssociationQuick.onClick.AddListener(DoPeasantAssociationQuick);
        ConciliationBoardQuick.onClick.AddListener(DoConciliationBoardQuick);
        ruralSchoolQuick.onClick.AddListener(DoruralSchoolQuick);
        PeasantSelfDefenceCorpsQuick.onClick.AddListener(DoPeasantSelfDefenceCorpsQuick);
        PunishLandlordsQuick.onClick.AddListener(DoPunishLandlordsQuick);
        ProclaimSovietQuick.onClick.AddListener(DoProclaimSovietQuick);
        HanColonistsQuick.onClick.AddListener(DoHanColonistsQuick);
        ArbitrateMonasteryConflictsQuick.onClick.AddListener(DoArbitrateMonasteryConflictsQuick);

        // Police, justice, anti-smuggling and lama actions form their own block of quick bindings.
        ReformePoliceQuick.onClick.AddListener(DoReformePoliceQuick);
        IncreasePoliceForcesQuick.onClick.AddListener(DoIncreasePoliceForcesQuick);
        ReformeJusticeQuick.onClick.AddListener(DoReformeJusticeQuick);
        FormationMagistratsQuick.onClick.AddListener(DoFormationMagistratsQuick);
        AntiSmugglingBrigadeQuick.onClick.AddListener(DoAntiSmugglingBrigadeQuick);
        WooLamasQuick.onClick.AddListener(DoWooLamasQuick);

        CampagneAnciennesCoutumesQuick.onClick.AddListener(DoCampagneAnciennesCoutumesQuick);
        PrimarySchoolingQuick.onClick.AddListener(DoPrimarySchoolingQuick);
        SecundarySchoolingQuick.onClick.AddListener(DoSecundarySchoolingQuick);
        GirlsVocationalSchoolsQuick.onClick.AddListener(DoGirlsVocationalSchoolsQuick);
        RevenueInvestigationOfficeQuick.onClick.AddListener(DoRevenueInvestigationOfficeQuick);

        RoadBuildingQuick.onClick.AddListener(DoRoadBuildingQuick);
        DistrictChamberCommerceQuick.onClick.AddListener(DoDistrictChamberCommerceQuick);
        RaiseMerchantMilitiaQuick.onClick.AddListener(DoRaiseMerchantMilitiaQuick);
        DistrictBankSystemQuick.onClick.AddListener(DoDistrictBankSystemQuick);
        TelegraphQuick.onClick.AddListener(DoTelegraphQuick);

        // These party-cell, school, union and picket quick actions follow the same
        // one-handler-per-button pattern.
        CreateDistrictPartyCellQuick.onClick.AddListener(DoCreateDistrictPartyCellQuick);
        CreateDistrictWorkersSchoolQuick.onClick.AddListener(DoCreateDistrictWorkersSchoolQuick);
        CreateDistrictUnionsQuick.onClick.AddListener(DoCreateDistrictUnionsQuick);
        DistrictPicketsQuick.onClick.AddListener(DoDistrictPicketsQuick);

        SmugglingriflesQuick.onClick.AddListener(DoSmugglingriflesQuick);
        AskForeignReliefQuick.onClick.AddListener(DoAskForeignReliefQuick);
        SendReliefsQuick.onClick.AddListener(DoSendReliefsQuick);
        StrikeCommitteeBranchQuick.onClick.AddListener(DoStrikeCommitteeBranchQuick);
        PropagandaToMassesQuick.onClick.AddListener(DoPropagandaToMassesQuick);
        SuperviseDistrictQuick.onClick.AddListener(DoSuperviseDistrictQuick);
        SpiritSoldiersLeafletsAndSlogansQuick.onClick.AddListener(DoSpiritSoldiersLeafletsAndSlogansQuick);
        AbolishBegQuick.onClick.AddListener(DoAbolishBegQuick);
        // This is the last registration, so a missing button anywhere above leaves
        // GolokPlotRebellionQuick without a listener.
        GolokPlotRebellionQuick.onClick.AddListener(DoGolokPlotRebellionQuick);


    }






}
