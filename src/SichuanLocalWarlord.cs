/*
 * Drives one AI character's turn. Resolve spends pj's Energie, Argent, Influence and Partisans on
 * ActionsManager actions in a fixed order, so earlier steps can use up resources that later checks
 * need. It reclaims districts held by non-allied owners and reinforces a chosen army, and recruits
 * Sichuan bandits when it has no usable army. It then runs periodic tasks keyed to
 * GameSetUp.setup.Turn: district development every 5 turns, pay, plunder, coolies and
 * starving-army moves every 3, and enemy subversion every 7. Finally it arms the chosen army from
 * the faction's rifle stock and picks where it moves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;

public class SichuanLocalWarlord : MonoBehaviour
{
    /// <summary>
    /// Supplies army and district picking plus every destination search used below.
    /// </summary>
    public AIManager ai;
    [Space(5)]
    public FactionManager Bandits;
    [Space(5)]

    public Province Sichuan;
    /// <summary>
    /// Yunnan, Guizhou, Hunnan, Hubei and Shaanxi each override the chosen army's destination with
    /// one fixed migration direction.
    /// </summary>
    public Province Yunnan;
    public Province Guizhou;
    public Province Hunnan;
    public Province Hubei;
    public Province Shaanxi;
    [Space(5)]

    public ProvinceSpots Chongqing;
    /// <summary>
    /// Used only when the chosen army is outside those five provinces: Chengdu is targeted first,
    /// and Chongqing once Chengdu is owned by pj's faction.
    /// </summary>
    public ProvinceSpots Chengdu;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> unites = pj.GetListArmies();
        // May return null; every later use of uniteChoisie is guarded, and a null here also
        // triggers the bandit fallback.
        UniteCombattante uniteChoisie = ai.PickArmyInList(unites);
        // The safe list is computed once per call and feeds only the every-5-turns block; with no
        // safe district DistrictChoisi stays null and that block does nothing.
        List<ProvinceSpots> Safe = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
        ProvinceSpots DistrictChoisi = null;
        if (Safe.Count > 0)
        {
            DistrictChoisi = ai.PickDistrictInList(Safe);
        }
        // A unit standing on a district whose owner is not allied with it, with no enemy unit
        // there, reclaims the district if pj has at least 3 Energie and the unit has men.
        foreach (UniteCombattante item in unites)
        {
            if (item.provinceSpots != null)
            {
                if (!item.provinceSpots.owner.CheckAlliance(item.faction))
                {
                    if (!item.provinceSpots.TestIfEnemyUnit(item))
                    {
                        if (pj.Energie >= 3 && item.manpower > 0)
                        {
                            ActionsManager.manager.ReclaimDistrict(pj, item, false);
                        }
                    }
                }
            }

        }

        if (uniteChoisie != null)
        {
            // Raises troops only for a soldier army under 1000 men, at a cost threshold of 2
            // Energie and 100 Argent.
            if (uniteChoisie.manpower < 1000)
            {
                if (uniteChoisie.Soldats)
                {
                    if (pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, uniteChoisie, false);
                    }
                }
            }
        }

        // The fallback recruits at most one bandit unit, the first whose half pay pj can meet. For
        // example, a unit paid 300 needs 150 Argent.
        if (unites.Count <= 0 || uniteChoisie == null)
        {
            List<UniteCombattante> BanditsToRecruit = new List<UniteCombattante>();
            // Looks only at Sichuan's districts, whatever pj.Localisation is, checking both army
            // slots of each.
            foreach (ProvinceSpots item in Sichuan.ListeDistricts)
            {
                if (item.Armee1Token.unit != null)
                {
                    if (item.Armee1Token.unit.faction == Bandits)
                    {
                        BanditsToRecruit.Add(item.Armee1Token.unit);
                    }
                }
                if (item.Armee2Token.unit != null)
                {
                    if (item.Armee2Token.unit.faction == Bandits)
                    {
                        BanditsToRecruit.Add(item.Armee2Token.unit);
                    }
                }
            }

            if (BanditsToRecruit.Count > 0)
            {
                foreach (UniteCombattante item in BanditsToRecruit)
                {

                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, false, false);
                        break;
                    }
                }
            }

        }

        // Turn 0 and every fifth turn match. Only the first affordable branch of this chain runs:
        // start roads, then start a chamber of commerce, then press-gang menders while roads sit
        // strictly between 1 and 100, then weights and measures once the chamber reaches 100.
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            if (DistrictChoisi != null)
            {
                if (DistrictChoisi.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
                {
                    ActionsManager.manager.RoadBuilding(pj, DistrictChoisi, false);
                }
                else if (DistrictChoisi.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    ActionsManager.manager.DistrictChamberCommerce(pj, DistrictChoisi, false);
                }
                else if (DistrictChoisi.progression_Routes > 1 && DistrictChoisi.progression_Routes < 100 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    ActionsManager.manager.PressGangRoadMenders(pj, DistrictChoisi, false);
                }
                else if (DistrictChoisi.progression_PoidsEtMesures <= 0 && DistrictChoisi.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Argent >= 5 && pj.Influence >= 10)
                {
                    ActionsManager.manager.UniformisationMesures(pj, DistrictChoisi, false);
                }
            }

        }


        // Turns that are multiples of 15 run both this block and the every-5-turns block.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            // Resolve Loyalty Issues First
            foreach (UniteCombattante item in unites)
            {
                if (item.provinceSpots != null)
                {
                    // Unpaid units under 60 loyalty are handled by kind: bandit units are turned
                    // into regulars, and other units are paid.
                    if (!item.Paid)
                    {
                        if (item.loyaute < 60)
                        {
                            if (item.Bandits)
                            {
                                if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                                {
                                    ActionsManager.manager.TurnIntoRegular(pj, item, false);
                                }
                            }
                            else
                            {
                                if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                                {
                                    ActionsManager.manager.PayTroops(pj, item, false);
                                    // Records pj as the paying character for this unit.
                                    item.Tresorier = pj;
                                    // Leaving the loop here skips the plunder, salute and coolie
                                    // steps for this unit and every later unit this turn;
                                    // MoveStarvingArmies still runs.
                                    break;
                                }
                            }
                        }
                    }
                }

                // Plunder needs the unit to have a district set.
                if (item.moral <= 3 && pj.Energie >= 1 && item.provinceSpots != null && item.provinceSpots.province != pj.faction.HomeProvince && item.provinceSpots.vitalite > 30)
                {
                    ActionsManager.manager.Plunder(pj, item, false);
                }
                else if (item.loyaute <= 20)
                {
                    // The salute is tried only when plunder was not chosen, and only for loyalty
                    // of 20 or less.
                    if (pj.Energie >= 2)
                    {
                        ActionsManager.manager.TaketheSalute(pj, item, false);
                    }
                }

                // Coolies and levies are raised in the unit's district.
                if (item.provinceSpots == null)
                {
                    continue;
                }

                // A soldier unit short of coolies gets up to two coolie recruitments. Otherwise, a
                // soldier unit of at most 5000 men may raise troops instead.
                if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, item, false);

                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, item, false);
                    }
                }
                else
                {
                    if (item.Soldats && item.manpower <= 5000)
                    {
                        if (pj.Energie >= 2 && pj.Argent >= 100)
                        {
                            ActionsManager.manager.LeverTroupes(pj, item, false);
                        }
                    }
                }


            }

            // Runs after the loop, so units pinned earlier this call are left in place.
            MoveStarvingArmies(unites);

        }



        if (GameSetUp.setup.Turn % 7 == 0)
        {

            // Targets the lowest-loyalty enemy unit in pj's current province.
            UniteCombattante EnemyUnit = ai.GetLowestLoyaltyEnemyUnitInProvince(pj.Localisation, pj.faction);
            if (EnemyUnit != null)
            {
                // Switching sides needs Argent covering the target's full pay. Failing that, a
                // 25-Argent bribe is tried.
                if (pj.Energie >= 1 && pj.Influence >= 25 && pj.Argent >= EnemyUnit.calculatePay())
                {
                    ActionsManager.manager.SwitchArmySide(pj, EnemyUnit, false);
                }
                else if (pj.Energie >= 1 && pj.Argent >= 25)
                {
                    ActionsManager.manager.BribeWithMoney(pj, EnemyUnit, false);
                }
            }


            // Buddist temple to torn down
            ProvinceSpots RandomDistrict = ai.PickRandomControlledDistrictInProvince(pj.Localisation, pj.faction);
            if (RandomDistrict != null)
            {
                if (!RandomDistrict.tornedDownBuddistTemples)
                {
                    if (pj.Energie >= 2 && pj.Influence >= 20)
                    {
                        // Temples are torn down only while pj holds under 1000 Argent.
                        if (pj.Argent < 1000)
                        {
                            ActionsManager.manager.TornDownBuddistTemple(pj, RandomDistrict, false);
                        }
                    }
                }

                if (RandomDistrict.SmugglingHub)
                {
                    // Rifles are smuggled only while the faction stock of Armes is 1000 or less.
                    if (pj.Energie >= 1 && pj.Argent >= 100 && pj.faction.Armes <= 1000)
                    {
                        ActionsManager.manager.Smugglingrifles(pj, RandomDistrict, false);
                    }
                }
            }

            // The same enemy unit can be bribed a second time this call when its loyalty is under
            // 40 and resources remain.
            if (EnemyUnit != null)
            {
                if (EnemyUnit.loyaute < 40 && EnemyUnit.faction != pj.faction)
                {
                    if (pj.Energie >= 1 && pj.Argent >= 25)
                    {
                        ActionsManager.manager.BribeWithMoney(pj, EnemyUnit, false);
                    }
                    
                }

            }

        }



        if (uniteChoisie != null)
        {
            // The whole faction stock moves to the unit, not just the shortfall. For example, 800
            // men, 500 guns and 400 Armes give 900 guns and 0 Armes.
            if (uniteChoisie.manpower > uniteChoisie.guns)
            {
                uniteChoisie.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }


            if (uniteChoisie.coolies < uniteChoisie.manpower)
            {
                if (uniteChoisie.Soldats)
                {
                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, uniteChoisie, false);
                    }
                }

            }

            // troop movement
            ProvinceSpots Destination = null;
            // Falls back from an offensive target to a counter-enemy target. In the five listed
            // provinces, the migration direction then replaces either result.
            Destination = ai.GetDestinationOffensifSoldats(uniteChoisie);
            if (Destination == null)
            {
                Destination = ai.GetDestinationContrerEnemy(uniteChoisie);
            }

            // Reads uniteChoisie.provinceSpots.province without a null check, so the chosen army
            // must stand on a district.
            if (uniteChoisie.provinceSpots.province == Yunnan)
            {
                Destination = ai.GetDestinationMigration(uniteChoisie, "NordEst");
            }
            else if (uniteChoisie.provinceSpots.province == Guizhou)
            {
                Destination = ai.GetDestinationMigration(uniteChoisie, "Nord");
            }
            else if (uniteChoisie.provinceSpots.province == Hunnan)
            {
                Destination = ai.GetDestinationMigration(uniteChoisie, "NordOuest");
            }
            else if (uniteChoisie.provinceSpots.province == Hubei)
            {
                Destination = ai.GetDestinationMigration(uniteChoisie, "Ouest");
            }
            else if (uniteChoisie.provinceSpots.province == Shaanxi)
            {
                Destination = ai.GetDestinationMigration(uniteChoisie, "Sud");
            }
            else
            {
                // When both cities are owned, Destination keeps the offensive or counter-enemy
                // result.
                if (Chengdu.owner != pj.faction)
                {
                    Destination = ai.GetSpotTowardCapital(uniteChoisie.provinceSpots, uniteChoisie);
                }
                else if (Chongqing.owner != pj.faction)
                {
                    Destination = ai.GetSpotTowardSecondaryCity(uniteChoisie.provinceSpots, uniteChoisie);
                }

            }

            if (Destination != null)
            {
                // The army retreats when the destination holds more than twice its manpower in
                // enemy men, or when moral is 1 or less. For example, 1000 men facing 2500 switch
                // to infiltration, then to a random spot if none is found.
                if (Destination.NumberOfEnemyMenOnSPot(pj.faction) > uniteChoisie.manpower * 2 || uniteChoisie.moral <= 1)
                {
                    Destination = ai.GetDestinationInfiltration(uniteChoisie);
                    if (Destination == null)
                    {
                        Destination = ai.GetRandomDestination(uniteChoisie);
                    }
                }
            }

            if (Destination != null)
            {
                // When the no-move roll exceeds loyalty, the army stays pinned and its controller
                // loses 1 Energie. It may then plunder and recruit coolies up to twice.
                if (uniteChoisie.CalculateNoMoveChances() > uniteChoisie.loyaute)
                {
                    uniteChoisie.Pinned = true;
                    uniteChoisie.Controller.Energie -= 1;

                    if (uniteChoisie.Soldats)
                    {
                        if (pj.Energie >= 1 && uniteChoisie.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, uniteChoisie, false);
                        }
                    }

                    if (uniteChoisie.coolies < uniteChoisie.manpower)
                    {
                        if (uniteChoisie.Soldats)
                        {
                            if (pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, uniteChoisie, false);

                            }
                        }

                    }

                    if (uniteChoisie.coolies < uniteChoisie.manpower)
                    {
                        if (uniteChoisie.Soldats)
                        {
                            if (pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, uniteChoisie, false);

                            }
                        }

                    }
                }
                else
                {
                    // Otherwise movement is handed to a spawned token travelling between the two
                    // spots.
                    SpawnUnitsManager.manager.SpawnMovingToken(uniteChoisie.provinceSpots, Destination, uniteChoisie);
                }

            }
            else
            {
                // With no destination, training and coolie recruitment alternate twice each, every
                // step gated on Energie at that moment.
                if (pj.Energie >= 2)
                {
                    if (uniteChoisie.qualite <= 0)
                    {
                        ActionsManager.manager.TrainTroops(pj, uniteChoisie, false);
                    }
                }

                if (uniteChoisie.coolies < uniteChoisie.manpower)
                {
                    if (uniteChoisie.Soldats)
                    {
                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, uniteChoisie, false);

                        }
                    }

                }

                if (pj.Energie >= 2)
                {
                    if (uniteChoisie.qualite <= 0)
                    {
                        ActionsManager.manager.TrainTroops(pj, uniteChoisie, false);
                    }
                }

                if (uniteChoisie.coolies < uniteChoisie.manpower)
                {
                    if (uniteChoisie.Soldats)
                    {
                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, uniteChoisie, false);

                        }
                    }
                }
            }
        }



    }


    /// <summary>
    /// Moves units whose district cannot supply them toward the best-supplied neighbour. Units with
    /// no men, no district, or already pinned are skipped, and the energy check is on each unit's
    /// Controller rather than pj.
    /// </summary>
    void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        foreach (UniteCombattante item in listeUnites)
        {
            if (item.manpower > 0)
            {
                if (item.provinceSpots != null)
                {
                    if (!item.Pinned)
                    {
                        if (!item.provinceSpots.SpotCanSupplyCurrentTroops())
                        {
                            if (item.Controller.Energie > 0)
                            {
                                if (item.CalculateNoMoveChances() > item.loyaute)
                                {
                                    item.Pinned = true;
                                    item.Controller.Energie -= 1;
                                }
                                else
                                {
                                    ProvinceSpots Destination = ai.GetBestSuppliedSpotVoisin(item.provinceSpots);
                                    if (Destination != null)
                                    {
                                        // The move goes ahead if either army slot at the
                                        // destination is free.
                                        if (Destination.Armee1Token.unit == null || Destination.Armee2Token.unit == null)
                                        {
                                            SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, Destination, item);
                                        }

                                    }
                                }

                            }

                        }
                    }
                }
            }
        }
    }


}
