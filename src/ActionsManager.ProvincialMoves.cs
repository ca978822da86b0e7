/*
 * Resolves two orders for an army unit in the province it occupies: standing still and a
 * provincial move. NoMove spends one energy of the ordering character, pins the unit, and lowers
 * the province's vitality and five groups' relations with that character's faction by an amount
 * set by manpower. ProvincialMove prices the move in coolies and adjusts price and morale for
 * railways, terrain and disasters. It turns a coolie shortfall into lost men and guns, part of
 * which become bandits, and it may give the province to the unit's faction. Both can fill the
 * shared dialogue panel and, when Photon is connected, send changed values to other clients by
 * RPC.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;
using Photon.Pun;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Linq;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Keeps the unit in place for this order: it costs the character one energy, pins the unit and
    /// charges the province it stands in. With dialogue set, it fills the shared dialogue panel
    /// with a single closing choice; without it, only the game state and the network sync change.
    /// </summary>
    public string NoMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string combatSummary = "";

        pj.Energie--;
        // Pinned is set locally here and reaches other clients only at the end, inside the
        // connected branch.
        unit.Pinned = true;

        // Manpower picks one of three penalty bands: up to 10,000 costs 10, up to 50,000 costs 20,
        // and above that costs 30. Each band applies the cost to vitality and to the relations of
        // all five groups with the character's faction. Example: 30,000 men falls in the middle
        // band, so vitality and each relation drop by 20.
        if (unit.manpower <= 10000)
        {
            unit.provinceSpots.vitalite -= 10;
            unit.provinceSpots.WorkersRelationsFactions[pj.faction] -= 10;
            unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= 10;
            unit.provinceSpots.GentryRelationsFactions[pj.faction] -= 10;
            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] -= 10;
            unit.provinceSpots.StudentsRelationsFactions[pj.faction] -= 10;
            // SetAllRelationsWithFaction runs after the five per-group changes in every band, so
            // it works on the already lowered values.
            unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
        }
        else if (unit.manpower <= 50000)
        {
            unit.provinceSpots.vitalite -= 20;
            unit.provinceSpots.WorkersRelationsFactions[pj.faction] -= 20;
            unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= 20;
            unit.provinceSpots.GentryRelationsFactions[pj.faction] -= 20;
            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] -= 20;
            unit.provinceSpots.StudentsRelationsFactions[pj.faction] -= 20;
            unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
        }
        else
        {
            unit.provinceSpots.vitalite -= 30;
            unit.provinceSpots.WorkersRelationsFactions[pj.faction] -= 30;
            unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= 30;
            unit.provinceSpots.GentryRelationsFactions[pj.faction] -= 30;
            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] -= 30;
            unit.provinceSpots.StudentsRelationsFactions[pj.faction] -= 30;
            unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
        }

        // The panel text is built by appending keys in order: the base text, then one attitude
        // line chosen by the first matching case, then the effect line for the same manpower band
        // used above.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NoMoveNotLoyalDone", true);

            // The party-affairs section check takes precedence over the character's paranoid and
            // idealist traits; a character with neither trait gets the doubtful line.
            if (unit.PartyAffairsSection)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveNotLoyalDonePartyAffairSection", true);
            }
            else if (pj.paranoiaque == true)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveNotLoyalDoneParanoia", true);
            }
            else if (pj.idealiste == true)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveNotLoyalDoneNaive", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveDoneDoubtful", true);
            }

            // These thresholds repeat the bands above, so the described effect matches the one
            // applied only while both sets stay equal.
            if (unit.manpower <= 10000)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveEffectslessthan10000", true);
            }
            else if (unit.manpower <= 50000)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveEffectslessthan50000", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("NoMoveEffectsmorethan50000", true);
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("NoMoveDoneBtn", true);
            // Choice B is the only visible option and ends the conversation.
            DialoguesManager.manager.codeNoeudConversationB = "fin";

        }

        // Refreshed after the vitality change so the map shows the new state.
        unit.provinceSpots.RefreshMapDisplay();

        // Only vitality and the pin are sent to other clients; the relation changes are not part
        // of these RPCs.
        if (PhotonNetwork.IsConnected)
        {
            unit.provinceSpots.photonView.RPC("SetVitalite", RpcTarget.Others, unit.provinceSpots.vitalite);
            unit.photonView.RPC("SetPinned", RpcTarget.Others, true);

        }
        return combatSummary;

    }


    /// <summary>
    /// Applies the cost of a provincial move to the unit in the province it occupies now, then may
    /// give that province to the unit's faction. The coolie price and losses are computed first and
    /// ownership next. The outcome is then written twice: into the dialogue panel when dialogue is
    /// set, and into displayText for the battle report, which is filed in every case.
    /// </summary>
    public string ProvincialMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string combatSummary = "";
        string displayText = "";

        // The report object is instantiated before any state changes and is registered with the
        // province's report manager only at the end.
        GameObject key = Instantiate(battlereport, ListeBattleReports);
        BattleReportsButton raportButtonManager = key.GetComponent<BattleReportsButton>();

        // Base coolie price is 20% of manpower plus 25 per artillery piece. Example: 20,000 men
        // with 4 artillery cost 4,000 + 100 = 4,100, and manLoss starts at 0.05% of manpower, here
        // 10.
        int toPay = (int)(unit.manpower * 0.2f);
        toPay += (unit.artillerie * 25);

        int manLoss = (int)(unit.manpower * 0.0005f);

        int gunLoss = 0;

        bool railLink = false;
        bool qualityGain = false;
        bool qualityPenalty = false;
        bool peasantsRevolt = false;
        bool policeRebellion = false;
        bool ownerChange = false;

        // Counts the morale points lost to terrain and plague; the count is shown in both texts
        // and in the report.
        int moralTollMove = 0;

        // Morale of at least 4 and quality of at least 2 give the character 5 influence; morale
        // and quality both at 2 or below take 5 away; anything in between changes nothing.
        if (unit.moral >= 4  && unit.qualite >= 2)
        {
            pj.Influence += 5;
            qualityGain = true;
        }
        else if (unit.moral <= 2 && unit.qualite <= 2)
        {
            pj.Influence -= 5;
            qualityPenalty = true;
        }

        // if there is a railway, OOs consumption is much lower between railways provinces
        if (unit.provinceSpots.Railways)
        {
            // A move from this railway province to a destination that is owned by the controller's
            // faction and also has railways sets railLink, which later cuts the price to 5%.
            foreach (GameObject move in unit.provinceSpots.movesList)
            {
                ProvinceSpots destinationSpot = move.GetComponent<ArmyProvincialMove>().destinationSpot;
                if (destinationSpot.owner == unit.Controller.faction && destinationSpot.Railways)
                {
                    railLink = true;
                }
            }
        }

        // Tibet's units in their own Tibetan-inhabited highland provinces get 5,000 off the price,
        // floored at zero. The else branch pins units that lack cavalry and railways in steppe,
        // desert, oasis town or highland provinces, and the Tibet case skips it entirely.
        if (unit.faction == SetUpAssociations.setup.FactionTibet && unit.provinceSpots.owner == unit.faction && unit.provinceSpots.TibetanHighlands && unit.provinceSpots.ethnie == "tibetan")
        {
            toPay -= 5000;
            if (toPay < 0)
            {
                toPay = 0;
            }
        }
        else if (unit.provinceSpots.Steppe || unit.provinceSpots.Desert || unit.provinceSpots.OasisTown || unit.provinceSpots.TibetanHighlands)
        {
            if (unit.Cavalry == false && unit.provinceSpots.Railways == false)
            {
                unit.Pinned = true;
            }
        }

        // Clears Pinned for the same Tibet highland case, lifting any pin the unit already
        // carried. This runs before the terrain checks below, so a jungle or mountain province
        // without roads can still pin the unit afterwards.
        if (unit.faction == SetUpAssociations.setup.FactionTibet)
        {
            if (unit.provinceSpots != null)
            {
                if (unit.provinceSpots.owner == unit.faction)
                {
                    if (unit.provinceSpots.TibetanHighlands && unit.provinceSpots.ethnie == "tibetan")
                    {
                        unit.Pinned = false;
                    }
                }
            }
        }



        // The multipliers apply one after another, each truncated to int. With railLink the price
        // drops to 5%, so 4,100 becomes 205. Otherwise a province without roads adds 10%. Railways
        // skip the road surcharge.
        if (railLink)
        {
            toPay = (int)(toPay * 0.05f);
        }
        else if (!unit.provinceSpots.Roads)
        {
            toPay = (int)(toPay * 1.10f);
        }

        // Jungle or mountain adds 10% to the price and costs one morale; without roads, the unit
        // also loses a second morale point and is pinned.
        if (unit.provinceSpots.Jungle || unit.provinceSpots.Montagne)
        {
            toPay = (int)(toPay * 1.1f);
            unit.moral = unit.moral - 1;
            moralTollMove++;
            if (!unit.provinceSpots.Roads)
            {
                unit.moral = unit.moral - 1;
                unit.Pinned = true;
                moralTollMove++;
            }
        }

        // Flood or drought adds 25% on top of any earlier multipliers.
        if (unit.provinceSpots.flood || unit.provinceSpots.drough)
        {
            toPay = (int)(toPay * 1.25f);
        }

        // Plague adds 30% of the unit's coolies to the price, kills 15% of manpower on top of the
        // base loss, and costs one morale.
        if (unit.provinceSpots.plague)
        {
            toPay = toPay + (int)(unit.coolies * 0.3f);
            manLoss += (int)(unit.manpower * 0.15f);
            unit.moral = unit.moral - 1;
            moralTollMove++;
        }

        // Each truck counts as 500 coolies of carrying capacity. When capacity falls short, the
        // shortfall is added to manLoss and the price is set to the coolies held. Example: 1,000
        // coolies and 2 trucks give 2,000 against a price of 4,100, so manLoss becomes 10 + 2,100
        // = 2,110 and toPay becomes 1,000.
        if (unit.coolies+ unit.trucks*500 < toPay)
        {
            manLoss = manLoss + toPay - (unit.coolies + unit.trucks * 500);
            toPay = unit.coolies;
        }

        // Losses are capped at current manpower before the gun losses are derived from them.
        if (manLoss > unit.manpower)
        {
            manLoss = unit.manpower;
        }

        // Guns lost are 80% of men lost; if that exceeds the guns held, half of the guns are lost
        // instead. Example: 2,110 men lost gives 1,688 guns, so a unit holding 1,000 guns loses
        // 500.
        gunLoss = (int)Mathf.Floor(manLoss * 0.8f);
        if (gunLoss > unit.guns)
        {
            gunLoss = (int)Mathf.Floor(unit.guns * 0.5f);
        }

        // Half of the lost men and half of the lost guns, rounded down, join the province's
        // bandits: 1,055 men and 250 guns in the example.
        unit.provinceSpots.Bandits = unit.provinceSpots.Bandits + (int)Mathf.Floor(manLoss * 0.5f);
        unit.provinceSpots.BanditGuns = unit.provinceSpots.BanditGuns + (int)Mathf.Floor(gunLoss * 0.5f);

        unit.coolies = unit.coolies - toPay;
        if (unit.coolies < 0)
        {
            unit.coolies = 0;
        }

        unit.manpower = unit.manpower - manLoss;
        unit.guns = unit.guns - gunLoss;

        // A unit reduced to zero or fewer men is left with 1, and guns are floored at 0.
        if (unit.manpower <= 0) { unit.manpower = 1; }
        if (unit.guns < 0) { unit.guns = 0; }

        // hq is the value GetMediumInfluence returns for the unit's faction. It is read after the
        // move losses but before the desertions below, and it drives both ownership checks.
        int hq = unit.provinceSpots.GetMediumInfluence(unit.faction);
        bool ownershipTransfer = false;
        int peasantLoss = 0;

        // Peasant units outside the Heavenly Kingdom lose 20% of their remaining men and one
        // morale; for example, 17,890 men lose 3,578. Police units away from their origin lose 10%
        // and one morale. Both cases share peasantLoss, so when both apply it holds the police
        // figure by the time the texts are built.
        if (unit.Peasants == true && unit.HeavenlyKingdom == false)
        {
            peasantLoss = (int)Mathf.Floor(unit.manpower * 0.2f);
            unit.moral--;
            unit.manpower = unit.manpower - peasantLoss;
            peasantsRevolt = true;
        }

        if (unit.Police == true && unit.province != unit.origine)
        {
            peasantLoss = (int)Mathf.Floor(unit.manpower * 0.1f);
            unit.moral--;
            unit.manpower = unit.manpower - peasantLoss;
            policeRebellion = true;
        }

        // First ownership check: a foreign province whose second army slot is empty or friendly
        // passes to the unit's faction when hq is 75 or more. Only this path sets
        // ownershipTransfer, raises morale through ChangeMoral and adds 500 coolies.
        if (unit.provinceSpots.owner != unit.faction)
        {
            if (unit.provinceSpots.Armee2Token.unit == null || unit.provinceSpots.Armee2Token.unit.faction == unit.faction)
            {
                if (hq>= 75)
                {
                    unit.provinceSpots.owner = unit.faction;
                    unit.provinceSpots.RefreshMapDisplay();
                    ownerChange = true;
                    ownershipTransfer = true;
                    unit.ChangeMoral(1,0,false);
                    unit.coolies += 500;

                    // tuto
                    if (GameSetUp.setup.headOnTips && unit.faction == GameSetUp.setup.PJ.faction)
                    {
                        // The tip shows once; the flag set below keeps later captures by the
                        // player's faction from reopening it.
                        if (!TutoManager.manager.AutomaticDistrictControlTipDone)
                        {
                            UnityEngine.Debug.Log("affiche panel tuto");
                            GameSetUp.setup.HeadOnPanel.SetActive(true);
                            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("AutomaticProvinceControlheadontitle", true);
                            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("AutomaticProvinceControlheadondescription", true);
                            TutoManager.manager.AutomaticDistrictControlTipDone = true;
                        }
                    }

                    // this bit of code is a bit confused since the taxe collector can actually be a warlord battalion GUY directly, or a normal battalion GUY, or a warlord battalion unit direclty, or a normal unit directly 
                    if (unit.Controller != null)
                    {
                        // Warlord or bandit controllers collect the taxes themselves. For any
                        // other controller, the finance controller of its subfaction collects.
                        // With no controller, the collector is cleared.
                        if (unit.Controller.warlord || unit.Controller.bandit)
                        {
                            unit.provinceSpots.TaxeCollector = unit.Controller;
                            UnityEngine.Debug.Log("CASE A TAXE COLLECTOR " + unit.provinceSpots + " guy is " + unit.Controller);
                        }
                        else
                        {
                            unit.provinceSpots.TaxeCollector = unit.faction.GetSubFactionFinanceController(unit.Controller.subfaction);
                            UnityEngine.Debug.Log("CASE B TAXE COLLECTOR " + unit.provinceSpots + " guy is " + unit.faction.GetSubFactionFinanceController(unit.Controller.subfaction));
                        }
                    }
                    else
                    {
                        unit.provinceSpots.TaxeCollector = null;
                        UnityEngine.Debug.Log("CASE C TAXE COLLECTOR " + unit.provinceSpots + " guy is " + unit.Controller);
                    }

                    // If the province has a seat of government, control of it goes to the ordering
                    // character's faction.
                    if (unit.provinceSpots.SiegeGouvernement != null) { unit.provinceSpots.SiegeGouvernement.ChangeGovController(pj.faction); }

                    unit.provinceSpots.UnsetAllNonCompletedPolicies();
                    // Only a province marked as capital carries its parent province's owner and
                    // colour along with it.
                    if (unit.provinceSpots.CapitaleProvince == true)
                    {
                        if (unit.faction != null)
                        {
                            unit.provinceSpots.province.owner = unit.faction;
                            unit.provinceSpots.province.SetColor();
                        }
                    }
                    // Capturing Guangzhou while Canton is playable in the 1927RedBases scenario
                    // triggers UprisingManager's post-change actions.
                    if (unit.provinceSpots == SetUpAssociations.setup.Guangzhou)
                    {
                        if (SetUpAssociations.setup.Canton.playable)
                        {
                            if (GameSetUp.setup.scenario == "1927RedBases")
                            {
                                UprisingManager.manager.CantonSetActionsAterOwnerChange();
                            }
                        } 
                    }
                }
            }
        }

        // The second ownership check can only pass if the first did not, since a success above
        // makes owner equal unit.faction. It needs both army slots empty or friendly and hq of at
        // least 50, and it gives no morale, no coolies and no ownershipTransfer. Example: hq 60
        // with no foreign armies changes owner here only.
        if (unit.provinceSpots.owner != unit.faction)
        {
            if (unit.provinceSpots.Armee2Token.unit == null || unit.provinceSpots.Armee2Token.unit.faction == unit.faction)
            {
               if (unit.provinceSpots.Armee1Token.unit == null || unit.provinceSpots.Armee1Token.unit.faction == unit.faction)
               {
                    if (hq >= 50)
                    {
                        unit.provinceSpots.owner = unit.faction;
                        unit.provinceSpots.RefreshMapDisplay();
                        ownerChange = true;

                        // tuto
                        if (GameSetUp.setup.headOnTips && unit.faction == GameSetUp.setup.PJ.faction)
                        {
                            if (!TutoManager.manager.AutomaticDistrictControlTipDone)
                            {
                                UnityEngine.Debug.Log("affiche panel tuto");
                                GameSetUp.setup.HeadOnPanel.SetActive(true);
                                GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("AutomaticProvinceControlheadontitle", true);
                                GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("AutomaticProvinceControlheadondescription", true);
                                TutoManager.manager.AutomaticDistrictControlTipDone = true;
                            }
                        }
                        // Same tax collector choice as in the first check.
                        if (unit.Controller != null)
                        {
                            if (unit.Controller.warlord || unit.Controller.bandit)
                            {
                                unit.provinceSpots.TaxeCollector = unit.Controller;
                                UnityEngine.Debug.Log("CASE A TAXE COLLECTOR " + unit.provinceSpots + " guy is " + unit.Controller);
                            }
                            else
                            {
                                unit.provinceSpots.TaxeCollector = unit.faction.GetSubFactionFinanceController(unit.Controller.subfaction);
                                UnityEngine.Debug.Log("CASE B TAXE COLLECTOR " + unit.provinceSpots + " guy is " + unit.faction.GetSubFactionFinanceController(unit.Controller.subfaction));
                            }
                        }
                        else
                        {
                            unit.provinceSpots.TaxeCollector = null;
                            UnityEngine.Debug.Log("CASE C TAXE COLLECTOR " + unit.provinceSpots + " guy is " + unit.Controller);
                        }

                        if (unit.provinceSpots.SiegeGouvernement != null) { unit.provinceSpots.SiegeGouvernement.ChangeGovController(pj.faction); }

                        unit.provinceSpots.UnsetAllNonCompletedPolicies();
                        if (unit.provinceSpots.CapitaleProvince == true)
                        {
                            if (unit.faction != null)
                            {
                                unit.provinceSpots.province.owner = unit.faction;
                                unit.provinceSpots.province.SetColor();
                            }
                        }
                        if (unit.provinceSpots == SetUpAssociations.setup.Guangzhou)
                        {
                            if (SetUpAssociations.setup.Canton.playable)
                            {
                                if (GameSetUp.setup.scenario == "1927RedBases")
                                {
                                    UprisingManager.manager.CantonSetActionsAterOwnerChange();
                                }
                            }
                        }
                    }
                }
            }
        }

        // The mechanical reliability check runs once, and its text is appended to both the panel
        // and the report.
        string reliabilityText = unit.MechanicalReliabilityCheck();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);


            // Choice C, which hides move dialogues, appears only when the MoveDialogues preference
            // is 0; the default of 1 keeps it hidden.
            if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
            }


            if (railLink)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialMoveDoneRails", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialMoveDone", true);
            }
            if (qualityGain)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveQualityA", true);
            }

            if (qualityPenalty)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveQualityB", true);
            }

            if (unit.provinceSpots.flood || unit.provinceSpots.drough)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveDrought", true);
            }

            if (unit.provinceSpots.plague)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMovePlague", true);
            }

            // After the base line, the panel adds in order: quality, flood or drought, plague, the
            // Tibet or pinned note, tolls, desertions, ownership outcome, coolie tip and
            // reliability text.
            if (unit.faction == SetUpAssociations.setup.FactionTibet && unit.provinceSpots.owner == unit.faction && unit.provinceSpots.TibetanHighlands && unit.provinceSpots.ethnie == "tibetan")
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("TibetanInfantryMove", true);
            }
            else if (unit.Pinned)
            {
                // In the panel, the steppe text covers both steppe and desert regardless of
                // cavalry; the report below selects its pinned text differently.
                if (unit.provinceSpots.Steppe || unit.provinceSpots.Desert)
                {
                    DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveNoMoreSteppe", true);
                }
                else
                {
                    DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveNoMore", true);
                }
            }

            // Each toll is appended as its text key followed by the raw number.
            if (moralTollMove > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveMoralToll", true) + moralTollMove.ToString();

            }

            // toPay is the price after any shortfall cap, so this shows the coolies actually
            // charged, not the full price.
            if (toPay > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveCooliesToll", true) + toPay.ToString();

            }

            if (manLoss > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveMenToll", true) + manLoss.ToString();
            }

            if (peasantsRevolt)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + "\n" + I18n.DisplayText("ProvincialRuralMilitiaMoveDone", true) + " " + peasantLoss.ToString();
            }

            // This line depends only on the unit's HeavenlyKingdom flag, and the report text does
            // not include it.
            if (unit.HeavenlyKingdom)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + "\n" + I18n.DisplayText("ProvincialRuralMilitiaMoveDoneHeavanlyKingdom", true);
            }

            if (policeRebellion)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + "\n" + I18n.DisplayText("ProvincialPoliceMoveDone", true) + " " + peasantLoss.ToString();
            }

            // The welcome text marks the 75 hq path and the owner-change text marks the 50 hq
            // path; if the province stays foreign, a no-change line is added instead.
            if (ownerChange == true && ownershipTransfer == true)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveWelcome", true);
            }
            else if (ownerChange == true)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveOwnerChange", true);
            }
            else if (unit.provinceSpots.owner != unit.faction)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveNoOwnerChange", true); ;
            }

            if (GameSetUp.setup.headOnTips)
            {
                // With tips on, a unit whose coolies are fewer than half its manpower gets a tip
                // panel and an alert line; for example, 4,000 coolies against 10,000 men triggers
                // it.
                if (unit.coolies*2 < unit.manpower)
                {
                    GameSetUp.setup.HeadOnPanel.SetActive(true);
                    GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("CooliesAreAllheadontitle", true);
                    GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("CooliesAreAllheadondescription", true);
                    DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("ProvincialMoveCoolieAlert", true);
                }
            }


            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + reliabilityText;


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProvincialMoveBtn", true);
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("ProvincialMoveHideDialoguesBtn", true);
            DialoguesManager.manager.SetInfobulleC("ProvincialMoveHideDialoguesBtnInfobulle", true);
            // B ends the conversation; C goes to the finHideMoveDialogues node.
            DialoguesManager.manager.codeNoeudConversationB = "fin";
            DialoguesManager.manager.codeNoeudConversationC = "finHideMoveDialogues";

        }

        // displayText repeats the panel content for the report and is built whether or not
        // dialogue is shown. Its pinned text names steppe or highlands only for units without
        // cavalry.
        if (railLink)
        {
            displayText = I18n.DisplayText("ProvincialMoveDoneRails", true);
        }
        else
        {
            displayText = I18n.DisplayText("ProvincialMoveDone", true);
        }
        if (qualityGain) { displayText += I18n.DisplayText("ProvincialMoveQualityA", true); }
        if (qualityPenalty) { displayText += I18n.DisplayText("ProvincialMoveQualityB", true); }
        if (unit.provinceSpots.flood || unit.provinceSpots.drough) { displayText += I18n.DisplayText("ProvincialMoveDrought", true); }
        if (unit.provinceSpots.plague) { displayText += I18n.DisplayText("ProvincialMovePlague", true); }

        if (unit.Pinned)
        {
            if (unit.provinceSpots.Steppe && unit.Cavalry == false)
            {
                displayText += I18n.DisplayText("ProvincialMoveNoMoreSteppe", true);
            }
            else if (unit.provinceSpots.TibetanHighlands && unit.Cavalry == false)
            {
                displayText += I18n.DisplayText("ProvincialMoveNoMoreHighlands", true);
            }
            else
            {
                displayText += I18n.DisplayText("ProvincialMoveNoMore", true);
            }
        }

        // Here the Tibet line is added independently of the pinned text, whereas in the panel it
        // takes the place of the pinned text.
        if (unit.faction == SetUpAssociations.setup.FactionTibet)
        {
            if (unit.provinceSpots.owner == unit.faction)
            {
                if (unit.provinceSpots.TibetanHighlands && unit.provinceSpots.ethnie == "tibetan")
                {
                    displayText += I18n.DisplayText("TibetanInfantryMove", true);
                }
            }
        }

        if (moralTollMove > 0) { displayText = displayText + I18n.DisplayText("ProvincialMoveMoralToll", true) + moralTollMove.ToString(); }
        if (toPay > 0) { displayText = displayText + I18n.DisplayText("ProvincialMoveCooliesToll", true) + toPay.ToString(); }
        if (manLoss > 0) { displayText = displayText + I18n.DisplayText("ProvincialMoveMenToll", true) + manLoss.ToString(); }
        if (peasantsRevolt) { displayText = displayText + "\n" + I18n.DisplayText("ProvincialRuralMilitiaMoveDone", true) + " " + peasantLoss.ToString(); }
        if (policeRebellion) { displayText = displayText + "\n" + I18n.DisplayText("ProvincialPoliceMoveDone", true) + " " + peasantLoss.ToString(); } 

        if (ownerChange == true && ownershipTransfer== true)
        {
            displayText += I18n.DisplayText("ProvincialMoveWelcome", true);
        }
        else if (ownerChange == true)
        {
            displayText += I18n.DisplayText("ProvincialMoveOwnerChange", true);
        }
        else if (unit.provinceSpots.owner != unit.faction)
        {
            displayText += I18n.DisplayText("ProvincialMoveNoOwnerChange", true); ;
        }

        displayText += reliabilityText;

        // Coolies, morale, manpower and influence go to all clients including this one; guns and
        // the province's bandit counts go to the other clients only.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetCoolies", RpcTarget.All, unit.coolies);
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
            unit.photonView.RPC("SetManpower", RpcTarget.All, unit.manpower);
            unit.photonView.RPC("SetGuns", RpcTarget.Others, unit.guns);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            unit.provinceSpots.photonView.RPC("SetBandits", RpcTarget.Others, unit.provinceSpots.Bandits);
            unit.provinceSpots.photonView.RPC("SetBanditGuns", RpcTarget.Others, unit.provinceSpots.BanditGuns);
            // The owner name is sent only when ownership changed.
            if (ownerChange) { unit.provinceSpots.photonView.RPC("SetOwner", RpcTarget.Others, unit.faction.nom); }

        }

        // UI
        raportButtonManager.rapportTitle = unit.GetDisplayedName() + " " + I18n.DisplayText("ProvincialMovetitle", true) +" "+ I18n.DisplayText(unit.provinceSpots.nom, true);

        //tnfo report
        if (pj.faction == GameSetUp.setup.PJ.faction) { raportButtonManager.rapportTexte = displayText; }
        else { raportButtonManager.rapportTexte = I18n.DisplayText("someunitmovedthere", true); }

        //ui in battle repport
        raportButtonManager.Attaquant = unit;
        // The move report reuses battle fields: the attacker morale field shows the morale toll,
        // the attacker losses field the men lost, and the defender morale field the coolie cost.
        raportButtonManager.AttaquantLogo.sprite = unit.logounite;
        raportButtonManager.txtmoralAttaquant.text = "-" + moralTollMove.ToString();
        // Values above 1,000 are shown rounded in thousands, so 2,110 becomes -2k, while exactly
        // 1,000 stays -1000.
        if (manLoss>1000){raportButtonManager.txtpertesAttaquant.text = "-" + Mathf.Round(manLoss * 0.001f) + "k" ;}
        else { raportButtonManager.txtpertesAttaquant.text = "-" + manLoss.ToString();}

        if (toPay > 1000) { raportButtonManager.txtmoralDefenseur.text = "-" + Mathf.Round(toPay * 0.001f) + "k"; }
        else { raportButtonManager.txtmoralDefenseur.text = "-" + toPay.ToString(); }
        raportButtonManager.turnIntoToMoveReport();

        // The report is added to the province's report manager list; ordre is the list count after
        // the add, so the first report gets 1.
        unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(key);
        raportButtonManager.reportManager = raportsmanager;
        raportButtonManager.ordre = unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;
        return combatSummary;
    }
}
