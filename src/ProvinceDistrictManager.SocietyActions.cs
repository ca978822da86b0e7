/*
 * Builds the list of Society actions for the selected district and returns how many of them are
 * enabled. The district's kind picks one branch: Khanate, Mongol banner, Tibetan highlands, or
 * everything else. Inside a branch, each candidate action is checked against district progress
 * values and the player's faction. If those conditions hold, its ActionBtn.testInteractable result
 * sends it to listeactions (enabled) or listeactionsdisabled; if they fail, it goes to neither
 * list. Some enabled actions also take over a quick-action slot through HideSlotActions. Display
 * mode then calls DisplayButtons, while count mode returns the count without touching the panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;

public partial class ProvinceDistrictManager : MonoBehaviour
{
	/// <summary>
	/// With justcompte true, the panels, the policy wiki, CurrentActionType and DisplayButtons are
	/// skipped. Quick-slot changes, the LocalPoliticalTakeOver cost update and the opium progress
	/// reset still happen in that mode. The return value is listeactions.Count, so disabled actions
	/// are never counted.
	/// </summary>
	public int instantiateActionsSociety(bool justcompte=false)
    {
        // In display mode only, the Communist and policies panels are hidden and the policy wiki
        // is loaded with the active district's Society policies.
        if (!justcompte)
        {//clear the boards :
            CommunistPanel.SetActive(false);
            PanelPolicies.SetActive(false);

            policiWiki.SetSocietyPolicies(activeDistrict);
        }

        // ShowIndex is reset to 0 in both modes.
        ShowIndex = 0;
        if(!justcompte)
        {
            PanelAction.SetActive(true);
            CurrentActionType = "Society" ;
            
        }

        // New lists are made on every call, so entries left over from a previous district or
        // action type are dropped.
        listeactions = new List<GameObject>();
        listeactionsdisabled = new List<GameObject>();
        // A desert district skips every branch, so both lists stay empty and the method returns 0.
        if (!activeDistrict.Desert)
        {
			// The branches form an else-if chain in this order. A district flagged both Khanate
			// and MongolBanner therefore only gets the Khanate actions.
			if (activeDistrict.Khanate)
			{
				// Each action follows the same pattern: the same precondition is tested twice,
				// once with testInteractable true and once with it false. For example, with
				// progression_AbolishBeg at 0 the action lands in one of the two lists; at 40 it
				// lands in neither.
				if (activeDistrict.progression_AbolishBeg <= 0 && AbolishBeg.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(AbolishBeg);

                    // Slot 6 is handed to the Abolish Beg quick button: HideSlotActions runs on
                    // the slot first, then the quick button is activated.
                    HideSlotActions(QuickActionsSlot6);
                    AbolishBegQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_AbolishBeg <= 0 && AbolishBeg.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(AbolishBeg);
                }

                // The ethnie checks are exact, case-sensitive string comparisons against "Khazak"
                // and "ouighour".
                if (GameSetUp.setup.PJ.faction.Yihewani)
				{
					if (activeDistrict.Hui || activeDistrict.ethnie == "Khazak" || activeDistrict.ethnie == "ouighour")
					{
						if (PromoteIkhwan.GetComponent<ActionBtn>().testInteractable())
						{
							listeactions.Add(PromoteIkhwan);
						}
						else if (PromoteIkhwan.GetComponent<ActionBtn>().testInteractable() == false)
						{
							listeactionsdisabled.Add(PromoteIkhwan);
						}
					}
				}

				// The faction is compared by reference against the Golog and Tibet factions held
				// by SetUpAssociations.setup.
				if (GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionGolog && GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet)
				{
					if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable())
					{
						listeactions.Add(TornDownBuddistTemple);
					}
					else if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable() == false)
					{
						listeactionsdisabled.Add(TornDownBuddistTemple);
					}
				}

                

				// Refugee recruitment needs at least one refugee; a count of 0 or below leaves the
				// action out entirely.
				if (activeDistrict.Refugees > 0 && RecruitRefugeeHenchmen.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(RecruitRefugeeHenchmen);
				}
				else if (activeDistrict.Refugees > 0 && RecruitRefugeeHenchmen.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(RecruitRefugeeHenchmen);
				}
			}
			else if (activeDistrict.MongolBanner)
			{
				if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(TornDownBuddistTemple);
				}
				else if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(TornDownBuddistTemple);
				}
				
				// Wooing lamas depends on the same tornedDownBuddistTemples flag as tearing
				// temples down. Once that flag is true, neither action is offered in a banner
				// district.
				if (activeDistrict.tornedDownBuddistTemples == false && WooLamas.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(WooLamas);

                    HideSlotActions(QuickActionsSlot3);
                    WooLamasQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.tornedDownBuddistTemples == false && WooLamas.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(WooLamas);
				}
				

				if (activeDistrict.Refugees > 0 && RecruitRefugeeHenchmen.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(RecruitRefugeeHenchmen);
				}
				else if (activeDistrict.Refugees > 0 && RecruitRefugeeHenchmen.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(RecruitRefugeeHenchmen);
				}
			}
			else if (activeDistrict.TibetanHighlands)
			{
				// In the highlands, Golog players are excluded through the Gologs flag, not the
				// reference check used in the Khanate branch, and the Tibet faction is excluded by
				// reference.
				if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable() && GameSetUp.setup.PJ.faction.Gologs == false && GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet)
				{
					listeactions.Add(TornDownBuddistTemple);
				}
				else if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable() == false && GameSetUp.setup.PJ.faction.Gologs == false && GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet)
				{
					listeactionsdisabled.Add(TornDownBuddistTemple);
				}

				// More than five monks are required: exactly 5 does not qualify, 6 does.
				if (activeDistrict.TibetanMonks > 5 && ArbitrateMonasteryConflicts.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(ArbitrateMonasteryConflicts);

                    HideSlotActions(QuickActionsSlot2);
                    ArbitrateMonasteryConflictsQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.TibetanMonks > 5 && ArbitrateMonasteryConflicts.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(ArbitrateMonasteryConflicts);
				}


			}
            else
            {
                // Governorship can be reclaimed only in the province capital of a province the
                // player's faction owns. The player must not already hold the governor post, and
                // the faction must be neither the mystical-rebels faction nor one that recruits
                // White Russians.
                if (GameSetUp.setup.PJ.faction.mysticalRebelsFaction == false && GameSetUp.setup.PJ.faction.recruitWhiteRussians == false && activeDistrict.CapitaleProvince && activeDistrict.province.owner == GameSetUp.setup.PJ.faction && GameSetUp.setup.PJ.TestSiJob(activeDistrict.province.postegouverneur) == false)
                {
                    if (ReclaimGovernorship.GetComponent<ActionBtn>().testInteractable())
                    {
                        listeactions.Add(ReclaimGovernorship);
                    }
                    else if (ReclaimGovernorship.GetComponent<ActionBtn>().testInteractable() == false)
                    {
                        listeactionsdisabled.Add(ReclaimGovernorship);
                    }
                }

                // The takeover is offered only when the player is not the district's tax
                // collector.
                if (activeDistrict.TaxeCollector != GameSetUp.setup.PJ)
				{
					// The influence cost grows with commerce tax revenue: a revenue of 25 gives 10
					// + 25 = 35. The cost and its label are set before testInteractable is called.
					LocalPoliticalTakeOver.GetComponent<ActionBtn>().coutInfluence = 10 + (activeDistrict.revenusTaxesCommerce);
					LocalPoliticalTakeOver.GetComponent<ActionBtn>().txtscoreInfluence.text = LocalPoliticalTakeOver.GetComponent<ActionBtn>().coutInfluence.ToString();
					if (LocalPoliticalTakeOver.GetComponent<ActionBtn>().testInteractable())
					{
						listeactions.Add(LocalPoliticalTakeOver);
					}
					else if (LocalPoliticalTakeOver.GetComponent<ActionBtn>().testInteractable() == false)
					{
						listeactionsdisabled.Add(LocalPoliticalTakeOver);
					}
				}


				if (activeDistrict.Refugees > 0 && RecruitRefugeeHenchmen.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(RecruitRefugeeHenchmen);
				}
				else if (activeDistrict.Refugees > 0 && RecruitRefugeeHenchmen.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(RecruitRefugeeHenchmen);
				}

				if (GameSetUp.setup.PJ.faction.Yihewani)
				{
					if (activeDistrict.Hui || activeDistrict.ethnie == "Khazak" || activeDistrict.ethnie == "ouighour")
					{
						if (PromoteIkhwan.GetComponent<ActionBtn>().testInteractable())
						{
							listeactions.Add(PromoteIkhwan);
						}
						else if (PromoteIkhwan.GetComponent<ActionBtn>().testInteractable() == false)
						{
							listeactionsdisabled.Add(PromoteIkhwan);
						}
					}
				}

				if (activeDistrict.TibetanMonks > 5 && ArbitrateMonasteryConflicts.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(ArbitrateMonasteryConflicts);

                    HideSlotActions(QuickActionsSlot2);
                    ArbitrateMonasteryConflictsQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.TibetanMonks > 5 && ArbitrateMonasteryConflicts.GetComponent<ActionBtn>().testInteractable() == false)
				{
					listeactionsdisabled.Add(ArbitrateMonasteryConflicts);
				}

				// Self-government appears only if the faction allows self-autonomy and the
				// district does not already have it.
				if (activeDistrict.selfgovernment == false && GameSetUp.setup.PJ.faction.selfautonomy && SelfGovernment.GetComponent<ActionBtn>().testInteractable())
				{
					listeactions.Add(SelfGovernment);
				}
                else if (activeDistrict.selfgovernment == false && GameSetUp.setup.PJ.faction.selfautonomy && SelfGovernment.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(SelfGovernment);
                }

                // Here only a progress of exactly 0 counts as not started. Some other checks in
                // this method use <= 0 instead.
                if (activeDistrict.progression_ReviveConfuceanLegacy == 0 && ReviveConfucianLegacy.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(ReviveConfucianLegacy);
                }
                else if (activeDistrict.progression_ReviveConfuceanLegacy == 0 && ReviveConfucianLegacy.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(ReviveConfucianLegacy);
                }

                // Slot 4 is shared by several actions in this branch. Each qualifying one calls
                // HideSlotActions on it and then activates its own quick button. The order of
                // these blocks therefore decides which call comes last.
                if (activeDistrict.progression_CampagneAncienneCoutumes == 0 && CampagneAnciennesCoutumes.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(CampagneAnciennesCoutumes);

                    HideSlotActions(QuickActionsSlot4);
                    CampagneAnciennesCoutumesQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_CampagneAncienneCoutumes == 0 && CampagneAnciennesCoutumes.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(CampagneAnciennesCoutumes);
                }

                if (activeDistrict.progression_PrimarySchooling == 0 && PrimarySchooling.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(PrimarySchooling);

                    HideSlotActions(QuickActionsSlot4);
                    PrimarySchoolingQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_PrimarySchooling == 0 && PrimarySchooling.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(PrimarySchooling);
                }

                // Secondary schooling needs primary schooling at 100 or more. With primary at 60,
                // secondary is in neither list.
                if (activeDistrict.progression_PrimarySchooling >= 100 && activeDistrict.progression_SecondarySchooling == 0 && SecundarySchooling.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(SecundarySchooling);

                    HideSlotActions(QuickActionsSlot4);
                    SecundarySchoolingQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_PrimarySchooling >= 100 && activeDistrict.progression_SecondarySchooling == 0 && SecundarySchooling.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(SecundarySchooling);
                }

                if (GameSetUp.setup.PJ.faction.Gologs == false)
                {
                    if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable())
                    {
                        listeactions.Add(TornDownBuddistTemple);
                    }
                    else if (activeDistrict.tornedDownBuddistTemples == false && TornDownBuddistTemple.GetComponent<ActionBtn>().testInteractable() == false)
                    {
                        listeactionsdisabled.Add(TornDownBuddistTemple);
                    }
                }

                // Girls' vocational schools unlock when either the old-customs campaign or primary
                // schooling has reached 100.
                if ((activeDistrict.progression_CampagneAncienneCoutumes >= 100 || activeDistrict.progression_PrimarySchooling >= 100) && activeDistrict.progression_ScolariserFemmes1 <= 0 && GirlsVocationalSchools.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(GirlsVocationalSchools);

                    HideSlotActions(QuickActionsSlot4);
                    GirlsVocationalSchoolsQuick.gameObject.SetActive(true);
                }
                else if ((activeDistrict.progression_CampagneAncienneCoutumes >= 100 || activeDistrict.progression_PrimarySchooling >= 100) && activeDistrict.progression_ScolariserFemmes1 <= 0 && GirlsVocationalSchools.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(GirlsVocationalSchools);
                }

                // The virtue campaign unlocks when either the Confucian revival or the old-customs
                // campaign has reached 100.
                if ((activeDistrict.progression_ReviveConfuceanLegacy >= 100 || activeDistrict.progression_CampagneAncienneCoutumes >= 100) && activeDistrict.progression_CampagneVertu <= 0 && CampaignVirtueHarmony.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(CampaignVirtueHarmony);
                }
                else if ((activeDistrict.progression_ReviveConfuceanLegacy >= 100 || activeDistrict.progression_CampagneAncienneCoutumes >= 100) && activeDistrict.progression_CampagneVertu <= 0 && CampaignVirtueHarmony.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(CampaignVirtueHarmony);
                }

                // Opium action: it needs the virtue campaign at 100 or more and an active opium
                // plague. At progress 0 it is sorted normally. At exactly 100 the progress is
                // reset to 0 and the action is offered again. Any other value, such as 50, keeps
                // it out of both lists.
                if (activeDistrict.progression_CampagneVertu >= 100 && activeDistrict.OpiumPlague && activeDistrict.progression_LutteConsommationOpium == 0 && LutteconsommationOpium.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(LutteconsommationOpium);
                }
                else if (activeDistrict.progression_CampagneVertu >= 100 && activeDistrict.OpiumPlague && activeDistrict.progression_LutteConsommationOpium == 0 && LutteconsommationOpium.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(LutteconsommationOpium);
                }
                else if (activeDistrict.progression_CampagneVertu >= 100 && activeDistrict.OpiumPlague && activeDistrict.progression_LutteConsommationOpium == 100 && LutteconsommationOpium.GetComponent<ActionBtn>().testInteractable())
                {
                    // This reset writes to the district itself, so it also happens in count mode.
                    activeDistrict.progression_LutteConsommationOpium = 0;
                    listeactions.Add(LutteconsommationOpium);
                }
                else if (activeDistrict.progression_CampagneVertu >= 100 && activeDistrict.OpiumPlague && activeDistrict.progression_LutteConsommationOpium == 100 && LutteconsommationOpium.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    activeDistrict.progression_LutteConsommationOpium = 0;
                    listeactionsdisabled.Add(LutteconsommationOpium);
                }

                // Village assembly also claims slot 2. In this branch it runs after the monastery
                // block, so its HideSlotActions call comes after the monastery one.
                if (activeDistrict.progression_AssembleesVillageoises <= 0 && VillageAssembly.GetComponent<ActionBtn>().testInteractable())
                {
                    listeactions.Add(VillageAssembly);

                    HideSlotActions(QuickActionsSlot2);
                    VillageAssemblyQuick.gameObject.SetActive(true);
                }
                else if (activeDistrict.progression_AssembleesVillageoises <= 0 && VillageAssembly.GetComponent<ActionBtn>().testInteractable() == false)
                {
                    listeactionsdisabled.Add(VillageAssembly);
                }
            }

           
        }
        // Count mode returns here, before DisplayButtons, so no buttons are drawn.
        if (justcompte == true)
        {
            return listeactions.Count;

        }
        // DisplayButtons runs only after both lists are fully built.
        DisplayButtons();
        return listeactions.Count;
    }
}
