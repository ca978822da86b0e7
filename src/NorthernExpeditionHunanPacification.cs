/*
 * Runs one AI character's turn while it holds a province. Each army first tries to reclaim its
 * district. Then, on fixed turn cycles, the character develops one safe district, handles pay,
 * levies, arms and merges, and recruits bandits found in its province. Each unit then moves,
 * attacks where it stands, or trains, with a destination chosen by its current province. Finally,
 * if money is short and a unit is unpaid or there are no soldiers, a tenth of the richest faction
 * character's money moves to pj. One shuffled order drives the reclaim and movement loops.
 */
using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Photon.Pun;
using TMPro;
using UnityEngine.UI;

[UsedImplicitly]
public class NorthernExpeditionHunanPacification : MonoBehaviour
{
    #region Ressources Handling

    /// <summary>
    /// Bandits is the faction whose units in pj's province get recruited; it is compared by
    /// reference with unit.faction.
    /// </summary>
    public AIManager ai; public FactionManager Bandits;
    public Province Hunan; public Province Hubei; public Province Jiangxi; public Province Guangdong; public Province Guangxi;
    /// <summary>
    /// Units already on this Hunan spot skip the head-for-capital branch and look for an offensive
    /// target instead.
    /// </summary>
    public ProvinceSpots Changsha;
    #endregion

    public void Resolve(PnjManager pj)
    {
        var list = pj.GetListArmies();
        // Random shuffle using one key from 1 to 10 per unit.
        list = list.OrderByDescending<UniteCombattante, int>(item => UnityEngine.Random.Range(1, 11)).ToList();
        // Unit count taken before any action this turn; it later gates bandit recruitment.
        var max = list.Count;
        Debug.Log("<color=yellow><b>Nbre unités: </b></color>" + max.ToString());
        foreach (var unit in list)
        {
            //Gains de provinces
            if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3&&unit.manpower>0)
            {
                // Runs for every unit on an unallied spot with no enemy present and men left,
                // provided pj has at least 3 Energie.
                ActionsManager.manager.ReclaimDistrict(pj, unit);
            }
        }


        // One district is drawn from the safe provinces around pj.Localisation. If there are none,
        // prov stays null and no development happens.
        var safe = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
        ProvinceSpots prov = null;
        if (safe.Count > 0)
        {
            prov = ai.PickDistrictInList(safe);
        }
        if (GameSetUp.setup.Turn % 5 == 0 && prov != null)
        {
            // At most one development per fifth turn, tried in this order: start roads; start a
            // chamber of commerce; press-gang menders for a road with progress strictly between 1
            // and 100; and standardise measures once the chamber has reached 100.
            if ((prov.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25))
            {
                ActionsManager.manager.RoadBuilding(pj, prov);
            }
            else if ((prov.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50))
            {
                ActionsManager.manager.DistrictChamberCommerce(pj, prov);
            }
            else if (prov.progression_Routes > 1 && prov.progression_Routes < 100 && pj.Energie >= 2 && pj.Partisans >= 15)
            {
                ActionsManager.manager.PressGangRoadMenders(pj, prov);
            }
            else if (prov.progression_PoidsEtMesures <= 0 && prov.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Argent >= 5 && pj.Influence >= 10)
            {
                ActionsManager.manager.UniformisationMesures(pj, prov);
            }
        }
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            // Every fourth turn the upkeep pass reshuffles, using keys from 1 to 9.
            foreach (var unit in list.OrderByDescending<UniteCombattante, int>(item => UnityEngine.Random.Range(1, 10)).ToList())
            {
                // Merge when this CitizenSoldiers unit sits on a spot whose two army slots both
                // hold CitizenSoldiers of one controller. The break ends the whole upkeep pass, so
                // units after it get no pay, levy, coolies or arms this turn.
                if (unit.nomUsage == "CitizenSoldiers" && unit.provinceSpots != null && unit.provinceSpots.Armee1Token.unit != null && unit.provinceSpots.Armee2Token.unit != null && unit.provinceSpots.Armee1Token.unit.Controller == unit.provinceSpots.Armee2Token.unit.Controller && unit.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && unit.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10)
                {
                    ActionsManager.manager.MergeUnits(pj, unit, false, true); break;
                }
                if (unit.provinceSpots != null && !unit.Paid && unit.loyaute < 60)
                {
                    if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, unit);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unit);
                        unit.Tresorier = pj;
                    }
                }
                // The levy cap here is 5000 men.
                if (unit.Soldats && unit.manpower < 5000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit);
                }
                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                }
                if (unit.manpower > unit.guns)
                {
                    // The faction stock goes whole to the first unit in this order with more men
                    // than guns, and is then zeroed.
                    unit.guns += pj.faction.Armes; pj.faction.Armes = 0;
                }
                if (unit.manpower > 4000 && unit.loyaute > 50 && unit.moral > 2)
                {
                    // Machine guns and artillery likewise go to the first unit over 4000 men with
                    // loyalty above 50 and moral above 2.
                    unit.mitrailleuses += pj.faction.mitrailleuses; pj.faction.mitrailleuses = 0;
                    unit.artillerie += pj.faction.artillerie; pj.faction.artillerie = 0;
                }

            }

        }
        //Cherche les Bandits dans la province
        if (GameSetUp.setup.Turn % 7 == 0 && max <= 4 || max <= 0)
        {
            // Reached when the turn is a multiple of 7 and pj has at most four units, or when pj
            // has no units at all, because && binds tighter than ||. For example, turn 14 with 3
            // units qualifies, as does any turn with 0 units.
            var allies = new List<UniteCombattante>();
            // Collects Bandits-faction units from both army slots of every district in pj's
            // province.
            foreach (var prov2 in pj.Localisation.ListeDistricts)
            {
                if (prov2.Armee1Token.unit != null && prov2.Armee1Token.unit.faction == Bandits)
                {
                    allies.Add(prov2.Armee1Token.unit);
                }
                if (prov2.Armee2Token.unit != null && prov2.Armee2Token.unit.faction == Bandits)
                {
                    allies.Add(prov2.Armee2Token.unit);
                }
            }
            if (allies.Count > 0)
            {
                foreach (var unit in allies)
                {
                    // Recruiting requires cash of half the unit's pay: a unit with pay 300 needs
                    // pj.Argent of at least 150.
                    if (pj.Energie >= 2 && pj.Argent >= unit.calculatePay()*0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unit, false, false);
                    }
                }
            }
        }

        
        foreach (var unit in list)
        {
            if (unit.provinceSpots != null)
            {
                // Infiltration is only the starting value. Each province branch below replaces it,
                // and the final else covers Changsha itself and any other province.
                var destination = ai.GetDestinationInfiltration(unit);
                if (unit.provinceSpots.province == Guangdong)
                {
                    destination = ai.GetDestinationMigration(unit, "NordOuest");
                }
                else if (unit.provinceSpots.province == Guangxi)
                {
                    destination = ai.GetDestinationMigration(unit, "NordEst");
                }
                else if (unit.provinceSpots.province == Jiangxi)
                {
                    destination = ai.GetDestinationMigration(unit, "Ouest");
                }
                else if (unit.provinceSpots.province == Hubei)
                {
                    destination = ai.GetDestinationMigration(unit, "SudEst");
                }
                else if (unit.provinceSpots.province == Hunan&&unit.provinceSpots!=Changsha)
                {
                    // Units in Hunan but outside Changsha head toward the capital.
                    destination = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
                }
                else
                    destination = ai.GetDestinationOffensifSoldats(unit);
                //Si jamais il n'y a rien d'offensif
                if (destination == null)
                {
                    // Random destination as a last resort when the offensive search finds nothing.
                    destination = ai.GetRandomDestination(unit);
                }

                if (destination != null && unit != null)
                {
                    // Pinned when the no-move chance exceeds loyalty; the controller loses one
                    // Energie.
                    if (unit.CalculateNoMoveChances() > unit.loyaute)
                    {
                        unit.Pinned = true; unit.Controller.Energie--;
                        //Mutinerie de mauvaise humeur
                        if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, unit);
                        }
                        //Recruteur de coolies
                        if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unit);
                        }
                        if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unit);
                        }
                    }
                    else
                    {
                        // A destination equal to the current spot means the unit fights where it
                        // stands instead of moving.
                        if (unit.provinceSpots == destination)
                        {
                            // The dialogue replaces the direct attack only for units of the
                            // player's subfaction when the CombatsDialogues preference is 0. A
                            // missing preference reads as 1, so the attack is resolved directly.
                            if (PlayerPrefs.GetInt("CombatsDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
                            {
                                SoundManager.manager.MakeRifleSound();
                                DialoguesActions.conv.ActiveUnit = unit;
                                DialoguesManager.manager.PreparerDialogue("AttaqueDistrict");
                            }
                            else
                                ActionsManager.manager.AttaqueDistrict(unit.Controller, unit);
                        }
                        else
                        {
                            //Recruteur de coolies
                            if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, unit);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, destination, unit);
                        }
                    }
                }
                else
                {
                    // No destination found: the unit trains instead, up to twice, with each check
                    // re-reading qualite and Energie.
                    if (unit.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, unit);
                    }
                    if (unit.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, unit);
                    }
                }
            }
        }

        //Paying the troops
        bool unpaid = false;
        foreach (var unit in list)
        {
            if (unit.Paid == false)
            {
                // unpaid becomes true at the first unit with Paid false.
                unpaid = true; break;
            }
        }
        //Grab Money from faction
        if (pj.Argent < 100)
        {
            // Only when pj holds less than 100 and either some unit is unpaid or pj has no
            // soldiers.
            if (unpaid || pj.GetNumberOfSoldiers() <= 0)
            {
                PnjManager rich = pj.faction.GetRichestFactionCharacter();
                if (rich != null && rich != pj)
                {
                    // Ten percent rounded down: a rich character with 455 gives 45. Skipped when
                    // pj is itself the richest.
                    int sumanch = (int)Mathf.Floor(rich.Argent * 0.1f);
                    pj.Argent += sumanch; rich.Argent -= sumanch;
                }
            }
        }
    }


    }
