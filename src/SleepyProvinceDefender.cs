/*
 * Drives one mostly passive defender's turn in pj's province. Resolve sorts pj's armies by loyalty
 * so unites[0] is the most loyal, reclaims districts held by non-allied owners, and pays
 * low-morale soldiers. A random draw then either migrates the leading army south-west within a
 * fixed turn window, moves starving armies, or sends the leading army against an enemy. Bandit
 * units in the province are then paid to move toward a bordering hostile district, recruited when
 * pj has no armies, and each soldier army short of coolies gets one coolie recruitment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;

public class SleepyProvinceDefender : MonoBehaviour
{
    public FactionManager Bandits;
    public FactionManager Rebels;
    public AIManager ai;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> BanditsToRecruit = new List<UniteCombattante>();
        List<UniteCombattante> unites = pj.GetListArmies();
        Province Localisation = pj.Localisation;
        // Sorting by loyalty descending makes unites[0] the most loyal army, which every later
        // move uses.
        unites = unites.OrderByDescending(item => item.loyaute).ToList();
        // Both army slots of every district in pj's current province are scanned for Bandits
        // units.
        foreach (ProvinceSpots item in Localisation.ListeDistricts)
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

            if (item.Soldats)
            {
                if (pj.Energie >= 1)
                {
                    if (pj.Argent >= item.calculatePay())
                    {
                        // Pay goes only to unpaid soldiers with moral of 4 or less, with at least
                        // 1 Energie and Argent covering their pay.
                        if (item.moral <= 4)
                        {

                            if (!item.Paid)
                            {
                                ActionsManager.manager.PayTroops(pj, item, false);
                            }
                        }
                    }

                }
            }

        }

        // The integer overload of Random.Range excludes its maximum, so the draw is 1 to 9 and
        // this branch is taken 5 times in 9.
        if (UnityEngine.Random.Range(1, 10) <= 5)
        {
            // The window covers turns 781 to 790 inclusive.
            if (GameSetUp.setup.Turn >= 781 && GameSetUp.setup.Turn <= 790)
            {
                if (unites.Count > 0)
                {
                    ProvinceSpots Destination = ai.GetDestinationMigration(unites[0], "SudOuest");
                    if (Destination != null)
                    {
                        // When the no-move roll exceeds loyalty, the army stays pinned and costs
                        // its controller 1 Energie. A quality under 2 is then trained if pj has 2
                        // Energie.
                        if (unites[0].CalculateNoMoveChances() > unites[0].loyaute)
                        {

                            unites[0].Pinned = true;
                            unites[0].Controller.Energie -= 1;
                            if (unites[0].qualite < 2)
                            {
                                if (pj.Energie >= 2)
                                {
                                    ActionsManager.manager.TrainTroops(pj, unites[0], false);
                                }
                            }
                        }
                        else
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(unites[0].provinceSpots, Destination, unites[0]);
                        }
                    }
                }
            }
            else
            {
                // Outside the turn window, this branch moves only starving armies.
                MoveStarvingArmies(unites);
            }
        }
        else
        {
            // The other 4 in 9 draws send the most loyal army toward an enemy instead.
            if (unites.Count > 0)
            {
                ProvinceSpots Destination = ai.GetDestinationContrerEnemy(unites[0]);
                Debug.Log(unites[0] + " in sleepy defender AI");
                if (Destination != null)
                {
                    if (unites[0].CalculateNoMoveChances() > unites[0].loyaute)
                    {

                        unites[0].Pinned = true;
                        unites[0].Controller.Energie -= 1;
                        if (unites[0].qualite < 2)
                        {
                            if (pj.Energie >= 2)
                            {
                                ActionsManager.manager.TrainTroops(pj, unites[0], false);
                            }
                        }
                    }
                    else
                    {
                        SpawnUnitsManager.manager.SpawnMovingToken(unites[0].provinceSpots, Destination, unites[0]);
                    }
                }
            }
        }


        // Each bandit unit is paid at most once. Directions are tried in the order North, East,
        // West, South, and the first neighbour that is not Bandits, not Rebels, not allied with
        // pj's faction and in a playable province is used.
        if (BanditsToRecruit.Count > 0)
        {
            foreach (UniteCombattante item in BanditsToRecruit)
            {
                if (pj.Energie > 0)
                {
                    if (pj.Argent >= 10)
                    {
                        if (item.provinceSpots.Nord != null && item.provinceSpots.Nord.owner != Bandits && item.provinceSpots.Nord.owner != Rebels && !item.provinceSpots.Nord.owner.CheckAlliance(pj.faction) && item.provinceSpots.Nord.province.playable)
                        {
                            ActionsManager.manager.PayBanditsToMoveNorth(pj, item, false);
                        }
                        else if (item.provinceSpots.Est != null && item.provinceSpots.Est.owner != Bandits && item.provinceSpots.Est.owner != Rebels && !item.provinceSpots.Est.owner.CheckAlliance(pj.faction) && item.provinceSpots.Est.province.playable)
                        {
                            ActionsManager.manager.PayBanditsToMoveEst(pj, item, false);
                        }
                        else if (item.provinceSpots.Ouest != null && item.provinceSpots.Ouest.owner != Bandits && item.provinceSpots.Ouest.owner != Rebels && !item.provinceSpots.Ouest.owner.CheckAlliance(pj.faction) && item.provinceSpots.Ouest.province.playable)
                        {
                            ActionsManager.manager.PayBanditsToMoveWest(pj, item, false);
                        }
                        else if (item.provinceSpots.Sud != null && item.provinceSpots.Sud.owner != Bandits && item.provinceSpots.Sud.owner != Rebels && !item.provinceSpots.Sud.owner.CheckAlliance(pj.faction) && item.provinceSpots.Sud.province.playable)
                        {
                            ActionsManager.manager.PayBanditsToMoveSouth(pj, item, false);
                        }


                    }
                }

            }
        }

        if (unites.Count == 0)
        {
            if (BanditsToRecruit.Count > 0)
            {
                foreach (UniteCombattante item in BanditsToRecruit)
                {

                    // No break here, so several bandit units can be recruited while Energie and
                    // half-pay Argent last.
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, false, false);
                    }

                }
            }
        }

        if (pj.Energie > 0)
        {
            foreach (UniteCombattante item in unites)
            {
                if (item.coolies < item.manpower)
                {
                    if (item.Soldats)
                    {
                        if (pj.Energie >= 1)
                        {
                            // Each soldier unit short of coolies gets at most one recruitment
                            // here, while Energie lasts.
                            ActionsManager.manager.RecruitCoolies(pj, item, false);

                        }
                    }

                }
            }
        }

    }

    /// <summary>
    /// Moves units whose district cannot supply them toward the best-supplied neighbour when either
    /// of its army slots is free. A failed no-move roll instead pins the unit and charges its
    /// Controller 1 Energie.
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
