using Photon.Pun;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Photon.Realtime;
using System.Security.Cryptography;
using TMPro;
using System.Linq;


public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Resolves one attack by unit on the first non-allied army found on its spot, mutates both
    /// armies, fills a battle report entry and returns the report text. The flow runs in fixed
    /// order: avoidance checks, shelling, melee, break checks, armoured car morale, outcome and
    /// captures, leader deaths, overcrowding, then loss display and network sync.
    /// </summary>
    public string AttaqueDistrict(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string rapport = "";

        // The report entry is instantiated before the defender search, so the early return when no
        // defender exists leaves this entry in the list without being registered with the spot's
        // report manager.
        GameObject newBatteReport = Instantiate(battlereport, ListeBattleReports);
        BattleReportsButton bandle = newBatteReport.GetComponent<BattleReportsButton>();

        ProvinceSpots spot = unit.provinceSpots;
        UniteCombattante defender = null;
        bool victory = false;
        bool losing = false;
        bool localadvantagerdown = false;
        bool localadvantagerup = false;
        int hits = 0;
        bool skip = false;
        bool skipvictory = false;
        bool combatAvoided = false;
        int DefenderMoralHit = 0;
        int lostFactionRifles = 0;
        int lostFactionMachineGuns = 0;
        int lostFactionArty = 0;
        int lostFactionArmoredtrain = 0;


        // The two token slots are checked before the global army list. Only a non-allied army
        // other than the attacker can be chosen, so the attacker never fights itself or an ally
        // sharing the spot.
        if (spot.Armee1Token.unit != null && spot.Armee1Token.unit != unit && !spot.Armee1Token.unit.faction.CheckAlliance(unit.faction))
        {
            defender = spot.Armee1Token.unit;
        }
        else if (spot.Armee2Token.unit != null && spot.Armee2Token.unit != unit && !spot.Armee2Token.unit.faction.CheckAlliance(unit.faction)) 
        {
            defender = spot.Armee2Token.unit;
        }
        else if (defender == null)
        {
            // Fallback scan of every army for one on this spot with men left and a faction that is
            // not allied; the first match wins. Armies with zero manpower or no faction are
            // skipped here, unlike the token checks above.
            foreach (UniteCombattante unitec in GameSetUp.setup.listmanager.GetListArmees())
            {
                if (unitec.provinceSpots == spot)
                    if ( unitec.manpower > 0)
                        if (unitec.faction != null)
                            if (!unitec.faction.CheckAlliance(unit.faction))
                            {
                                defender = unitec;
                                break;
                    }
            }
        }
        // The defender is NULL for several reason
        //  - There is a major bug at Hankow where Wuhan army --Ally--> Hunan Extincted --update--/
        //  - Sometime, it just parse the list and find a unit alraedy extincted.
        //  - Finally, one occurence was a lost unit moving around with no defenders alive on spot.
        if (defender == null) 
        {
            // With no defender the method returns an empty string without touching either army.
            // The dialogue, if shown, only offers the closing choice.
            Debug.Log("OPPOSANT NUL A " + spot);
            if (dialogue == true)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies; ;
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("noenemyfoundhere");
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
            return rapport;
        }

        // Later steps read defender.Controller and defender.faction without null checks (bandit,
        // stratege, leadPersonally), so both are filled here: a missing faction becomes Rebels,
        // and a missing controller becomes the faction leader or, failing that, the rebel leader.
        if (defender.Controller == null)
        {
            if (defender.faction == null)
            {
                defender.faction = SetUpAssociations.setup.Rebels;
            }
            if (defender.Controller == null)
            {
                PnjManager chefdef = defender.faction.GetFactionLeader();
                if (chefdef == null)
                {
                    chefdef = SetUpAssociations.setup.RebelLeader;
                }
                defender.Controller = chefdef;
            }
        }



        // Numbers for Rapport

        int attaquantbefore = unit.manpower;
        // Manpower and morale before combat are kept so the report can show losses as before minus
        // after at the end.
        int attaquantmoralbefore = unit.moral;
        int defenseurbefore = defender.manpower;
        int defenseurmoralbefore = defender.moral;


        // Local advantages
        if (spot.PeasantsRelationsFactions[unit.faction] <= 25)
        {
            // Peasant relations split at 25 and 75. The attacker's own standing sets
            // localadvantagerdown and localadvantagerup. The defender's standing reuses the
            // victory and losing flags, which here only feed the ambush roll.
            localadvantagerdown = true;
        }
        if (spot.PeasantsRelationsFactions[unit.faction] >= 75)
        {
            localadvantagerup = true;
        }
        if (spot.PeasantsRelationsFactions[defender.faction] <= 25)
        {
            losing = true;
        }
        if (spot.PeasantsRelationsFactions[defender.faction] >= 75)
        {
            victory = true;
        }

        // RAPPORT: base
        bandle.rapportTitle = "<b>" + unit.GetDisplayedName() + " " + I18n.DisplayText("attackingVS") + " " + I18n.DisplayText(defender.GetName()) + "</b>" + "\n\n";
        // Icone
        bandle.AttaquantLogo.sprite = unit.logounite;
        bandle.DefenseurLogo.sprite = defender.logounite;
        // Reset Potential Sprites
        bandle.flashes.SetActive(true);
        bandle.retreatAttaquant.SetActive(false);
        bandle.retreatDefenseur.SetActive(false);
        bandle.skullAttaquant.SetActive(false);
        bandle.skullDefenseur.SetActive(false);
        bandle.txtmoralAttaquant.text = "-0";
        bandle.txtmoralDefenseur.text = "-0";
        bandle.txtpertesAttaquant.text = "-0";
        bandle.txtpertesDefenseur.text = "-0";
        bandle.factionAttaquant = unit.faction.nom;
        bandle.factionDefenseur = defender.faction.nom;
        bandle.Attaquant = unit;
        bandle.Defenseur = defender;
        // localadvantage : Attackers senses Patriotism/Hate, easier assault if defender is Patriotic, more difficult if defender is Hateful



        // Check some things about units mechanics to see if ambushing, intimidating, or running away is a viable option


        // --- NEW SHELLING PROCESS



        // New Ambush mechanic


        int ambushQualityCheck = UnityEngine.Random.Range(0, 15); // dé 15
        // The ambush score is a roll from 0 to 14 (Unity's int Range excludes the max) plus
        // defender quality, then adjusted by the bonuses below. An ambush happens at 20 or more.
        // Example: roll 9 plus quality 3 plus jungle 3 plus guerilla 5 gives 20, which is an
        // ambush.
        ambushQualityCheck += defender.qualite;

        if (defender.Controller.bandit)
        {
            // Support from popular mass
            ambushQualityCheck += 5;
        }

        if (defender.Cavalry || defender.AttachedCavalry)
        {
            // Cavalry makes ambush easier
            ambushQualityCheck += 5;
        }
        if (unit.Cavalry || unit.AttachedCavalry)
        {
            // Scared to death because of cavalry
            ambushQualityCheck -= 10;
        }
        if (unit.SpiedBy.Contains(defender.faction))
        {
            // Ennemy was alerted recently
            ambushQualityCheck += 5;
        }
        if (defender.SpiedBy.Contains(unit.faction))
        {
            // Scared to death because of spy network
            ambushQualityCheck -= 10;
        }

        if (defender.Controller.stratege)
        {
            // Personal skills
            ambushQualityCheck += 5;
        }
        if (unit.Controller != null && unit.Controller.stratege)
        {
            // Personal skills
            ambushQualityCheck -= 5;
        }
        if (defender.Bandits)
        {
            // Easy ambush for bandits, they know every corner
            ambushQualityCheck += 5;
        }
        if (defender.Guerilla)
        {
            // Easy ambuh for guerilla, popular support
            ambushQualityCheck += 5;
        }

        if (victory)
        {
            // Popular support
            ambushQualityCheck += 3;
        }
        if (losing)
        {
            // Defender is hated here
            ambushQualityCheck -= 8;
        }
        if (localadvantagerup)
        {
            // Attacker is scared to death here
            ambushQualityCheck -= 8;
        }
        if (localadvantagerdown) // Conversely
        {
            // The attacker is unpopular here, so the defender gets a small ambush bonus.
            ambushQualityCheck += 3;
        }
        if (spot.Jungle)
        {
            ambushQualityCheck += 3;
        }
        if (spot.Montagne)
        {
            ambushQualityCheck += 3;
        }
        if (defender.Rebels && spot.owner == defender.faction)
        {
            // Self-enforced rebel armies are the easiest to be ambush as they always try to impress someone or conquer a player-owned town
            // Every not-conquering faction spend at least 50% in the Wait order, so there is a bigger chance to get ambushed that way.
            ambushQualityCheck += 5;
        }
        // Mystical rebels gain the bonus only where peasant relations with them are at 75 or more.
        if (defender.faction.mysticalRebelsFaction && spot.PeasantsRelationsFactions[defender.faction] >= 75)
        {
            ambushQualityCheck += 5;
        }
        if ((defender.faction == SetUpAssociations.setup.Communists) && (spot.PeasantsRelationsFactions[defender.faction] >= 75))
        {
            // Communists gain this only where they are popular at 75 or more and the spot is a
            // soviet.
            if (spot.Soviet)
            {
                ambushQualityCheck += 5;
            }
        }

        if (defender.Guerilla && defender.faction != null && spot.PeasantsRelationsFactions.ContainsKey(defender.faction) && spot.PeasantsRelationsFactions[defender.faction] >= 75)
        {
            // Guerilla Warfare !
            // Checkup is not only owner, they are at home whenever they are.
            ambushQualityCheck += 5;
        }

        // Calculate noAssault
        if (ambushQualityCheck >= 20) // Always 20, date back to 2.0 of the game ! Except gameplay balance at some point
        {
            // An ambush does not cancel combat. It skips the attacker's shelling phase, tests
            // attacker morale before melee, and denies the attacker the cavalry melee bonus.
            skip = true; // Ambush changing this
        }

        // Process

        if (skip == true)
        {
            // AMBUSH
            rapport += I18n.DisplayText("ambushed");

        }

        // 2. Option: INTIMIDATION. Larger attackers intimidate smaller formations and over-deter them from fighting, and intimidate bandits
        else if (!skip && unit.DestinationLongueMarch != null && spot.PeasantsRelationsFactions.ContainsKey(unit.faction) && spot.PeasantsRelationsFactions[unit.faction] >= 60 && spot.Armee2Token.unit == null && unit.manpower < 5000 && defender.manpower < 50000)
        {
            // Sneaking past needs every condition at once: the attacker is on a long march, has
            // relations of 60 or more here, the second token slot is empty, the attacker is under
            // 5000 men and the defender under 50000. The whole combat is skipped and nobody loses
            // men.
            bandle.flashes.SetActive(false);
            rapport += I18n.DisplayText("AttaqueAvoidCombatSneaking");
            skipvictory = true;
            combatAvoided = true;
        }
        else if (!skip && (defender.Guerilla || defender.Bandits || defender.Controller.stratege || defender.Cavalry) && unit.manpower > defender.manpower * 3 && !unit.Cavalry)
        {
            // Mobile or well-led defenders refuse battle against more than three times their
            // numbers unless the attacker is cavalry. Example: 400 men facing 1300 withdraw. The
            // defender falls back toward the spot the attacker came from, and if no retreat exists
            // ResolveNoRetreat settles it.
            if (Retreat(defender, unit.movingFromSpot) == false)
            {
                rapport += I18n.DisplayText("AttaqueDefenseurToStrongRetreat");
                ResolveNoRetreat(defender, unit);
            }
            bandle.retreatDefenseur.SetActive(true);
            skipvictory = true;
            combatAvoided = true;
            bandle.flashes.SetActive(false);
            rapport += I18n.DisplayText("AttaqueAvoidCombat");
        }
        // 3. Option: ASSAULT THE STACK! Lower loyalty check and same power check included

        else if (!skip && !unit.Foreign && !defender.Foreign && unit.loyaute < 60 && unit.Soldats && defender.Soldats && CalculerCapaciteCombat(unit, true) < CalculerCapaciteCombat(defender, true))
        {
            // A disloyal attacker (loyalty under 60), with both sides domestic soldiers and the
            // defender stronger in combat value, backs off without fighting. Passing null to
            // Retreat leaves the choice of destination to Retreat itself.
            if (Retreat(unit, null) == false) // Null as there is existing logic to handle this case
            {
                rapport += I18n.DisplayText("AttaqueRetraiteImpossible");
                ResolveNoRetreat(unit, defender);
            }
            bandle.retreatAttaquant.SetActive(true);
            skipvictory = true;
            combatAvoided = true;
            bandle.flashes.SetActive(false);
            rapport += I18n.DisplayText("AttaqueAvoidCombat2");
        }


        // NOT SKIPPING COMBAT ===> START PROPER COMBAT PHASE
        if (skipvictory == false)
        {
            int shellingPower = 0;
            int shellingPowerEnnemy = 0;
            // PHASE 1 - Shelling
            if (skip == false)
            {
                // The attacker only shells when not ambushed. Shelling against cavalry is raised
                // by 25 percent and rounded up, for example 41 becomes 52.
                shellingPower = CalculateShellingPower(unit); // Shelling Power
                if (defender.Cavalry) // Combining Arms
                {
                    shellingPower = (int)Mathf.Ceil(shellingPower * 1.25f);
                }

                // Shelling only risks a morale hit when it reaches 10 percent of the target's
                // manpower. The cast truncates, so 3000 men need 300. The report labels 500 or
                // more as super shelling whatever the target size.
                if (shellingPower >= (int)(defender.manpower * 0.1f)) // 10% rule that enforce everyone to mutuallty support their shells
                {
                    DefenderMoralHit = 1;
                }
                if (shellingPower >= (int)(defender.manpower * 0.1f) || shellingPower >= 500)
                {
                    rapport += I18n.DisplayText("AttaqueAttaquantSuperShelling");
                }
                else if (shellingPower > 50)
                {
                    rapport += I18n.DisplayText("AttaqueAttaquantShelling");
                }
                else
                {
                    rapport += I18n.DisplayText("AttaqueAttaquantPoorShelling");
                }
                // This adds a report line when there are more guns than the shell supply reported
                // by CheckShellHunger. The number shelled comes from CalculateShellingPower.
                if (unit.artillerie > unit.CheckShellHunger() && unit.artillerie > 0)
                {
                    rapport += I18n.DisplayText("AttaqueAttaquantLackofShell");
                }
            }
            else if (skip == true) // BACKSTAB ONLY
            {
                rapport += I18n.DisplayText("AttaqueAttaquantAmbushed");
                // hits is still 0 at this point, so this is the base morale test an ambushed
                // attacker must pass to avoid a loss of 2 morale.
                if (!unit.CheckMoral(hits))
                {
                    unit.ChangeMoral(-2, 0, false);
                    rapport += I18n.DisplayText("AttaqueAttaquantAmbushedStartPanicking");
                }
            }

            // The defender always shells back, ambush or not, raised by 25 percent against
            // attacker cavalry.
            shellingPowerEnnemy = CalculateShellingPower(defender);
            if (unit.Cavalry) // Combining Arms
            {
                shellingPowerEnnemy = (int)Mathf.Ceil(shellingPowerEnnemy * 1.25f);
            }


            if (shellingPowerEnnemy >= (int)(unit.manpower * 0.1f)) // 10% rule that enforce everyone to mutually support their shells
            {
                hits = 1;
            }
            if (shellingPowerEnnemy >= (int)(unit.manpower * 0.1f) || shellingPowerEnnemy >= 500)
            {
                rapport += I18n.DisplayText("AttaqueDefenseurSuperShelling");
            }
            else if (shellingPowerEnnemy > 50)
            {
                rapport += I18n.DisplayText("AttaqueDefenseurShelling");
            }
            if (defender.artillerie > defender.CheckShellHunger() && defender.artillerie > 0)
            {
                rapport += I18n.DisplayText("AttaqueDefenseurLackofShell");
            }


            // Custom Moral if shelled
            // MORALE PART OF THE SHELLING

            if (!defender.CheckMoral(DefenderMoralHit))
            {
                // Not checked by the previous mecanic
                defender.ChangeMoral(-1, 0, false);
                
            }

            // Both morale tests run before shelling casualties are applied, so they use manpower
            // from before the shelling.
            if (!unit.CheckMoral(hits)) 
            {
                // Not checked by the previous mecanic
                unit.ChangeMoral(-1, 0, false);
                
            }
            

            // Removing men
            unit.manpower -= shellingPowerEnnemy; // Attacker removal
            // Shelling removes men before melee, so manpower can already be zero or negative when
            // the break check below runs.
            defender.manpower -= shellingPower; // Defender removal
            // De moral des attaquants sera regle apres tous ca
        }



        // Melee
        if ((unit.moral <= 0) || (unit.manpower <= 0))
        {
            // A side broken by shelling skips melee. The attacker is tested first, so if both are
            // broken only the attacker line is reported.
            skipvictory = true;
            rapport += I18n.DisplayText("AttaqueBroken");
        }
        else if ((defender.moral <= 0) || (defender.manpower <= 0))
        {
            skipvictory = true;
            rapport += I18n.DisplayText("DefenseBroken");
        }
        if (skipvictory == false)
        {
            int combatChangeMelee = CalculerCapaciteCombat(unit, true);
            // The attacker value is computed with true and the defender value with false. The
            // meaning of that argument belongs to CalculerCapaciteCombat.
            int combatChangeMeleeEnnemy = CalculerCapaciteCombat(defender, false);

            // Combining Arms
            if (unit.Cavalry)
            {
                // Melee boost
                combatChangeMeleeEnnemy += Mathf.FloorToInt((defender.guns) * 0.5F);
            }
            // Combining Arms
            if (defender.Cavalry && skip == false)
            {
                // Melee boost
                combatChangeMelee += Mathf.FloorToInt((unit.guns) * 0.5F);
            }

            // Moral Check Defender
            if (combatChangeMelee > (int)(defender.manpower * 0.1f))
            {
                // 10% rule so that attacker do not risk low moral check for nothing.
                DefenderMoralHit = 1;
            }
            else
            {
                DefenderMoralHit = 0;
            }
            // Moral Check Attacker
            if (combatChangeMeleeEnnemy > (int)(unit.manpower * 0.1f))
            {
                // 10% rule so that attacker do not risk low moral check for nothing.
                hits = 1;
            }
            else
            {
                hits = 0;
            }


            // Over kill 50%
            if (combatChangeMeleeEnnemy > unit.manpower)
            {
                // When defender damage exceeds the attacker's whole strength, the attacker loses
                // only half its men (500 of 1000) and 6 morale, its own damage is cut to a
                // quarter, and the usual victory text is skipped.
                combatChangeMeleeEnnemy = Mathf.FloorToInt(unit.manpower * 0.5F);
                rapport += I18n.DisplayText("Attaquecarnage");
                unit.ChangeMoral(-6, 0, false);
                combatChangeMelee = Mathf.FloorToInt(combatChangeMelee * 0.25F); // The attacker lost less because of defender collapse.
                skipvictory = true;
            }
            // Ecrasement
            else if (combatChangeMeleeEnnemy > combatChangeMelee * 3 && defender.guns > 0) // Does NOT affect Peasants because of Worthless Guns check
            {
                rapport += I18n.DisplayText("AttaqueAvantagedefenseur");
            }
            else if (combatChangeMelee > combatChangeMeleeEnnemy * 3 && unit.guns > 0) // Same as above
            {
                rapport += I18n.DisplayText("AttaqueAvantageattaquant");
            }

            // No economy of force 
            if (defender.guns <= 0 || unit.guns <= 0)
            {
                if (skipvictory == false)
                {
                    // A bloody melee line is added when either side has no rifles.
                    rapport += I18n.DisplayText("AttaqueBloodyMelee");
                }
            }

            if (!defender.CheckMoral(DefenderMoralHit))
            {
                // Not checked by the previous mecanic
                defender.ChangeMoral(-1, 0, false);
            }
            if (!unit.CheckMoral(hits))
            {
                // Not checked by the previous mecanic
                unit.ChangeMoral(-1, 0, false);
            }


            // Bug correction : Deaths
            if (combatChangeMeleeEnnemy < 0)
            {
                // Not supposed to happen
                combatChangeMeleeEnnemy = 0;
            }
            if (combatChangeMelee < 0)
            {
                combatChangeMelee = 0;
            }

            // Victory Conditions
            unit.manpower -= combatChangeMeleeEnnemy;
            defender.manpower -= combatChangeMelee;

            // Laststand of prestige
            if (unit.manpower > 0 && unit.manpower < (20 + unit.moral)) // Too low to care for the honor of the unit
            {
                unit.manpower = 0; // No glory in melting away !
                rapport += I18n.DisplayText("AttaqueMeltedAway");
                bandle.skullAttaquant.SetActive(true);
            }
            if (defender.manpower > 0 && defender.manpower < (20 + defender.moral))
            {
                defender.manpower = 0;
                rapport += I18n.DisplayText("DefenseMeltedAway");
                bandle.skullDefenseur.SetActive(true);
            }
        }

        // END OF COMBAT, VICTORY CONDITION
        // C FINI
        if (((unit.moral <= 0) || (unit.manpower <= 0)) && skipvictory == false)
        {
            skipvictory = true;
            if (unit.manpower > 0)
            {
                rapport += I18n.DisplayText("AttaqueHadEnough");
            }
            else
            {
                rapport += I18n.DisplayText("AttaqueHadEnoughNosurvivor");
            }
        }
        else if ((defender.moral <= 0) || ((defender.manpower <= 0) && (skipvictory == false)))
        {
            skipvictory = true;
            if (defender.manpower > 0)
            {
                rapport += I18n.DisplayText("DefenseHadEnough");
            }
            else
            {
                rapport += I18n.DisplayText("DefenseHadEnoughNosurvivor");
            }
        }

        // Automitrailleuse only brings moral check now
        if (unit.automitrailleuse >= 25)
        {
            // Armoured cars at 25 or more always cost 2 enemy morale. Below that they force a
            // morale test at their own count, costing 1 on failure. This also applies after an
            // avoided fight.
            defender.ChangeMoral(-2, 0, false);
        }
        else if (unit.automitrailleuse > 0 && !defender.CheckMoral(unit.automitrailleuse))
        {
            defender.ChangeMoral(-1, 0, false);
        }
        // For defender
        if (defender.automitrailleuse >= 25)
        {
            unit.ChangeMoral(-2, 0, false);
        }
        else if (defender.automitrailleuse > 0 && !unit.CheckMoral(defender.automitrailleuse))
        {
            unit.ChangeMoral(-1, 0, false);
        }

        // Now fill the results
        if (combatAvoided == true)
        {
            // Win without effort
            if (dialogue == true)
            {
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AttaqueVictoireBtn");
            }
        }

        // case 2: Player defeat ===> PLAYER RETREAT

        else if (unit.manpower <= 0 && defender.manpower <= 0)
        {
            rapport += I18n.DisplayText("EliminationMutuelle");

            // MASSIVE SLAUGHTER, NO VICTORY 
        }
        else if (defender.moral > 0 && defender.manpower > 0) // PLAYER TRIGGERED RETREAT
        {
            // RETREAT SYSTEM
            if ((Retreat(unit, null) == false) && (unit.manpower > 0)) // Null as there is existing logic to handle this case
            {
                rapport += I18n.DisplayText("AttaqueRetraiteImpossible");
                ResolveNoRetreat(unit, defender);
            }
            unit.Pinned = true;

            if (unit.manpower <= 0)
            {
                rapport += I18n.DisplayText("AttaqueAttaquantElimine");
                bandle.skullAttaquant.SetActive(true);
                unit.manpower = 0;
            }
            else if (combatAvoided == false)
            {
                rapport += I18n.DisplayText("AttaqueDefenseurToStrongRetreat");
            }
            // CAPTURE MATERIEL
            lostFactionRifles = GetLostRifles(unit);
            lostFactionMachineGuns = GetLostMachineGuns(unit);
            lostFactionArty = GetLostArtillery(unit);
            lostFactionArmoredtrain = GetLostArmoredTrain(unit);
            if ((lostFactionRifles + lostFactionMachineGuns + lostFactionArty + lostFactionArmoredtrain) > 0)
            {
                rapport +=  I18n.DisplayText("DefenseurCaptureMateriel");
                if (lostFactionRifles > 0)
                {
                    unit.guns -= lostFactionRifles;
                    defender.guns += lostFactionRifles;
                    rapport += I18n.DisplayText("CapturedRifles") + " " + lostFactionRifles.ToString();
                }
                if (lostFactionMachineGuns > 0)
                {
                    unit.mitrailleuses -= lostFactionMachineGuns;
                    defender.mitrailleuses += lostFactionMachineGuns;
                    rapport += I18n.DisplayText("CapturedMG") + " " + lostFactionMachineGuns.ToString();
                }
                if (lostFactionArty > 0)
                {
                    unit.artillerie -= lostFactionArty;
                    defender.artillerie += lostFactionArty;
                    rapport += I18n.DisplayText("CapturedArty") + " " + lostFactionArty.ToString();
                }
                if (lostFactionArmoredtrain > 0)
                {
                    Debug.Log("MATOS conclusion a :" + unit.armoredTrain);
                    unit.armoredTrain -= lostFactionArmoredtrain;
                    defender.armoredTrain += lostFactionArmoredtrain;
                    Debug.Log("MATOS conclusion b :" + unit.armoredTrain);
                    rapport += I18n.DisplayText("CapturedArmoredtrain") + " " + lostFactionArmoredtrain.ToString();
                    if (defender.faction != null)
                    {
                        if (defender.faction.ArmoredTrainIcon != null)
                        {
                            defender.SetApparence();
                        }

                    }
                    unit.SetApparence();
                    Debug.Log("MATOS conclusion a :" + unit.armoredTrain);
                }
            }
            // MERITE
            if (defender.Controller != null)
            {
                // Influence depends on the loser's size before battle: 10000 men or more gives 25,
                // otherwise 10.
                if (attaquantbefore >= 10000)
                {
                    defender.Controller.Influence += 25;
                    rapport += I18n.DisplayText("GrandeVictoireDefenseur");
                }
                else
                {
                    defender.Controller.Influence += 10;
                    rapport += I18n.DisplayText("PetiteVictoireDefenseur");
                }
            }
            if (dialogue == true)
            {
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AttaqueWInNextTimeBtn");
            }
        }



        // case 3: Ennemy defeat ===> ENNEMY RETREAT
        else
        {
            // In this branch the defender is beaten or broken, but the attacker may also have
            // broken with defenders still alive, and then the attacker is the one that falls back.
            if ((unit.moral <= 0 || unit.manpower <= 0) && (defender.manpower > 0))
            {
                // RETREAT SYSTEM
                if ((Retreat(unit, null) == false) && (unit.manpower > 0)) // Null as there is existing logic to handle this case
                {
                    rapport += I18n.DisplayText("AttaqueRetraiteImpossible");
                    ResolveNoRetreat(unit, defender);
                }
                unit.Pinned = true;
                bandle.retreatAttaquant.SetActive(true);
                if (unit.manpower <= 0)
                {
                    rapport += I18n.DisplayText("AttaqueAttaquantElimine");
                    bandle.skullAttaquant.SetActive(true);
                }
                else if (combatAvoided == false)
                {
                    rapport += I18n.DisplayText("AttaqueDefenseurToStrongRetreat");
                    // Vicious pursuit by cavalry;
                    // Only defender cavalry
                    if (unit.manpower > 0 && !unit.Cavalry && !unit.AttachedCavalry)
                    {
                        if (defender.Cavalry || defender.AttachedCavalry) // Absolutely mandatory
                        {
                            // Pursuit by cavalry takes 30 percent of a retreating foot army,
                            // rounded up in its favour. Example: 1001 becomes 701. Armies with
                            // their own or attached cavalry are spared.
                            unit.manpower = Mathf.CeilToInt(unit.manpower * 0.7f);
                            rapport += I18n.DisplayText("AttaqueCavalerieHarcele");
                        }
                    }
                }

                if (dialogue == true)
                {
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AttaqueLoseBtn");
                }
                // Clamped before the capture helpers read the losing army.
                if (unit.manpower < 0)
                {
                    unit.manpower = 0;
                }
                // CAPTURE MATERIEL
                lostFactionRifles = GetLostRifles(unit);
                lostFactionMachineGuns = GetLostMachineGuns(unit);
                lostFactionArty = GetLostArtillery(unit);
                lostFactionArmoredtrain = GetLostArmoredTrain(unit);
                if ((lostFactionRifles + lostFactionMachineGuns + lostFactionArty + lostFactionArmoredtrain) > 0)
                {
                    rapport +=  I18n.DisplayText("DefenseurCaptureMateriel");
                    if (lostFactionRifles > 0)
                    {

                        unit.guns -= lostFactionRifles;
                        defender.guns += lostFactionRifles;
                        rapport += I18n.DisplayText("CapturedRifles") + " " + lostFactionRifles.ToString();
                    }
                    if (lostFactionMachineGuns > 0)
                    {
                        unit.mitrailleuses -= lostFactionMachineGuns;
                        defender.mitrailleuses += lostFactionMachineGuns;
                        rapport += I18n.DisplayText("CapturedMG") + " " + lostFactionMachineGuns.ToString();
                    }
                    if (lostFactionArty > 0)
                    {
                        unit.artillerie -= lostFactionArty;
                        defender.artillerie += lostFactionArty;
                        rapport += I18n.DisplayText("CapturedArty") + " " + lostFactionArty.ToString();
                    }
                    if (lostFactionArmoredtrain > 0)
                    {
                        unit.armoredTrain -= lostFactionArmoredtrain;
                        defender.armoredTrain += lostFactionArmoredtrain;
                        rapport += I18n.DisplayText("CapturedArmoredtrain") + " " + lostFactionArmoredtrain.ToString();

                        if (defender.faction != null)
                        {
                            if (defender.faction.ArmoredTrainIcon != null)
                            {
                                defender.SetApparence();
                            }

                        }
                        unit.SetApparence();
                    }
                }
                // MERITE
                if (defender.Controller != null)
                {
                    if (attaquantbefore >= 10000)
                    {
                        defender.Controller.Influence += 25;
                        rapport += I18n.DisplayText("GrandeVictoireDefenseur");
                    }
                    else
                    {
                        defender.Controller.Influence += 10;
                        rapport += I18n.DisplayText("PetiteVictoireDefenseur");
                    }
                }

            }
            // DEFENDER RETREATS
            else
            {
                // Previous condition may have left the combat unresolved....
                // non sens... And DEFENDER TRIGGERING RETREAT
                if (combatAvoided == false)
                {
                    // RETREAT SYSTEM
                    if ((Retreat(defender, unit.movingFromSpot) == false))
                    {
                        rapport += I18n.DisplayText("DefenseurRetraiteImpossible");
                        ResolveNoRetreat(defender, unit);
                    }
                    defender.Pinned = true;
                    bandle.retreatDefenseur.SetActive(true);
                    rapport += I18n.DisplayText("AttaqueMaitreterrain");

                    // Vicious pursuit by cavalry
                    // Only attacker cavalry
                    if (defender.manpower > 0 && !defender.Cavalry && !defender.AttachedCavalry)
                    {
                        if (unit.Cavalry || unit.AttachedCavalry) // Absolutely mandatory
                        {
                            defender.manpower = Mathf.CeilToInt(defender.manpower * 0.7f);
                            rapport += I18n.DisplayText("AttaqueCavalerieHarcele");
                        }
                    }
                }


                if (dialogue == true)
                {
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AttaqueVictoireBtn");
                }
                // PLAYER MASSIVELY Conquering, player owned 
                // with some traits of cultural influence
                // can also be a national capital btw

                // Cultural influence means much stronger acceptation of local popular support that according to base faction of civil war, or of other variables.
                // that's the case, only much more about who's more popular in spot.
                // Like, "ohh you are at Zhaoqing, a Nanzhan stronghold, Nanzhan look so strong without having to declare, history changes, they all retreat before the communist"

                // the defender is not a player owned 
                if (unit.moral > 0 && unit.manpower > 0) // This has to be verified for attacker too
                {
                    // Conquest needs a surviving attacker and a beaten defender, an owner other
                    // than the attacker, an attacker that is not bandits, both token slots empty
                    // or held by the attacker's own faction, and a medium influence of 50 or more.
                    if (defender.moral <= 0 || defender.manpower <= 0) // This bloody forgot
                    {
                        // This is a faction strongly Pro to the player
                        if (unit.provinceSpots.owner != unit.faction && !unit.Bandits) // The attacker faction is different from the owner of the town, and it is not a bandit
                        {
                            if ((unit.provinceSpots.Armee2Token.unit == null || unit.provinceSpots.Armee2Token.unit.faction == unit.faction) && (unit.provinceSpots.Armee1Token.unit == null || unit.provinceSpots.Armee1Token.unit.faction == unit.faction))
                            {
                                // There is no enough allies to feel safe (Sounds odd but that's a protection against conquering AI if nothing is staying back.)
                                // Both slots are empty OR occupy by an ally
                                // Now. At the first anniversary, the culture must have changed. Although, the base conquest value must remain.
                                // Considering the game becomes more culturalistic overall, special cultural conquest turns will matter much more.
                                // Cultural conquest are handled in PnjManager and in the percepetion of the PnjManagers.
                                // This limit the number 50 that was difficult to conquer before because hey, you have to wait 50 turns.
                                if (unit.provinceSpots.GetMediumInfluence(unit.faction) >= 50)
                                {
                                    // Brutally change the owner, as a EXISTING, MEATY, CONQUEST HAPPENED

                                    unit.provinceSpots.owner = unit.faction;

                                    // Change the financial controller
                                    // If the controller of the attacker is a warlord, he takes over
                                    // If the controller is a politician or AI, the main influent figure from the faction do
                                    if (unit.Controller != null)
                                    {
                                        // Warlord and bandit controllers collect the taxes
                                        // themselves. Other controllers hand them to their
                                        // subfaction's finance controller. With no controller
                                        // there is no tax collector.
                                        if (unit.Controller.warlord || unit.Controller.bandit)
                                        {
                                            unit.provinceSpots.TaxeCollector = unit.Controller;
                                        }
                                        else
                                        {
                                            unit.provinceSpots.TaxeCollector = unit.faction.GetSubFactionFinanceController(unit.Controller.subfaction);
                                        }
                                    }
                                    else
                                    {
                                        unit.provinceSpots.TaxeCollector = null;
                                    }
                                    
                                    unit.provinceSpots.RefreshMapDisplay();
                                    rapport += I18n.DisplayText("AttaqueProvinceChange");
                                    // Change gov control
                                    if (unit.provinceSpots.SiegeGouvernement != null)
                                    {
                                        // The seat of government goes to pj's faction, not to
                                        // unit's faction.
                                        unit.provinceSpots.SiegeGouvernement.ChangeGovController(pj.faction);
                                    }
                                    unit.provinceSpots.UnsetAllNonCompletedPolicies();
                                    if (unit.provinceSpots.CapitaleProvince && unit.faction != null)
                                    {
                                        // Taking the provincial capital also changes who owns the
                                        // whole province and its colour.
                                        unit.provinceSpots.province.owner = unit.faction;
                                        unit.provinceSpots.province.SetColor();
                                    }
                                    // Changing actions in Macau and Chungking relatively to who takes Canton
                                    if (unit.provinceSpots == SetUpAssociations.setup.Guangzhou)
                                    {
                                        // Only in the 1927RedBases scenario with Canton playable
                                        // does taking Guangzhou rerun the Canton-related actions.
                                        if (SetUpAssociations.setup.Canton.playable && GameSetUp.setup.scenario == "1927RedBases")
                                        {
                                            UprisingManager.manager.CantonSetActionsAterOwnerChange();
                                        }
                                    }



                                }
                            }
                        }

                    }
                }

                // One more thing: penalize the defeated enemy for CAPTURED MATERIEL
                if (defender.manpower < 0)
                {
                    // Clamped so the capture helpers do not see negative manpower.
                    defender.manpower = 0;
                }
                lostFactionRifles = GetLostRifles(defender);
                lostFactionMachineGuns = GetLostMachineGuns(defender);
                lostFactionArty = GetLostArtillery(defender);
                lostFactionArmoredtrain = GetLostArmoredTrain(defender);
                if ((lostFactionRifles + lostFactionMachineGuns + lostFactionArty + lostFactionArmoredtrain) > 0)
                {
                    rapport += I18n.DisplayText("AttaquantCaptureMateriel");
                    if (lostFactionRifles > 0)
                    {
                        unit.guns += lostFactionRifles;
                        defender.guns -= lostFactionRifles;
                        rapport += I18n.DisplayText("CapturedRifles") + " " + lostFactionRifles.ToString();
                    }
                    if (lostFactionMachineGuns > 0)
                    {
                        unit.mitrailleuses += lostFactionMachineGuns;
                        defender.mitrailleuses -= lostFactionMachineGuns;
                        rapport += I18n.DisplayText("CapturedMG") + " " + lostFactionMachineGuns.ToString();
                    }
                    if (lostFactionArty > 0)
                    {
                        unit.artillerie += lostFactionArty;
                        defender.artillerie -= lostFactionArty;
                        rapport += I18n.DisplayText("CapturedArty") + " " + lostFactionArty.ToString();
                    }
                    if (lostFactionArmoredtrain > 0)
                    {
                        unit.armoredTrain += lostFactionArmoredtrain;
                        defender.armoredTrain -= lostFactionArmoredtrain;
                        rapport += I18n.DisplayText("CapturedArmoredtrain") + " " + lostFactionArmoredtrain.ToString();
                        if (unit.faction != null)
                        {
                            if (unit.faction.ArmoredTrainIcon != null)
                            {
                                unit.SetApparence();
                            }
                        }
                        defender.SetApparence();
                    }
                }
                // MERITE
                if (unit.Controller != null)
                {
                    // The attacker's influence depends on the defender's size before battle: 10000
                    // or more gives 25, otherwise 10.
                    if (defenseurbefore >= 10000)
                    {
                        unit.Controller.Influence += 25;
                        rapport += I18n.DisplayText("GrandeVictoireAttaquant");
                    }
                    else
                    {
                        unit.Controller.Influence += 10;
                        rapport += I18n.DisplayText("PetiteVictoireAttaquant");
                    }
                }
            }

        }

        // ANIMATION
        if (defender.manpower <= 0)
        {
            if (unit.manpower > 0)
            {
                rapport += I18n.DisplayText("AttaqueDefenseurElimine");
            }
            bandle.skullDefenseur.SetActive(true);
            // LEADERS DEAD
            if (defender.Controller.leadPersonally == defender) // A bit clumsy, but does the job ?
            {
                defender.Controller.ResolveCharactersDeadth("LeaderElimineEnCombat");
            }
        }
        if (unit.manpower <= 0)
        {
            bandle.skullAttaquant.SetActive(true);
            // LEADERS DEAD
            if (unit.Controller != null && unit.Controller.leadPersonally == unit) // A bit clumsy, but does the job ?
            {
                unit.Controller.ResolveCharactersDeadth("LeaderElimineEnCombat");
            }
        }
        if (dialogue == true)
        {
            // VISUAL
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Fire; // Security, it sometimes remained dark blue !
            // The defender's portrait is only shown when a different controller commands it.
            if (defender.Controller != null && defender.Controller != unit.Controller)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = defender.Controller.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(defender.Controller.nom);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(defender.Controller.nom, defender.Controller.biographie);
            }
            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            }
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The hide-dialogues choice is shown only when the CombatsDialogues preference is 0.
            // The default of 1 keeps it hidden.
            if (PlayerPrefs.GetInt("CombatsDialogues", 1) == 0)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
            }

            DialoguesManager.manager.TextePrincipal.text = rapport;
            // C option to hide dialogues
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("AttaqueHideDialoguesBtn");
            DialoguesManager.manager.SetInfobulleC("ProvincialMoveHideDialoguesBtnInfobulle", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
            DialoguesManager.manager.codeNoeudConversationC = "finHideMoveDialogues"; // Same as other hide provincial moves dialogues
        }

        // Too many units spot: Surnombre bug
        List<UniteCombattante> listEchelons = spot.GetListUnitsOnSpot();
        // More than two armies on one spot breaks the two-slot layout. The attacker, then the
        // defender, then the third army in the list are asked to retreat, each only if it has men
        // left.
        if (listEchelons.Count > 2)
        {
            bool retreated = false;
            Debug.Log("Surnombre à " + spot);
            if (unit.manpower > 0 && Retreat(unit, null))
            {
                retreated = true;
            }
            else if (defender.manpower > 0 && Retreat(defender, null))
            {
                retreated = true;
            }
            else if (listEchelons[2].manpower > 0 && Retreat(listEchelons[2], null))
            {
                retreated = true;
            }
            if (retreated == false)
            {
                Debug.Log("<color=red><b>Surnombre Problem</b></color> ==> " + spot + " " + unit + " " + defender + " " + listEchelons[2]);
                BugManager.manager.errorReport.Add("<color=red><b>Surnombre Problem</b></color> ==> " + spot + " " + unit + " " + defender + " " + listEchelons[2]);
                // As a last resort two living armies of the same controller on the same spot are
                // merged.
                if (unit.Controller == defender.Controller && unit.manpower > 0 && defender.manpower > 0 && unit.provinceSpots == defender.provinceSpots)
                {
                    // This does work but leaves huge soviet stack in China, very unpractical and not in the logic of different units being deployed in a prov.
                    BugManager.manager.errorReport.Add("<color=red><b>Force Merged!</b></color> ==> " + spot + " " + unit + " " + defender + " " + listEchelons[2]);
                    MergeUnits(unit.Controller, unit, false, false);
                    rapport += I18n.DisplayText("ForcedMerged");
                } 
            }
        }
           

        spot.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(newBatteReport);
        newBatteReport.GetComponent<BattleReportsButton>().reportManager = raportsmanager;
        // The order is the report's 1-based position after it is added to the list.
        newBatteReport.GetComponent<BattleReportsButton>().ordre = spot.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;


        // Final loss counts
        attaquantbefore -= unit.manpower;
        attaquantmoralbefore -= unit.moral;
        defenseurbefore -= defender.manpower;
        defenseurmoralbefore -= defender.moral;


        // Update reports.
        // Round attacker
        string stringv = "";
        if (attaquantbefore > 1000)
        {
            // Attacker losses over 1000 are cut to three characters, not rounded. Example: 2345
            // gives "2.345", which becomes "2.3k". On decimal-comma cultures the text uses a comma
            // instead.
            stringv = (attaquantbefore * 0.001f).ToString();
            if (stringv.Length >= 3)
            {
                stringv = stringv.Substring(0, 3) + "k";
            }
            else
            {
                stringv += "k";
            }
        }
        else
        {
            stringv = attaquantbefore.ToString();
        }
        bandle.txtpertesAttaquant.text = "-" + stringv;

        // Round defender
        string stringd = "";
        if (defenseurbefore > 1000)
        {
            // Defender losses over 1000 are rounded to whole thousands instead, so 2345 shows as
            // "2k" and 1600 as "2k".
            stringd = Mathf.Round(defenseurbefore * 0.001f).ToString() + "k";
        }
        else
        {
            stringd = defenseurbefore.ToString();
        }
        bandle.txtpertesDefenseur.text = "-" + stringd;

        // Moral part

        attaquantmoralbefore = attaquantmoralbefore * -1;
        bandle.txtmoralAttaquant.text = attaquantmoralbefore.ToString();

        defenseurmoralbefore = defenseurmoralbefore * -1;
        bandle.txtmoralDefenseur.text = defenseurmoralbefore.ToString();

        bandle.rapportTexte = rapport;

        unit.UpdateUniteStrenght();
        defender.UpdateUniteStrenght();
        spot.RefreshMapDisplay();

        // 2.1.6 desu : Bugs with photon network, for some reason sometimes, sync is not done by the game.
        // So, explicitely setting stuff thrugh photon remote call system
        if (PhotonNetwork.IsConnected)
        {
            // After combat the spot's vitalite, pin state, location and controller influence are
            // pushed explicitly to other clients. The recipients need the spot's name to resolve
            // the location.
            unit.provinceSpots.photonView.RPC("SetVitalite", RpcTarget.Others, unit.provinceSpots.vitalite);
            unit.photonView.RPC("SetPinned", RpcTarget.Others, unit.Pinned);
            defender.photonView.RPC("SetPinned", RpcTarget.Others, defender.Pinned);
            unit.photonView.RPC("SetProvinceSpot", RpcTarget.Others, unit.provinceSpots.nom);
            defender.photonView.RPC("SetProvinceSpot", RpcTarget.Others, defender.provinceSpots.nom);
            if (unit.Controller != null)
            {
                unit.Controller.photonView.RPC("SetInfluencePJ", RpcTarget.Others, unit.Controller.Influence);
            }
            if (defender.Controller != null)
            {
                defender.Controller.photonView.RPC("SetInfluencePJ", RpcTarget.Others, defender.Controller.Influence);
            }
        }

        return rapport;
    }
}
