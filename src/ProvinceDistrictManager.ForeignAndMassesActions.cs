/*
 * Builds the foreign-relations and mass-organisation action menus for the active district. Both
 * methods follow the same path. On a real opening they hide the communist and policies panels,
 * refresh the policy wiki and open the action panel. They then rebuild listeactions and
 * listeactionsdisabled from scratch, sorting each candidate button by its
 * ActionBtn.testInteractable result, and which candidates are considered depends on the player
 * faction, district flags and faction relations. With justcompte true the panels and
 * DisplayButtons are skipped and only the shared lists and the enabled count are produced, though
 * quick-slot buttons are still switched on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon;
using UnityEngine.AddressableAssets;
using Photon.Pun;
using UnityEngine.SceneManagement;
using static MobileTouch;
public partial class ProvinceDistrictManager : MonoBehaviour
{
    /// <summary>
    /// Fills the shared action lists with foreign-power actions for activeDistrict and returns the
    /// number of enabled ones. Passing justcompte true skips the panels, the tutorial tip and the
    /// button display, but the two lists, ShowIndex and quick slot 6 are still updated.
    /// </summary>
    public int instantiateActionsForeign(bool justcompte = false)
    {
        if (!justcompte)
        {
            // These panels are hidden only when the menu is really being opened, so a count-only
            // call leaves the current screen untouched.
            CommunistPanel.SetActive(false);
            PanelPolicies.SetActive(false);
            // The second argument is false here and true in instantiateActionsMasses; that is the
            // only difference between the two wiki calls.
            policiWiki.SetForeignAndMassPolicies(activeDistrict, false);
        }
        // sets up the manager for foreign actions
        if (GameSetUp.setup.headOnTips && !justcompte && !TutoManager.manager.headOnForeignTipDone)
        {
            // The flag is set before the panel is shown, so the foreign-powers tip appears at most
            // once, and only when headOnTips is on and this is not a count-only call.
            TutoManager.manager.headOnForeignTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("headonForeignPowersTitle", true);
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("headonForeignPowers", true);
        }
        // ShowIndex is reset on every call, count-only calls included.
        ShowIndex = 0;
        if (!justcompte)
        {
            PanelAction.SetActive(true);
            // CurrentActionType records which menu is open; the masses menu sets OrganizeMasses
            // instead.
            CurrentActionType = "ForeignRelations";
        }
        // New list objects replace the old ones rather than clearing them, so code still holding
        // the previous lists keeps their old contents. listeactions gets candidates whose
        // testInteractable check passed, and listeactionsdisabled gets candidates that were
        // eligible but failed it.
        listeactions = new List<GameObject>();
        listeactionsdisabled = new List<GameObject>();
        // Foreign relief and every power-specific action are offered only when the player faction
        // is none of factionCommuniste, factionSovietUnion or GMDWuhan and the GMDWuhan
        // association has killLandlords set. The Hong Kong cereal action further down sits outside
        // this gate.
        if ((GameSetUp.setup.PJ.faction.nom != "factionCommuniste") && (GameSetUp.setup.PJ.faction.nom != "factionSovietUnion") && (GameSetUp.setup.PJ.faction.nom != "GMDWuhan") && (SetUpAssociations.setup.GMDWuhan.killLandlords))
        {
            //foreign relief against disasters
            if (activeDistrict.drough || activeDistrict.plague || activeDistrict.Refugees > 0)
            {
                // Relief is considered for drought, plague or any refugee count above 0, but only
                // while ForeignRelief is not already active in the district.
                if (!activeDistrict.ForeignRelief && AskForeignRelief.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(AskForeignRelief);
                    // Slot 6 goes through HideSlotActions before the relief quick button is
                    // switched on; this runs on count-only calls too.
                    HideSlotActions(QuickActionsSlot6);
                    AskForeignReliefQuick.gameObject.SetActive(true);
                }
            }
            // Same condition as the block above, repeated to file the failing case. When
            // ForeignRelief is already true the relief action lands in neither list.
            if (activeDistrict.drough || activeDistrict.plague || activeDistrict.Refugees > 0)
            {

                if (!activeDistrict.ForeignRelief && !AskForeignRelief.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactionsdisabled.Add(AskForeignRelief);
                }
            }

            //USA
            if (GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet)
            {
                // Exploitation rights are considered only while the district has no foreign
                // interest. When CheckIfForeignInterest returns true neither branch matches, so
                // the action is left out of both lists rather than shown disabled.
                if (!activeDistrict.CheckIfForeignInterest() && GiveExplotationsRightsToForeignersUSA.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(GiveExplotationsRightsToForeignersUSA);
                }
                else if (!activeDistrict.CheckIfForeignInterest() && !GiveExplotationsRightsToForeignersUSA.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactionsdisabled.Add(GiveExplotationsRightsToForeignersUSA);
                }
                // Relations of 50 or more unlock borrowing and, in a major port or smuggling hub,
                // light weapons. Relations of 75 or more add heavy weapons in the same kinds of
                // district. For example, relations of 60 in a district that is neither a port nor
                // a hub yield only the borrowing action.
                if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.USA] >= 50)
                {
                    if (BorrowMoneyToUSACapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(BorrowMoneyToUSACapitalists);
                    }
                    else if (!BorrowMoneyToUSACapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(BorrowMoneyToUSACapitalists);
                    }
                    // Weapons purchases need a major port or a smuggling hub; any other district
                    // gets borrowing alone from this tier.
                    if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                    {
                        if (BuyLightWeaponsUSA.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(BuyLightWeaponsUSA);
                        }
                        else if (!BuyLightWeaponsUSA.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(BuyLightWeaponsUSA);
                        }
                    }
                }
                // The 75 check is separate from the 50 block, but any value reaching 75 also
                // passes 50, so heavy weapons are never evaluated without borrowing and light
                // weapons being evaluated too.
                if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.USA] >= 75)
                {
                    if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                    {
                        if (BuyHeavyWeaponsUSA.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(BuyHeavyWeaponsUSA);
                        }
                        else if (!BuyHeavyWeaponsUSA.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(BuyHeavyWeaponsUSA);
                        }
                    }
                }
            }

            //UK
            if (!activeDistrict.CheckIfForeignInterest() && GiveExplotationsRightsToForeignersUK.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(GiveExplotationsRightsToForeignersUK);
            }
            else if (!activeDistrict.CheckIfForeignInterest() && !GiveExplotationsRightsToForeignersUK.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactionsdisabled.Add(GiveExplotationsRightsToForeignersUK);
            }
            // UK relations gate the same borrow and weapons actions with the same 50 and 75
            // thresholds. Unlike the other three powers, this section runs for every faction that
            // passes the outer gate, Tibet included.
            if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.UK] >= 50)
            {

                if (BorrowMoneyToUKCapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(BorrowMoneyToUKCapitalists);
                }
                else if (!BorrowMoneyToUKCapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactionsdisabled.Add(BorrowMoneyToUKCapitalists);
                }
                if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                {
                    if (BuyLightWeaponsUK.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(BuyLightWeaponsUK);
                    }
                    else if (!BuyLightWeaponsUK.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(BuyLightWeaponsUK);
                    }
                }

            }
            if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.UK] >= 75)
            {
                if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                {
                    if (BuyHeavyWeaponsUK.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(BuyHeavyWeaponsUK);
                    }
                    else if (!BuyHeavyWeaponsUK.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(BuyHeavyWeaponsUK);
                    }
                }
            }

            // Japan
            if (GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet)
            {
                // Japan follows the USA pattern: no exploitation rights once a foreign interest
                // exists, then the 50 and 75 relation tiers read from its own relationsFaction
                // entry.
                if (!activeDistrict.CheckIfForeignInterest() && GiveExplotationsRightsToForeignersJapan.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(GiveExplotationsRightsToForeignersJapan);
                }
                else if (!activeDistrict.CheckIfForeignInterest() && !GiveExplotationsRightsToForeignersJapan.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactionsdisabled.Add(GiveExplotationsRightsToForeignersJapan);
                }
                if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.Japan] >= 50)
                {
                    if (BorrowMoneyToJapanCapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(BorrowMoneyToJapanCapitalists);
                    }
                    else if (!BorrowMoneyToJapanCapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(BorrowMoneyToJapanCapitalists);
                    }
                    if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                    {
                        if (BuyLightWeaponsJapan.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(BuyLightWeaponsJapan);
                        }
                        else if (!BuyLightWeaponsJapan.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(BuyLightWeaponsJapan);
                        }
                    }
                }
                if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.Japan] >= 75)
                {
                    if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                    {
                        if (BuyHeavyWeaponsJapan.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(BuyHeavyWeaponsJapan);
                        }
                        else if (!BuyHeavyWeaponsJapan.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(BuyHeavyWeaponsJapan);
                        }
                    }

                }
            }

            // France
            if (GameSetUp.setup.PJ.faction != SetUpAssociations.setup.FactionTibet)
            {
                if (!activeDistrict.CheckIfForeignInterest() && GiveExplotationsRightsToForeignersFrance.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(GiveExplotationsRightsToForeignersFrance);
                }
                else if (!activeDistrict.CheckIfForeignInterest() && !GiveExplotationsRightsToForeignersFrance.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactionsdisabled.Add(GiveExplotationsRightsToForeignersFrance);
                }
                // France uses its own relationsFaction entry. A faction at 74 with France in a
                // port gets borrowing and light weapons but not heavy weapons.
                if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.France] >= 50)
                {
                    if (BorrowMoneyToFranceCapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(BorrowMoneyToFranceCapitalists);
                    }
                    else if (!BorrowMoneyToFranceCapitalists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(BorrowMoneyToFranceCapitalists);
                    }
                    if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                    {
                        if (BuyLightWeaponsFrance.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(BuyLightWeaponsFrance);
                        }
                        else if (!BuyLightWeaponsFrance.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(BuyLightWeaponsFrance);
                        }
                    }
                }
                if (GameSetUp.setup.PJ.faction.relationsFaction[SetUpAssociations.setup.France] >= 75)
                {
                    if (activeDistrict.PortMajeur || activeDistrict.SmugglingHub)
                    {
                        if (BuyHeavyWeaponsFrance.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(BuyHeavyWeaponsFrance);
                        }
                        else if (!BuyHeavyWeaponsFrance.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(BuyHeavyWeaponsFrance);
                        }
                    }
                }
            }
        }

        //Hong Kong workers strike
        if ((GameSetUp.setup.PJ.faction.nom != "factionCommuniste") && (GameSetUp.setup.PJ.faction.nom != "factionRevolutionnaires") && (VictoryManager.manager.HongKongStrikeDamages >= 100) && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && activeDistrict.PortMajeur)
        {
            // Cereals for Hong Kong are offered to any faction except factionCommuniste and
            // factionRevolutionnaires. It needs HongKongStrikeDamages of at least 100, the strike
            // committee on strike and a major port, so at 99 damages the action is in neither
            // list. Because this check is outside the foreign gate, factionSovietUnion and
            // GMDWuhan can see it.
            if (SendCerealsToHongKong.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(SendCerealsToHongKong);
            }
            else if (!SendCerealsToHongKong.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactionsdisabled.Add(SendCerealsToHongKong);
            }
        }
        if (!justcompte)
        {
            // DisplayButtons runs only after both lists are complete, and only when the menu is
            // actually being opened.
            DisplayButtons();
        }
        // Only enabled actions are counted. With three passing and two failing checks the method
        // returns 3.
        return listeactions.Count;
    }
    /// <summary>
    /// Fills the shared action lists with mass-organisation actions for activeDistrict and returns
    /// the count of enabled ones. Exactly one of three branches runs: Mongol banner districts,
    /// Golok districts for a Golok faction, or everything else. In that last branch
    /// communist-aligned and mystical rebel factions each get their own set.
    /// </summary>
    public int instantiateActionsMasses(bool justcompte = false)
    {
        if (!justcompte)
        {
            CommunistPanel.SetActive(false);
            PanelPolicies.SetActive(false);
            policiWiki.SetForeignAndMassPolicies(activeDistrict, true);
        }
        // sets up the manager for mass actions
        ShowIndex = 0;
        // No tutorial tip is shown for this menu; apart from that, the opening steps mirror
        // instantiateActionsForeign.
        if (!justcompte)
        {
            PanelAction.SetActive(true);
            CurrentActionType = "OrganizeMasses";
        }
        listeactions = new List<GameObject>();
        listeactionsdisabled = new List<GameObject>();
        // MongolBanner is tested first, so a banner district whose ethnie is golok is handled only
        // by this branch and never reaches the Golok actions.
        if (activeDistrict.MongolBanner)
        {
            // RallyMongolPeople depends on the player's ethnie rather than the faction, so it is
            // evaluated independently of the faction checks that follow.
            if (GameSetUp.setup.PJ.ethnie == "mongol")
            {
                if (RallyMongolPeople.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(RallyMongolPeople);
                }
                else
                {
                    listeactionsdisabled.Add(RallyMongolPeople);
                }
            }
            // For these four factions the Mongol set depends on the district's tradition and on
            // the OrganizingMongolParty dialogue check.
            if ((GameSetUp.setup.PJ.faction.nom == "factionCommuniste") || (GameSetUp.setup.PJ.faction.nom == "FactionMongolPeoplesParty") || (GameSetUp.setup.PJ.faction.nom == "factionSovietUnion") || (GameSetUp.setup.PJ.faction.nom == "GMDWuhan"))
            {
                // When tradition is at least 100 and the dialogue check returns true, only
                // AbolishingFeudalRights is considered. Propaganda, recruitment and sending youths
                // are then skipped for this district.
                if (activeDistrict.tradition >= 100 && DialoguesManager.manager.CheckDialogueUnique("OrganizingMongolParty"))
                {
                    if (AbolishingFeudalRights.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(AbolishingFeudalRights);
                    }
                    else
                    {
                        listeactionsdisabled.Add(AbolishingFeudalRights);
                    }
                }
                else if (DialoguesManager.manager.CheckDialogueUnique("OrganizingMongolParty") || (GameSetUp.setup.PJ.faction.nom == "factionCommuniste") || (GameSetUp.setup.PJ.faction.nom == "factionSovietUnion") || (GameSetUp.setup.PJ.faction.nom == "GMDWuhan"))
                {
                    // This branch runs when the first test fails and either the dialogue check
                    // passes or the faction is one of the three non-Mongol names.
                    // factionCommuniste at tradition 120 with a failing check lands here because
                    // of its name. FactionMongolPeoplesParty with a failing check gets none of
                    // these actions.
                    if (PropagandaToMasses.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(PropagandaToMasses);
                        // Passing propaganda claims quick slot 6 here just as it does in the
                        // general branch below.
                        HideSlotActions(QuickActionsSlot6);
                        PropagandaToMassesQuick.gameObject.SetActive(true);
                    }
                    else if (!PropagandaToMasses.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(PropagandaToMasses);
                    }
                    if (RecruitCCPActivists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(RecruitCCPActivists);

                    }
                    else if (!RecruitCCPActivists.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(RecruitCCPActivists);
                    }
                    if (SentYoungsToRussia.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(SentYoungsToRussia);
                    }
                    else if (!SentYoungsToRussia.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(SentYoungsToRussia);
                    }
                }
            }
        }
        else if (GameSetUp.setup.PJ.faction.Gologs && activeDistrict.ethnie == "golok")
        {
            // Golok branch: it needs the player faction's Gologs flag and a district whose ethnie
            // is golok. Both actions are always evaluated, and only a passing rebellion plot
            // claims quick slot 6.
            if (GolokGatherRaidingParty.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(GolokGatherRaidingParty);
            }
            else
            {
                listeactionsdisabled.Add(GolokGatherRaidingParty);
            }
            if (GolokPlotRebellion.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(GolokPlotRebellion);
                HideSlotActions(QuickActionsSlot6);
                GolokPlotRebellionQuick.gameObject.SetActive(true);
            }
            else
            {
                listeactionsdisabled.Add(GolokPlotRebellion);
            }
        }
        else
        {
            // Communist-aligned factions get the worker and peasant menu only in districts whose
            // owner is not a foreign power. For these factions a foreign-owned district yields
            // empty lists, because the mystical rebels branch is an else of this faction check.
            if ((GameSetUp.setup.PJ.faction.nom == "factionCommuniste") || (GameSetUp.setup.PJ.faction.nom == "factionSovietUnion") || (GameSetUp.setup.PJ.faction.nom == "GMDWuhan"))
            {
                if (!activeDistrict.owner.foreignpower)
                {
                    //starts the northern expedition
                    if (!activeDistrict.NorthernExpeditionPromoted && SetUpAssociations.setup.GMD.promoteNorthernExpedition)
                    {
                        // The northern expedition needs the GMD association's
                        // promoteNorthernExpedition flag and a district not yet promoted.
                        if (PromoteNorthernExpedition.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(PromoteNorthernExpedition);
                        }
                        else
                        {
                            listeactionsdisabled.Add(PromoteNorthernExpedition);
                        }
                    }
                    //starts strike committee branche
                    if (!activeDistrict.strikeCommitteeBranche && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite > 0) && activeDistrict.owner.CheckAlliance(SetUpAssociations.setup.GMD))
                    {
                        // A strike committee branch needs the committee on strike with vitalite
                        // above 0, a district owner allied with GMD and no branch already in this
                        // district.
                        if (StrikeCommitteeBranch.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(StrikeCommitteeBranch);
                            // This quick button is set before propaganda is considered, which is
                            // why the propaganda block checks it next.
                            HideSlotActions(QuickActionsSlot6);
                            StrikeCommitteeBranchQuick.gameObject.SetActive(true);
                        }
                        else if (!StrikeCommitteeBranch.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(StrikeCommitteeBranch);
                        }
                    }


                    //propaganda
                    if (PropagandaToMasses.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(PropagandaToMasses);
                        // Propaganda takes quick slot 6 only if the strike committee quick button
                        // is not active in the hierarchy, so a strike branch offered just above
                        // keeps the slot. activeInHierarchy is also false when a parent object is
                        // inactive.
                        if (!StrikeCommitteeBranchQuick.gameObject.activeInHierarchy)
                        {
                            HideSlotActions(QuickActionsSlot6);
                            PropagandaToMassesQuick.gameObject.SetActive(true);
                        }
                    }
                    else if (!PropagandaToMasses.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(PropagandaToMasses);

                    }

                    // Soviets, landlord punishment and self-defence actions exist only for
                    // factions with killLandlords set. The peasant association itself is offered
                    // further down regardless of this flag.
                    if (GameSetUp.setup.PJ.faction.killLandlords)
                    {
                        //Peasant Association war creation
                        if (!activeDistrict.Soviet)
                        {
                            // A soviet can come from either a peasant association or a CCP union,
                            // and is no longer offered once the district has one.
                            if (activeDistrict.peasantAssociation || activeDistrict.CCPunion)
                            {
                                if (ProclaimSoviet.GetComponent<ActionBtn>().testInteractable(null, true))
                                {
                                    listeactions.Add(ProclaimSoviet);
                                    // Several peasant actions share quick slot 2, and each one
                                    // that passes calls HideSlotActions on the slot before
                                    // activating its own button. The order is soviet, punish
                                    // landlords, self-defence corps, peasant association,
                                    // conciliation board, rural school, so the last to pass in
                                    // that order is the last to set its button.
                                    HideSlotActions(QuickActionsSlot2);
                                    ProclaimSovietQuick.gameObject.SetActive(true);
                                }
                                else if (!ProclaimSoviet.GetComponent<ActionBtn>().testInteractable(null, true))
                                {
                                    listeactionsdisabled.Add(ProclaimSoviet);
                                }
                            }
                        }
                        // Punishing landlords needs both an association and its self-defence
                        // corps, and stops being offered once LandlordsPurged is set.
                        if (activeDistrict.peasantAssociation && activeDistrict.PeasantSelfDefence && !activeDistrict.LandlordsPurged)
                        {
                            if (PunishLandlords.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(PunishLandlords);
                                HideSlotActions(QuickActionsSlot2);
                                PunishLandlordsQuick.gameObject.SetActive(true);
                            }
                            else if (!PunishLandlords.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(PunishLandlords);
                            }
                        }
                        // Corps creation and mobilisation exclude each other: creation needs
                        // PeasantSelfDefence false, mobilisation needs it true.
                        if (activeDistrict.peasantAssociation && !activeDistrict.PeasantSelfDefence)
                        {
                            if (PeasantSelfDefenceCorps.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(PeasantSelfDefenceCorps);
                                HideSlotActions(QuickActionsSlot2);
                                PeasantSelfDefenceCorpsQuick.gameObject.SetActive(true);
                            }
                            else if (!PeasantSelfDefenceCorps.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(PeasantSelfDefenceCorps);
                            }
                        }
                        if (activeDistrict.PeasantSelfDefence)
                        {
                            if (MobilizePeasantSelfDefence.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(MobilizePeasantSelfDefence);
                            }
                            else if (!MobilizePeasantSelfDefence.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(MobilizePeasantSelfDefence);
                            }
                        }
                    }
                    // The peasant association is offered while the district lacks one. Once it
                    // exists the action is in neither list, and the benefits below become
                    // available.
                    if (!activeDistrict.peasantAssociation && PeasantAssociation.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(PeasantAssociation);
                        HideSlotActions(QuickActionsSlot2);
                        PeasantAssociationQuick.gameObject.SetActive(true);
                    }
                    else if (!activeDistrict.peasantAssociation && !PeasantAssociation.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactionsdisabled.Add(PeasantAssociation);
                    }

                    //Peasants benefits
                    if (activeDistrict.peasantAssociation)
                    {
                        //Peasant officers
                        if (SetUpAssociations.setup.Communists.recognizedGovernment == SetUpAssociations.setup.CantonGovernment && SetUpAssociations.setup.Communists.CheckAlliance(SetUpAssociations.setup.GMD))
                        {
                            // Besides an existing association, the training institute needs the
                            // Communists to recognise the Canton government and to be allied with
                            // GMD.
                            if (PeasantTrainingInstitute.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(PeasantTrainingInstitute);
                            }
                            else if (!PeasantTrainingInstitute.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(PeasantTrainingInstitute);
                            }
                        }

                        //Peasant clinic
                        if (!activeDistrict.peasantclinic)
                        {
                            if (PeasantClinique.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(PeasantClinique);
                            }
                            else if (!PeasantClinique.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(PeasantClinique);
                            }
                        }
                        //peasant arbitral board
                        if (!activeDistrict.peasantconciliation)
                        {
                            // The conciliation board and rural school each drop out of both lists
                            // once built, and each claims quick slot 2 when it passes.
                            if (ConciliationBoard.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(ConciliationBoard);
                                HideSlotActions(QuickActionsSlot2);
                                ConciliationBoardQuick.gameObject.SetActive(true);
                            }
                            else if (!ConciliationBoard.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(ConciliationBoard);
                            }
                        }
                        //rural school
                        if (!activeDistrict.peasantruralschool)
                        {
                            if (ruralSchool.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(ruralSchool);
                                HideSlotActions(QuickActionsSlot2);
                                ruralSchoolQuick.gameObject.SetActive(true);
                            }
                            else if (!ruralSchool.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(ruralSchool);
                            }
                        }
                        //show of force
                        if ((activeDistrict.owner != GameSetUp.setup.PJ.faction) && !activeDistrict.LandlordsPurged)
                        {
                            // Show of force is offered only where the player does not own the
                            // district and landlords have not been purged.
                            if (PeasantAssociationShowOfForce.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(PeasantAssociationShowOfForce);
                            }
                            else if (!PeasantAssociationShowOfForce.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(PeasantAssociationShowOfForce);
                            }

                        }
                    }



                    //Workers Union and permaunion for Canton
                    if (activeDistrict.Strike)
                    {
                        // A strike in progress offers mediation, while a union without a strike
                        // offers a new strike, so at most one of the two is considered.
                        if (DistrictStrikeMediation.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(DistrictStrikeMediation);
                        }
                        else
                        {
                            listeactionsdisabled.Add(DistrictStrikeMediation);
                        }
                    }
                    if (activeDistrict.CCPunion && !activeDistrict.Strike)
                    {

                        if (DistrictStrike.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(DistrictStrike);
                        }
                        else if (!DistrictStrike.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(DistrictStrike);
                        }
                    }
                    if (activeDistrict.CCPunion && !activeDistrict.StrikePickets)
                    {

                        // Pickets need a union and no existing pickets. They claim quick slot 5,
                        // which cell, union and workers school creation also use.
                        if (DistrictPickets.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(DistrictPickets);
                            HideSlotActions(QuickActionsSlot5);
                            DistrictPicketsQuick.gameObject.SetActive(true);
                        }
                        else if (!DistrictPickets.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(DistrictPickets);
                        }


                    }
                    // Without a CCP cell only its creation is offered. Recruitment, sending
                    // youths, unions and secret-society approval all need the cell first.
                    if (!activeDistrict.CCPcell)
                    {
                        if (CreateDistrictPartyCell.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(CreateDistrictPartyCell);
                            HideSlotActions(QuickActionsSlot5);
                            CreateDistrictPartyCellQuick.gameObject.SetActive(true);
                        }
                        else if (!CreateDistrictPartyCell.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(CreateDistrictPartyCell);
                        }
                    }
                    if (activeDistrict.CCPcell)
                    {
                        //recruit
                        if (RecruitCCPActivists.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(RecruitCCPActivists);

                        }
                        else if (!RecruitCCPActivists.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(RecruitCCPActivists);
                        }
                        if (SentYoungsToRussia.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(SentYoungsToRussia);
                        }
                        else if (!SentYoungsToRussia.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(SentYoungsToRussia);
                        }
                        //unions
                        if (!activeDistrict.CCPunion)
                        {
                            // Unions are created from a cell, and a union in turn unlocks the
                            // strike and picket actions above on the next rebuild.
                            if (CreateDistrictUnions.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(CreateDistrictUnions);
                                HideSlotActions(QuickActionsSlot5);
                                CreateDistrictUnionsQuick.gameObject.SetActive(true);
                            }
                            else if (!CreateDistrictUnions.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(CreateDistrictUnions);
                            }
                        }
                        //approach secret societies
                        if (!activeDistrict.CCPoathSecretSociety)
                        {
                            if (SeekSecretSocietyapproval.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactions.Add(SeekSecretSocietyapproval);
                            }
                            else if (!SeekSecretSocietyapproval.GetComponent<ActionBtn>().testInteractable(null, true))
                            {
                                listeactionsdisabled.Add(SeekSecretSocietyapproval);
                            }
                        }
                    }
                    //strike pickets
                    if (activeDistrict.StrikePickets)
                    {
                        // Mobilising pickets is offered whenever pickets exist, independent of the
                        // union and strike flags.
                        if (MobilizePickets.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(MobilizePickets);
                        }
                        else if (!MobilizePickets.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(MobilizePickets);
                        }
                    }

                    //simple workers schools
                    if (!activeDistrict.WorkersSchools)
                    {
                        // The workers school comes before the consumer cooperative. With a school
                        // and no cooperative, the cooperative is offered; with both in place,
                        // neither is considered.
                        if (CreateDistrictWorkersSchool.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(CreateDistrictWorkersSchool);
                            HideSlotActions(QuickActionsSlot5);
                            CreateDistrictWorkersSchoolQuick.gameObject.SetActive(true);
                        }
                        else if (!CreateDistrictWorkersSchool.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(CreateDistrictWorkersSchool);
                        }
                    }
                    else if (activeDistrict.WorkersSchools && !activeDistrict.ConsumerCooperative)
                    {
                        if (ConsumerCooperative.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactions.Add(ConsumerCooperative);
                        }
                        else if (!ConsumerCooperative.GetComponent<ActionBtn>().testInteractable(null, true))
                        {
                            listeactionsdisabled.Add(ConsumerCooperative);
                        }
                    }


                    // StudyLocalLabour has no district condition and is evaluated on every call
                    // that reaches this branch.
                    if (StudyLocalLabour.GetComponent<ActionBtn>().testInteractable(null, true))
                    {
                        listeactions.Add(StudyLocalLabour);
                    }
                    else
                    {
                        listeactionsdisabled.Add(StudyLocalLabour);
                    }
                }
            }
            //mystical rebels
            else if ((GameSetUp.setup.PJ.faction.mysticalRebelsFaction) && !activeDistrict.owner.foreignpower)
            {
                // Mystical rebel factions get three actions, always evaluated, in any district not
                // owned by a foreign power, provided the faction is not one of the three
                // communist-aligned names.
                if (FoundingNewChapter.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(FoundingNewChapter);
                }
                else
                {
                    listeactionsdisabled.Add(FoundingNewChapter);
                }
                if (SpiritSoldiersLeafletsAndSlogans.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(SpiritSoldiersLeafletsAndSlogans);
                }
                else
                {
                    listeactionsdisabled.Add(SpiritSoldiersLeafletsAndSlogans);
                }
                if (GatheringLocalCoalition.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    listeactions.Add(GatheringLocalCoalition);
                }
                else
                {
                    listeactionsdisabled.Add(GatheringLocalCoalition);
                }
            }
        }

        if (!justcompte)
        {
            DisplayButtons();
        }
        // The return value again counts only listeactions, so a menu whose candidates all failed
        // their checks returns 0.
        return listeactions.Count;
    }
}
