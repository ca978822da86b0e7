/*
 * Runs one turn for a bandit-warlord character. Resolve orders the armies, picks one army and one
 * safe district through AIManager, and then works through stages in order. These stages cover
 * reclaiming districts, topping up the picked army, district development and opium on turns
 * divisible by 5, and bribing or turning weak enemies every third turn. Every fourth turn brings
 * upkeep and equipment for all the faction's armies, and the character recruits a bandit unit when
 * it has two or fewer armies. After that, each army moves within its province, attacks or trains.
 * Last, a character with little Argent and no soldiers takes a share of the richest faction
 * member's wealth.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using System;
using System.Linq;

public class GuerillaBanditWarlord : MonoBehaviour
{

    public AIManager ai;

    public FactionManager Bandits;


    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> list = pj.GetListArmies();

        // Loyalty ordering applies on even turns. On odd turns each unit gets a random key from 1
        // to 9, which shuffles the list.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            list = list.OrderByDescending(item => item.loyaute).ToList();
        }
        else
        {
            list = list.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
        }

        // The picked army is the only one that gets the 1000-man top-up below.
        UniteCombattante tempUnit = ai.PickArmyInList(list);
        ai.PartProvinceControllee(pj.Localisation, pj.faction);

        if(tempUnit != null && tempUnit.provinceSpots != null)
        {
            ai.PartProvinceControllee(tempUnit.provinceSpots.province, pj.faction);
        }

        // If no safe district is found, randomSafeProvince stays null and the development block is
        // skipped.
        List<ProvinceSpots> safeProvinces = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
        ProvinceSpots randomSafeProvince = null;

        if(safeProvinces.Count>0)
        {
            randomSafeProvince = ai.PickDistrictInList(safeProvinces);
        }

        foreach (UniteCombattante armee in list)
        {
            // Each army standing on a district not allied with its faction reclaims it when no
            // enemy is present, for 3 Energie.
            if (armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction))
            {
                if (!armee.provinceSpots.TestIfEnemyUnit(armee))
                {
                    if (pj.Energie >= 3 && armee.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, armee);
                    }
                }
            }
        }

       
        // The picked soldier unit is topped up only while it has fewer than 1000 men.
        if (tempUnit != null &&  tempUnit.manpower < 1000 && tempUnit.Soldats && pj.Energie >= 2 && pj.Argent >= 100)
        {
            ActionsManager.manager.LeverTroupes(pj, tempUnit);
        }

        // Only the first option that fits in this chain is taken: roads where none exist, a
        // chamber of commerce, press-ganged road menders for roads above 1 and below 100, or
        // weights and measures once the chamber reaches 100. Opium promotion is checked on its own
        // afterwards.
        if(GameSetUp.setup.Turn%5 == 0 && randomSafeProvince != null) 
        {
            if(randomSafeProvince.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25) {
                ActionsManager.manager.RoadBuilding(pj, randomSafeProvince);
            } else  if(randomSafeProvince.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50) {
                ActionsManager.manager.DistrictChamberCommerce(pj, randomSafeProvince);
            } else if(randomSafeProvince.progression_Routes > 1 && randomSafeProvince.progression_Routes < 100 && pj.Energie >= 2 && pj.Partisans >= 15) {
                ActionsManager.manager.PressGangRoadMenders(pj, randomSafeProvince);
            } else if(randomSafeProvince.progression_PoidsEtMesures <= 0 && randomSafeProvince.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Argent >= 5 &&  pj.Influence >= 10) {
                ActionsManager.manager.UniformisationMesures(pj, randomSafeProvince);
            }

            if(randomSafeProvince.progression_CultureOpium <= 0 && pj.Energie >= 2 && pj.Influence >= 10) {
                ActionsManager.manager.PromoteOpiumCulture(pj, randomSafeProvince);
            }
        }

        if(GameSetUp.setup.Turn%3 == 0) {
            if(pj.Argent >= 25 || pj.Influence >= 25) {
                // The least loyal enemy in the character's province is the target. It switches
                // sides if loyalty is 20 or less, its relation to the character's faction is at
                // least 70 and Argent covers its pay. Failing that, it is bribed if Energie and
                // Argent allow.
                UniteCombattante weakestEnemy = ai.GetLowestLoyaltyEnemyUnitInProvince(pj.Localisation, pj.faction);
                
                if(weakestEnemy != null && weakestEnemy.loyaute <= 20 && weakestEnemy.RelationsFactions.ContainsKey(pj.faction) && weakestEnemy.RelationsFactions[pj.faction] >= 70 && pj.Energie >= 1 && pj.Influence >= 25 && pj.Argent >= weakestEnemy.calculatePay())
                {
                    ActionsManager.manager.SwitchArmySide(pj, weakestEnemy);
                } else if(weakestEnemy != null && pj.Energie >= 1 && pj.Argent >= 25) {
                    ActionsManager.manager.BribeWithMoney(pj, weakestEnemy);
                }

                // A second bribe follows for a target under 40 loyalty whose faction differs from
                // the character's, so a unit can be bribed twice in one turn.
                if(weakestEnemy != null && weakestEnemy.loyaute < 40 && weakestEnemy.faction != pj.faction && pj.Energie >= 1 && pj.Argent >= 25) {
                    ActionsManager.manager.BribeWithMoney(pj, weakestEnemy);
                }
            }
        }



        if (GameSetUp.setup.Turn % 4 == 0)
        {
            // This loop covers every army of the faction in random order, not only this
            // character's armies. If a CitizenSoldiers unit shares a district where both slots
            // hold CitizenSoldiers under the same controller, the units merge and break ends the
            // loop. Armies later in the order then get no upkeep or equipment this turn.
            foreach (UniteCombattante armee in pj.faction.GetListFactionArmies().OrderByDescending(item => UnityEngine.Random.Range(1, 10)))
            {
                if(armee.nomUsage == "CitizenSoldiers" && armee.provinceSpots != null && armee.provinceSpots.Armee1Token.unit != null && armee.provinceSpots.Armee2Token.unit != null && armee.provinceSpots.Armee1Token.unit.Controller == armee.provinceSpots.Armee2Token.unit.Controller && armee.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && armee.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10) {
                                ActionsManager.manager.MergeUnits(pj, armee, false, true);
                                break;

                } else if (armee.provinceSpots != null && !armee.Paid && armee.loyaute < 60)
                {
                    // Unpaid units under 60 loyalty are paid or, if bandits, turned into regulars;
                    // either needs Argent to cover calculatePay().
                    if(armee.Bandits) {
                        if(pj.Energie >= 1 && pj.Argent >= armee.calculatePay()) {
                            ActionsManager.manager.TurnIntoRegular(pj, armee);
                        }
                    } else {
                        if (pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, armee);
                            // After paying, the character is recorded as the unit's Tresorier.
                            armee.Tresorier = pj;
                        }
                    }
                    
                }


                if(armee.Soldats)
                {
                    if(armee.manpower < 5000)
                    {
                        if (pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 3 && armee.loyaute > 50)
                        {
                            ActionsManager.manager.LeverTroupes(pj, armee);
                        }
                    }
                }

                if (armee.coolies < armee.manpower && armee.Soldats)
                {
                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, armee);
                    }
                }

                // The whole Armes pool goes to the first army with fewer guns than men and is then
                // zeroed. A pool of 800 given to an army with 3000 men and 2000 guns leaves it
                // 2800 guns, and later armies get nothing.
                if (armee.manpower > armee.guns)
                {
                    armee.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }

                // Machine guns and artillery also go, whole, to the first army above 4000 men with
                // loyalty over 50 and morale over 2.
                if(armee.manpower > 4000 && armee.loyaute > 50 && armee.moral > 2)
                {
                    armee.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;

                    armee.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        // With two or fewer armies, at most one Bandits unit from the current province is
        // recruited per turn, for 2 Energie and half its pay.
        if (list.Count <= 2)
        {
            List<UniteCombattante> Banditos = new List<UniteCombattante>();

            foreach(var item in pj.Localisation.ListeDistricts)
            {
                if(item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    Banditos.Add(item.Armee1Token.unit);
                }

                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    Banditos.Add(item.Armee2Token.unit);
                }
            }

            if(Banditos.Count > 0)
            {
                foreach(UniteCombattante poolbanditos in Banditos)
                {
                    if (pj.Energie >= 2 && pj.Argent >= poolbanditos.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, poolbanditos);
                        break;
                    }
                }
            }
        }

        foreach (UniteCombattante armee in list)
        {
            if (armee.provinceSpots != null)
            {
                // Infiltration is the default destination. On every fourth turn, armies over 6000
                // men go offensive instead. An army whose district holds two units of one faction
                // picks a random destination.
                ProvinceSpots destination = ai.GetDestinationInfiltration(armee); ; //On va pour se débarasser des petits détachements

                if (GameSetUp.setup.Turn%4 == 0 && armee.manpower > 6000)
                {
                    destination = ai.GetDestinationOffensifSoldats(armee);
                }
                else if (armee.provinceSpots.Armee1Token.unit != null && armee.provinceSpots.Armee2Token.unit != null && armee.provinceSpots.Armee2Token.unit.faction == armee.provinceSpots.Armee1Token.unit.faction)
                {
                    //Si on est déja dans une ville on se barre
                    destination = ai.GetRandomDestination(armee);
                }

                // Destinations outside the army's current province are discarded, so movement
                // stays inside it.
                if (destination != null && destination.province != armee.province)
                {
                    destination = null;
                }

                // If no destination is left, this chain picks one. It heads for the capital if
                // that is not allied, then for the secondary city if that is not allied. Otherwise
                // it takes the best-supplied neighbour on even turns and a random spot on odd
                // turns.
                if (destination == null)
                {
                    if (!armee.province.capitale.owner.CheckAlliance(pj.faction))
                    {
                        //On se dirige vers la capital pour la reclaim
                        destination = ai.GetSpotTowardCapital(armee.provinceSpots, armee);

                    }
                    else if(!armee.province.villeSecondaire.owner.CheckAlliance(pj.faction))
                    {
                        destination = ai.GetSpotTowardSecondaryCity(armee.provinceSpots, armee);

                    }
                    else if (GameSetUp.setup.Turn % 2 == 0)
                    {
                        //Pour les autres on advance la situation
                        destination = ai.GetBestSuppliedSpotVoisin(armee.provinceSpots);
                    }
                    else
                    {
                        destination = ai.GetRandomDestination(armee);
                    }
                }
                

                if (destination != null)
                {
                    // The army retreats by infiltration or at random if enemy men exceed twice its
                    // own, for example 1100 against a 500-man unit, or if its morale is 1 or
                    // lower.
                    if (destination.NumberOfEnemyMenOnSPot(pj.faction) > armee.manpower * 2 || armee.moral <= 1)
                    {
                        //TROP DE FORCES ENNEMIS, ON SE FAIT APETIT
                        destination = ai.GetDestinationInfiltration(armee);

                        if (destination == null)
                        {
                            destination = ai.GetRandomDestination(armee);
                        }
                    }
                }

                // The province check is repeated because the retreat choices above can return a
                // district in another province.
                if (destination != null && destination.province != armee.province)
                {
                    destination = null;
                }

                if (destination != null && armee != null)
                {
                    // A unit that refuses to move is pinned at a cost of one Energie to its
                    // controller. Soldiers may then plunder at morale 2 or less and get up to two
                    // coolie recruitments.
                    if (armee.CalculateNoMoveChances() > armee.loyaute)
                    {
                        armee.Pinned = true;
                        armee.Controller.Energie--;

                        if (armee.Soldats)
                        {
                            if (pj.Energie >= 1 && armee.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, armee);
                            }

                            if (armee.coolies < armee.manpower)
                            {
                                if (pj.Energie >= 1)
                                {
                                    ActionsManager.manager.RecruitCoolies(pj, armee);
                                }
                            }

                            if (armee.coolies < armee.manpower)
                            {
                                if (pj.Energie >= 1)
                                {
                                    ActionsManager.manager.RecruitCoolies(pj, armee);
                                }
                            }

                            
                        }

                    }
                    else if (armee.provinceSpots == destination) //ON est deja dans la bonne province on attaque
                    {
                        // A destination equal to the current district means an attack. When the
                        // "CombatsDialogues" setting is 0 and the controller shares the player's
                        // subfaction, a rifle sound plays and a dialogue opens instead of
                        // resolving the attack directly.
                        if (PlayerPrefs.GetInt("CombatsDialogues", 1) == 0 && armee.Controller != null && armee.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
                        {
                            SoundManager.manager.MakeRifleSound();

                            DialoguesActions.conv.ActiveUnit = armee;
                            DialoguesManager.manager.PreparerDialogue("AttaqueDistrict");
                        }
                        else
                        {
                            ActionsManager.manager.AttaqueDistrict(armee.Controller, armee);
                        }
                    }
                    else
                    {
                        if (armee.coolies < armee.manpower && armee.Soldats)
                        {
                            if (pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, armee);
                            }
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, destination, armee);
                    }
                } else
                {
                    // With no destination the unit trains. The second call runs only if qualite is
                    // still below 2 and 2 Energie remain.
                    if(armee.qualite < 2) {
                        if(pj.Energie >= 2) {
                            ActionsManager.manager.TrainTroops(pj, armee);
                        }
                    }

                    if(armee.qualite < 2) {
                        if(pj.Energie >= 2) {
                            ActionsManager.manager.TrainTroops(pj, armee);
                        }
                    }
                }
            }
        }

        // A character with under 100 Argent and no soldiers takes floored shares from the richest
        // faction member: 20% of Argent and 10% of Influence. From 457 Argent and 83 Influence it
        // takes 91 and 8.
        if(pj.Argent < 100 && pj.GetNumberOfSoldiers() <= 0) {
            PnjManager richest = pj.faction.GetRichestFactionCharacter();

            if(richest != null && richest != pj) {
                int stolen = (int) Mathf.Floor(richest.Argent * 0.2f);
                pj.Argent += stolen;
                richest.Argent -= stolen;

                int stolenInfluence = (int) Mathf.Floor(richest.Influence * 0.1f);
                pj.Influence += stolenInfluence;
                richest.Influence -= stolenInfluence;
            }
        }
    }
}
