/*
 * Sorts the economy actions offered for the selected district (activeDistrict) into an available
 * list and a disabled list, and returns how many are available. Control starts with the travel and
 * direct-tax actions, which do not depend on district type. It then branches on the district's
 * kind (desert, Khanate, Mongol banner, Tibetan highlands, or ordinary) to pick which further
 * buttons are tested. The result of ActionBtn.testInteractable on each candidate decides its list,
 * and some available actions also hide a quick-action slot and switch on a matching quick button.
 * With justcompte set, panel setup and DisplayButtons are skipped, but the lists, the travel costs
 * and the quick buttons are still updated.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public partial class ProvinceDistrictManager : MonoBehaviour
{
    //activation de boutons
    public int instantiateActionsEconomy(bool justcompte = false)
    {
        // In counting mode the communist and policies panels keep their state; otherwise both
        // close and the policy wiki is pointed at this district's economy policies.
        if (!justcompte)
        {
            CommunistPanel.SetActive(false);
            PanelPolicies.SetActive(false);
            // Receives the same activeDistrict that the rest of the method reads, so the wiki and
            // the action lists describe one district.
            policiWiki.SetEconomyPolicies(activeDistrict);
        }

        // Reset in both modes, so even a pure count moves the displayed position back to the first
        // entry.
        ShowIndex = 0;

        if (!justcompte)
        {
            // Opening the panel and tagging it "Economy" are skipped when only counting, so a
            // count leaves the current panel and action type as they were.
            PanelAction.SetActive(true);
            CurrentActionType = "Economy";
        }
        // New lists are built on each call, so entries listed for a previously selected district
        // are dropped, not merged.
        listeactions = new List<GameObject>();
        listeactionsdisabled = new List<GameObject>();
        //voyager
        if (activeDistrict.province != GameSetUp.setup.PJ.Localisation)
        {
            // Travel is offered only when the district lies in a province other than the player's
            // location. The energy cost equals the distance from SetTravelDistance, which is
            // called again for each field that needs it.
            Voyager.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(activeDistrict.province);
            Voyager.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(activeDistrict.province).ToString();
            // Money is charged only beyond a distance of 2. At distance 3 the button costs 3
            // energy and 3 money; at distance 2 it costs 2 energy and 0 money.
            if (ActionsManager.manager.SetTravelDistance(activeDistrict.province) > 2)
            {
                Voyager.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(activeDistrict.province);
                Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = ActionsManager.manager.SetTravelDistance(activeDistrict.province).ToString();
            }
            else
            {
                // The same button object is reused across calls, so setting both the cost and its
                // text to 0 stops a short trip from keeping a money cost written by an earlier,
                // longer one.
                Voyager.GetComponent<ActionBtn>().coutArgent = 0;
                Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = "0";
            }

            // The label joins the translated verb and the translated province name, each passed
            // through I18n.DisplayText.
            Voyager.GetComponent<ActionBtn>().nomaction = I18n.DisplayText("Voyager", true) + " " + I18n.DisplayText(activeDistrict.province.nom, true);
            // Every availability test passes desactivate: false. This keeps testInteractable to a
            // check, so deciding which list an action joins does not change the button itself.
            if (Voyager.GetComponent<ActionBtn>().testInteractable(desactivate: false) == true)
            {
                // Unavailable actions are recorded in listeactionsdisabled, not discarded, so a
                // blocked trip still appears in one of the two lists.
                listeactions.Add(Voyager);
            }
            else
            {
                listeactionsdisabled.Add(Voyager);
            }
        }

        //direct taxe control
        if (activeDistrict.province.postegouverneur != null && activeDistrict.TaxeCollector != GameSetUp.setup.PJ && (GameSetUp.setup.PJ.TestSiJob(activeDistrict.province.postegouverneur)))
        {
            // Direct tax control needs three conditions: the province has a governor post, the
            // player holds that post, and the district's tax collector is not the player. The else
            // branch calls the test again and expects false.
            if (DirectTaxeControl.GetComponent<ActionBtn>().testInteractable(desactivate: false) == true)
            {
                listeactions.Add(DirectTaxeControl);
            }
            else if (DirectTaxeControl.GetComponent<ActionBtn>().testInteractable(desactivate: false) == false)
            {
                listeactionsdisabled.Add(DirectTaxeControl);
            }
        }

        //special districts
        if (!activeDistrict.Desert)
        {
            // Desert districts skip every branch below, so their lists can hold only the travel
            // and direct-tax buttons.
            if (activeDistrict.Khanate == true)
            {
                // White consulate aid needs a turn below 346, White Russians in the district, a
                // player faction allowed to recruit them, a province other than Mongolia, and a
                // district that is not steppe. The ordinary-district branch repeats the same test.
                if (GameSetUp.setup.Turn < 346 && activeDistrict.WhiteRussians == true && GameSetUp.setup.PJ.faction.recruitWhiteRussians == true && activeDistrict.province != SetUpAssociations.setup.Mongolie && !activeDistrict.Steppe)
                {
                    if (WhiteConsulateAid.GetComponent<ActionBtn>().testInteractable(desactivate: false) == true)
                    {
                        listeactions.Add(WhiteConsulateAid);
                    }
                    else
                    {
                        listeactionsdisabled.Add(WhiteConsulateAid);
                    }
                }

                // Road building is offered only while road progress is exactly 0. Once progress
                // starts, the press-gang action below applies until progress reaches 100, and from
                // 100 onward neither is listed.
                if (activeDistrict.progression_Routes == 0 && RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(RoadBuilding);
                    // An available action with a quick button first calls HideSlotActions on its
                    // slot, then switches on its own quick button. Road building and telegraph
                    // share slot 5, so when both are available, slot 5 is hidden again after road
                    // building's quick button was switched on.
                    HideSlotActions(QuickActionsSlot5);
                    RoadBuildingQuick.gameObject.SetActive(true);

                }
                else if (activeDistrict.progression_Routes == 0 && !RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(RoadBuilding);
                }
                // Press gang applies to roads strictly between 0 and 100. Progress 40 lists it;
                // progress 100 does not.
                if (activeDistrict.progression_Routes > 0 && activeDistrict.progression_Routes < 100 && PressGangRoadMenders.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(PressGangRoadMenders);
                }
                else if (activeDistrict.progression_Routes > 0 && activeDistrict.progression_Routes < 100 && !PressGangRoadMenders.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(PressGangRoadMenders);
                }
                // Telegraph needs roads or railways in the district and no telegraph progress yet.
                if ((activeDistrict.Roads || activeDistrict.Railways) && activeDistrict.progression_Telegraph == 0 && Telegraph.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(Telegraph);
                    HideSlotActions(QuickActionsSlot5);

                    TelegraphQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.Roads || activeDistrict.Railways) && activeDistrict.progression_Telegraph == 0 && !Telegraph.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(Telegraph);
                }
                // Relief is offered while a drought or plague countdown is running or refugees are
                // present. It is offered only if foodreliefsent is still false for this district.
                if ((activeDistrict.droughCountDown > 0 || activeDistrict.plagueCountDown > 0 || activeDistrict.Refugees > 0) && !activeDistrict.foodreliefsent && SendReliefs.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(SendReliefs);
                    HideSlotActions(QuickActionsSlot6);

                    SendReliefsQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.droughCountDown > 0 || activeDistrict.plagueCountDown > 0 || activeDistrict.Refugees > 0) && !activeDistrict.foodreliefsent && !SendReliefs.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(SendReliefs);
                }
            }
            else if (activeDistrict.MongolBanner == true)
            {
                // Han colonists need the player's province to differ from Mongolia and colonist
                // progress to be zero. This test reads PJ.province, whereas the travel test
                // compares against PJ.Localisation.
                if (GameSetUp.setup.PJ.province != SetUpAssociations.setup.Mongolie && activeDistrict.progression_HanColonists == 0)
                {
                    if (HanColonists.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                    {
                        listeactions.Add(HanColonists);
                        HideSlotActions(QuickActionsSlot2);
                        HanColonistsQuick.gameObject.SetActive(true);

                    }
                    else if (!HanColonists.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                    {
                        listeactionsdisabled.Add(HanColonists);
                    }
                }
                // Collecting next year's taxes has no district condition, so it is tested in
                // Mongol banner, Tibetan and ordinary districts. Khanate districts never list it.
                if (CollectNextyearsTaxes.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(CollectNextyearsTaxes);
                }
                else if (!CollectNextyearsTaxes.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(CollectNextyearsTaxes);
                }
                // Road and telegraph follow the same rules as in the Khanate branch. Mongol banner
                // districts have no press-gang action, so a road under construction offers nothing
                // here.
                if (activeDistrict.progression_Routes == 0 && RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(RoadBuilding);
                    HideSlotActions(QuickActionsSlot5);
                    RoadBuildingQuick.gameObject.SetActive(true);

                }
                else if (activeDistrict.progression_Routes == 0 && !RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(RoadBuilding);
                }
                if ((activeDistrict.Roads || activeDistrict.Railways) && activeDistrict.progression_Telegraph == 0 && Telegraph.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(Telegraph);
                    HideSlotActions(QuickActionsSlot5);

                    TelegraphQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.Roads || activeDistrict.Railways) && activeDistrict.progression_Telegraph == 0 && !Telegraph.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(Telegraph);
                }

            }
            else if (activeDistrict.TibetanHighlands == true)
            {
                // The highlands branch tests relief, monastery donation, the revenue office,
                // taxes, supervision and road building, but no telegraph or press-gang action.
                if ((activeDistrict.droughCountDown > 0 || activeDistrict.plagueCountDown > 0 || activeDistrict.Refugees > 0) && activeDistrict.foodreliefsent == false && SendReliefs.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(SendReliefs);
                    HideSlotActions(QuickActionsSlot6);

                    SendReliefsQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.droughCountDown > 0 || activeDistrict.plagueCountDown > 0 || activeDistrict.Refugees > 0) && activeDistrict.foodreliefsent == false && !SendReliefs.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(SendReliefs);
                }
                // Monastery donation needs at least five Tibetan monks. With 5 it goes into one of
                // the lists; with 4 it appears in neither.
                if (activeDistrict.TibetanMonks >= 5 && MonasteryDonation.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(MonasteryDonation);
                    HideSlotActions(QuickActionsSlot1);

                    MonasteryDonationQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.TibetanMonks >= 5 && !MonasteryDonation.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(MonasteryDonation);
                }
                // The revenue investigation office is limited to districts of "tibetan" ethnicity,
                // a player faction equal to FactionTibet, and an office not yet started. Its quick
                // button uses slot 4.
                if (activeDistrict.progression_RevenueInvestigationOffice == 0 && activeDistrict.ethnie == "tibetan" && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionTibet)
                {
                    if (RevenueInvestigationOffice.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                    {
                        listeactions.Add(RevenueInvestigationOffice);
                        HideSlotActions(QuickActionsSlot4);

                        RevenueInvestigationOfficeQuick.gameObject.SetActive(true);
                    }
                    else if (!RevenueInvestigationOffice.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                    {
                        listeactionsdisabled.Add(RevenueInvestigationOffice);
                    }
                }
                if (CollectNextyearsTaxes.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(CollectNextyearsTaxes);
                }
                else if (!CollectNextyearsTaxes.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(CollectNextyearsTaxes);
                }
                if (SuperviseDistrict.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(SuperviseDistrict);
                    // Supervision's quick button goes to slot 6 only when the revenue office's
                    // quick button is not active in the hierarchy. Otherwise supervision is listed
                    // without touching any quick slot. Relief, earlier in this branch, also uses
                    // slot 6.
                    if (!RevenueInvestigationOfficeQuick.gameObject.activeInHierarchy)
                    {
                        HideSlotActions(QuickActionsSlot6);

                        SuperviseDistrictQuick.gameObject.SetActive(true);
                    }
                }
                else if (!SuperviseDistrict.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(SuperviseDistrict);
                }
                // Road building in the highlands follows the same zero-progress rule.
                if (activeDistrict.progression_Routes == 0 && RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(RoadBuilding);
                    HideSlotActions(QuickActionsSlot5);
                    RoadBuildingQuick.gameObject.SetActive(true);

                }
                else if (activeDistrict.progression_Routes == 0 && !RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(RoadBuilding);
                }


            }
            else
            {
                // Ordinary districts have the longest set of checks. Their order fixes the order
                // of entries in both lists, and for shared quick slots it fixes the order in which
                // HideSlotActions runs.
                if (GameSetUp.setup.Turn < 346 && activeDistrict.WhiteRussians == true && GameSetUp.setup.PJ.faction.recruitWhiteRussians == true && activeDistrict.province != SetUpAssociations.setup.Mongolie && !activeDistrict.Steppe)
                {
                    if (WhiteConsulateAid.GetComponent<ActionBtn>().testInteractable(desactivate: false) == true)
                    {
                        listeactions.Add(WhiteConsulateAid);
                    }
                    else
                    {
                        listeactionsdisabled.Add(WhiteConsulateAid);
                    }
                }


                // Reclaiming the CER presidency is tied to the district named exactly "Harbin". It
                // is shown only while the player does not hold the "CERpresident" job.
                if (activeDistrict.nom == "Harbin" && !GameSetUp.setup.PJ.TestSiJob("CERpresident") && ReclaimCERPresidency.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(ReclaimCERPresidency);
                }
                else if (activeDistrict.nom == "Harbin" && !GameSetUp.setup.PJ.TestSiJob("CERpresident") && !ReclaimCERPresidency.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(ReclaimCERPresidency);
                }

                //settling manchuria
                if (activeDistrict.province == SetUpAssociations.setup.Fengtien || activeDistrict.province == SetUpAssociations.setup.Jilin || activeDistrict.province == SetUpAssociations.setup.Heilongjiang)
                {
                    // Settling Manchuria is tested only in the Fengtien, Jilin and Heilongjiang
                    // provinces. The faction must have SettleManchuria set, and settlement
                    // progress must be zero or below.
                    if (GameSetUp.setup.PJ.faction.SettleManchuria == true && activeDistrict.progression_SettlingManchuria <= 0 && SettlingManchuria.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                    {
                        listeactions.Add(SettlingManchuria);
                    }
                    else if (GameSetUp.setup.PJ.faction.SettleManchuria == true && activeDistrict.progression_SettlingManchuria <= 0 && !SettlingManchuria.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                    {
                        listeactionsdisabled.Add(SettlingManchuria);
                    }
                }

                if (activeDistrict.TibetanMonks >= 5 && MonasteryDonation.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(MonasteryDonation);
                    HideSlotActions(QuickActionsSlot1);

                    MonasteryDonationQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.TibetanMonks >= 5 && !MonasteryDonation.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(MonasteryDonation);
                }

                // The price cap applies during a drought, and only while the district's
                // CommodityPricesCap flag is still false.
                if (activeDistrict.droughCountDown > 0 && activeDistrict.CommodityPricesCap == false && CommodityPricesCap.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(CommodityPricesCap);
                }
                else if (activeDistrict.droughCountDown > 0 && activeDistrict.CommodityPricesCap == false && !CommodityPricesCap.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(CommodityPricesCap);
                }
                //send reliefs to province
                if ((activeDistrict.droughCountDown > 0 || activeDistrict.plagueCountDown > 0 || activeDistrict.Refugees > 0) && !activeDistrict.foodreliefsent && SendReliefs.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(SendReliefs);
                    HideSlotActions(QuickActionsSlot6);

                    SendReliefsQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.droughCountDown > 0 || activeDistrict.plagueCountDown > 0 || activeDistrict.Refugees > 0) && !activeDistrict.foodreliefsent && !SendReliefs.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(SendReliefs);
                }
                //collect taxes
                if (CollectNextyearsTaxes.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(CollectNextyearsTaxes);
                }
                else if (!CollectNextyearsTaxes.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(CollectNextyearsTaxes);
                }
                //supervise district
                if (SuperviseDistrict.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(SuperviseDistrict);
                    // Supervision takes quick slot 6 only when the SendReliefs action button
                    // itself, not its quick button, is inactive in the hierarchy.
                    if (!SendReliefs.gameObject.activeInHierarchy)
                    {
                        HideSlotActions(QuickActionsSlot6);

                        SuperviseDistrictQuick.gameObject.SetActive(true);
                    }

                }
                else if (!SuperviseDistrict.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(SuperviseDistrict);
                }
                // Opium culture is offered only while its progress is zero or below and the
                // district does not already have OpiumCulture.
                if (activeDistrict.progression_CultureOpium <= 0 && activeDistrict.OpiumCulture == false && PromoteOpiumCulture.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(PromoteOpiumCulture);
                }
                else if (activeDistrict.progression_CultureOpium <= 0 && activeDistrict.OpiumCulture == false && !PromoteOpiumCulture.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(PromoteOpiumCulture);
                }

                //construire camber of Commerce
                if (activeDistrict.progression_ChambresCommercesDistrict <= 0 && DistrictChamberCommerce.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // The chamber of commerce starts a chain: the bank system, uniform measures
                    // and forced loans below all need its progress at 100 or more. At progress 60
                    // none of the four is listed, since 60 is neither zero nor finished.
                    listeactions.Add(DistrictChamberCommerce);
                    HideSlotActions(QuickActionsSlot5);

                    DistrictChamberCommerceQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_ChambresCommercesDistrict <= 0 && !DistrictChamberCommerce.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(DistrictChamberCommerce);
                }
                //Bank System construction               
                if (activeDistrict.progression_SystemBancaireProvincial <= 0 && activeDistrict.progression_ChambresCommercesDistrict >= 100 && DistrictBankSystem.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // The chamber, the bank system, road building and telegraph all use quick slot
                    // 5. When several are available, HideSlotActions runs once per match in that
                    // order.
                    listeactions.Add(DistrictBankSystem);
                    HideSlotActions(QuickActionsSlot5);

                    DistrictBankSystemQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_SystemBancaireProvincial <= 0 && activeDistrict.progression_ChambresCommercesDistrict >= 100 && !DistrictBankSystem.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(DistrictBankSystem);
                }
                //uniformisation of measures
                if (activeDistrict.progression_PoidsEtMesures <= 0 && activeDistrict.progression_ChambresCommercesDistrict >= 100 && UniformisationMesures.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // Uniform measures has no quick button, so it never touches a slot.
                    listeactions.Add(UniformisationMesures);
                }
                else if (activeDistrict.progression_PoidsEtMesures <= 0 && activeDistrict.progression_ChambresCommercesDistrict >= 100 && !UniformisationMesures.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(UniformisationMesures);
                }
                //formation of farmers
                if (activeDistrict.progression_FormationPaysans <= 0 && FormationPaysans.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // Farmer training starts a second chain. Agricultural experiments and the
                    // water bureau need its progress at 100 or more, and tree planting needs the
                    // water bureau at 100 or more. Training, experiments and the bureau all use
                    // quick slot 2.
                    listeactions.Add(FormationPaysans);
                    HideSlotActions(QuickActionsSlot2);

                    FormationPaysansQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_FormationPaysans <= 0 && !FormationPaysans.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(FormationPaysans);
                }
                //creating ag experiments
                if (activeDistrict.progression_AgriculturalExperimentations <= 0 && activeDistrict.progression_FormationPaysans >= 100 && AgriculturalExperimentation.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(AgriculturalExperimentation);
                    HideSlotActions(QuickActionsSlot2);

                    AgriculturalExperimentationQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_AgriculturalExperimentations <= 0 && activeDistrict.progression_FormationPaysans >= 100 && !AgriculturalExperimentation.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(AgriculturalExperimentation);
                }
                //creating water bureau
                if (activeDistrict.progression_WaterBureau <= 0 && activeDistrict.progression_FormationPaysans >= 100 && WaterBureau.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactions.Add(WaterBureau);
                    HideSlotActions(QuickActionsSlot2);

                    WaterBureauQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_WaterBureau <= 0 && activeDistrict.progression_FormationPaysans >= 100 && !WaterBureau.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(WaterBureau);
                }
                //fortifying riverbanks
                if (activeDistrict.progression_PlanterArbres <= 0 && activeDistrict.progression_WaterBureau >= 100 && PlanterArbres.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // Tree planting is the third step: farmer training at 100, then the water
                    // bureau at 100, then this action while its own progress is zero or below.
                    listeactions.Add(PlanterArbres);
                }
                else if (activeDistrict.progression_PlanterArbres <= 0 && activeDistrict.progression_WaterBureau >= 100 && !PlanterArbres.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(PlanterArbres);
                }
                //building road
                if (activeDistrict.progression_Routes == 0 && RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // Road building here uses == 0, while most construction checks above use <= 0.
                    // A negative road progress therefore lists neither road building nor the
                    // press-gang action, which needs progress above 0.
                    listeactions.Add(RoadBuilding);
                    HideSlotActions(QuickActionsSlot5);
                    RoadBuildingQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_Routes == 0 && !RoadBuilding.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(RoadBuilding);
                }

                //press gang road menders
                if (activeDistrict.progression_Routes > 0 && activeDistrict.progression_Routes < 100 && PressGangRoadMenders.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // A road from 1 to 99 lists press gang instead of road building.
                    listeactions.Add(PressGangRoadMenders);
                }
                else if (activeDistrict.progression_Routes > 0 && activeDistrict.progression_Routes < 100 && !PressGangRoadMenders.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(PressGangRoadMenders);
                }
                //advance forced loans
                if (activeDistrict.progression_ChambresCommercesDistrict >= 100 && ForcedLoans.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // Forced loans have no progress value of their own. Once the chamber of
                    // commerce is finished, they are tested on every call.
                    listeactions.Add(ForcedLoans);
                }
                else if (activeDistrict.progression_ChambresCommercesDistrict >= 100 && !ForcedLoans.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(ForcedLoans);
                }
                //setting up telegraph
                if ((activeDistrict.Roads || activeDistrict.Railways) && activeDistrict.progression_Telegraph == 0 && Telegraph.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    // Telegraph is the last slot-5 candidate in this branch, so its
                    // HideSlotActions call runs after those of the chamber, the bank system and
                    // road building.
                    listeactions.Add(Telegraph);
                    HideSlotActions(QuickActionsSlot5);

                    TelegraphQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.Roads || activeDistrict.Railways) && activeDistrict.progression_Telegraph == 0 && !Telegraph.GetComponent<ActionBtn>().testInteractable(desactivate: false))
                {
                    listeactionsdisabled.Add(Telegraph);
                }
            }
        }

        if (!justcompte)
        {
            // Runs only in display mode, and only after both lists are complete for this district.
            DisplayButtons();
        }


        // Only available actions are counted; entries in listeactionsdisabled do not change the
        // return value.
        return listeactions.Count;

    }

}
