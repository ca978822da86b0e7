/*
 * Runs one AI turn for pj, a character who commands armies. It reorders pj's armies and has them
 * reclaim districts they stand in. On turns divisible by 7, 6, 3 and 5 it adds bandit recruitment,
 * troop pay, levies, coolies, hand-out of faction weapon stocks and upkeep of the unit at the
 * faction capital. It then picks a destination for the first army in the order from its current
 * province, sending or pinning it, and gives the second army an offensive move. Every action is
 * gated by pj's Energie and Argent, which the ActionsManager calls spend, so earlier steps in a
 * turn limit what later steps can afford.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// A scene component whose province, spot and faction references are assigned in the inspector;
/// Resolve is its only public method.
/// </summary>
public class SunChuanfangRescueHubei : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Bandits;
    /// <summary>
    /// Provinces compared against the lead army's province in the movement step; a province not
    /// listed here falls through to an offensive destination.
    /// </summary>
    public Province Shaanxi, Henan, Anhui, Jiangsu, Jiangxi, Fujian, Zheijiang, Hunan, Hubei;
    /// <summary>
    /// The spot whose alliance with pj's faction decides how an army standing in Hubei moves.
    /// </summary>
    public ProvinceSpots Hankow;
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> armies = pj.GetListArmies();
        // Even turns put the largest army first, so armies[0], which leads the movement step, is
        // the strongest; odd turns sort on a random key from 1 to 9 drawn once per army, so the
        // lead varies and ties keep their list order.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            armies = armies.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
        }
        // Home capital of pj's faction, used for army creation and to keep a weak lead army parked
        // there.
        ProvinceSpots capital = pj.faction.HomeProvince.capitale;
        foreach (UniteCombattante item in armies)
        {
            // Only soldier units standing in a district held by a faction not allied to them try
            // to take it back, and only when no enemy unit shares the spot.
            if (item.Soldats && item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction))
            {
                if (!item.provinceSpots.TestIfEnemyUnit(item))
                {
                    // Each reclaim needs 3 Energie, so armies earlier in the order get first claim
                    // on it.
                    if (pj.Energie >= 3 && item.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, item, false);
                    }
                }
            }
        }
        //RECRUT BANDITS
        if (GameSetUp.setup.Turn % 7 == 0 && armies.Count <= 0)
        {
            // Every seventh turn, and only when pj has no armies at all, bandit units on either
            // army token of the districts at pj's location become recruitment candidates.
            List<UniteCombattante> banditsUnits = new List<UniteCombattante>();
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    banditsUnits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    banditsUnits.Add(spot.Armee2Token.unit);
                }
            }
            if (banditsUnits.Count > 0)
            {
                foreach (UniteCombattante banditsUnit in banditsUnits)
                {
                    // The first candidate pj can afford, at 2 Energie and half its pay (a pay of
                    // 300 needs 150 Argent), is recruited and the loop stops, so at most one
                    // bandit unit joins per turn.
                    if (pj.Energie >= 2)
                    {
                        if (pj.Argent >= (banditsUnit.calculatePay() * 0.5))
                        {
                            ActionsManager.manager.RecruitBandits(pj, banditsUnit, false, false);
                            break;
                        }
                    }
                }
            }
            //END RECRUT BANDITS
        }
        //PAY TROOPS
        if (pj.Argent > 1000 && GameSetUp.setup.Turn % 6 == 0)
        {
            // Every sixth turn with more than 1000 Argent, pj pays any army of the whole faction,
            // not only its own, that is unpaid and under 60 loyalty; Tresorier records pj as the
            // payer.
            foreach (UniteCombattante armyFaction in pj.faction.GetListFactionArmies())
            {
                if (armyFaction.provinceSpots != null && !armyFaction.Paid && armyFaction.loyaute < 60)
                {
                    if (armyFaction.manpower > 0 && armyFaction.Soldats && pj.Energie >= 1 && pj.Argent >= armyFaction.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, armyFaction, false);
                        armyFaction.Tresorier = pj;
                    }
                }
            }
        }

        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante item in armies)
            {
                // Every third turn, each of pj's own unpaid armies under 60 loyalty is either
                // converted from bandits to regulars or paid, both costing 1 Energie and needing
                // the unit's full pay in Argent.
                if (item.provinceSpots != null && !item.Paid && item.loyaute < 60)
                {
                    if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, item, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);
                        item.Tresorier = pj;
                    }
                }
                // Levies only for soldier armies under 10000 men with morale above 3 and loyalty
                // above 50, at 2 Energie and 100 Argent.
                if (item.Soldats && item.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, item, false);
                }
                if ((item.coolies < item.manpower) && item.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, item, false);
                }
            }
        }

        if (GameSetUp.setup.Turn % 5 == 0)
        {
            foreach (UniteCombattante item in armies)
            {
                // The whole faction stock of Armes goes to the first army in the order with fewer
                // guns than men and is then zeroed, so later armies in the same pass receive
                // nothing.
                if (item.manpower > item.guns)
                {
                    item.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                // Likewise the first army over 1000 men with loyalty above 50 and morale above 2
                // takes the entire machine-gun and artillery stock.
                if (item.manpower > 1000 && item.loyaute > 50 && item.moral > 2)
                {
                    item.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    item.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }


            // Capital upkeep runs only on these fifth turns and only while pj's own faction holds
            // the capital.
            if (capital.owner == pj.faction)
            {
                if (capital.owner.CheckAlliance(pj.faction))
                {
                    // Army Creation

                    if (capital.Armee1Token.unit == null && pj.Influence >= ((pj.GetListArmies().Count * 100) + 100) && pj.Energie >= 4 && armies.Count <= 2 && pj.Argent >= 500)
                    {
                        // A new army is created only when the capital's first slot is empty and pj
                        // has at most 2 armies, 4 Energie, 500 Argent and Influence of 100 per
                        // current army plus 100; with 2 armies that is 300.
                        ActionsManager.manager.CreateArmy(pj, capital, false);

                    }
                    if (capital.owner.CheckAlliance(pj.faction))
                    {
                        // Upkeep for the unit pj controls in the capital's first slot: coolies
                        // take priority over levying, which allows up to 20000 men here; then
                        // morale of 3 or less is met by pay, otherwise quality under 1 by
                        // training.
                        if (capital.Armee1Token.unit != null && capital.Armee1Token.unit.Controller == pj)
                        {
                            UniteCombattante unitHQ = capital.Armee1Token.unit;
                            if (unitHQ.coolies < unitHQ.manpower && unitHQ.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, unitHQ, false);
                            }
                            else if (unitHQ.Soldats && unitHQ.manpower <= 20000 && pj.Energie >= 2 && pj.Argent >= 100)
                            {
                                ActionsManager.manager.LeverTroupes(pj, unitHQ, false);
                            }
                            if (unitHQ.Soldats && pj.Energie >= 1 && pj.Argent >= unitHQ.calculatePay() && unitHQ.moral <= 3)
                            {
                                ActionsManager.manager.PayTroops(pj, unitHQ, false);
                            }
                            else if (unitHQ.Soldats && unitHQ.qualite < 1 && pj.Energie >= 2)
                            {
                                ActionsManager.manager.TrainTroops(pj, unitHQ, false);
                            }
                        }
                    }
                }
            }
        }

        if (armies.Count > 0)
        {
            UniteCombattante hq = armies[0];
            Province hqDistrict = hq.province;
            // The first army in this turn's order leads, with a southward migration as its default
            // destination.
            ProvinceSpots destination = ai.GetDestinationMigration(hq, "Sud");

            // Random.Range on ints excludes the upper bound, so 10 of the 30 values from 1 to 30
            // pass: a one-in-three chance of an offensive move that skips the province table.
            if (UnityEngine.Random.Range(1, 31) < 11)
            {
                destination = ai.GetDestinationOffensifSoldats(hq);
            }
            else if (hq.province == Shaanxi)
            {
                destination = ai.GetDestinationMigration(hq, "SudEst");
            }
            else if (hq.province == Henan)
            {
                destination = ai.GetDestinationMigration(hq, "Sud");
            }
            else if (hq.province == Jiangsu || hq.province == Anhui)
            {
                destination = ai.GetDestinationMigration(hq, "SudOuest");
            }
            else if (hq.province == Jiangxi || hq.province == Fujian)
            {
                destination = ai.GetDestinationMigration(hq, "NordOuest");
            }
            else if (hq.province == Zheijiang)
            {
                destination = ai.GetDestinationMigration(hq, "Ouest");
            }
            else if (hq.province == Hunan)
            {
                destination = ai.GetDestinationMigration(hq, "Nord");
            }
            else if (hq.province == Hubei)
            {
                // In Hubei the army heads for the secondary city while Hankow is held by a
                // non-ally; once Hankow is allied it attacks if over 8000 men, else infiltrates.
                if (Hankow.owner.CheckAlliance(pj.faction) == false)
                {
                    destination = ai.GetSpotTowardSecondaryCity(hq.provinceSpots, hq);
                }
                else if (hq.manpower > 8000)
                {
                    destination = ai.GetDestinationOffensifSoldats(hq);
                }
                else
                {
                    destination = ai.GetDestinationInfiltration(hq);
                }
            }
            else
            {
                destination = ai.GetDestinationOffensifSoldats(hq);
            }
            // If the current province's capital is held by a non-ally, this overrides every choice
            // above, the random offensive included, and heads for that capital; Hubei is exempt so
            // the Hankow rule stands.
            if (hqDistrict.capitale != null)
            {
                if (hqDistrict.capitale.owner.CheckAlliance(pj.faction) == false)
                {
                    if (hq.province != Hubei)
                    {
                        destination = ai.GetSpotTowardCapital(hq.provinceSpots, hq);
                    }
                }
            }
            // A null destination from any helper falls back to a random one.
            if (destination == null)
            {
                destination = ai.GetRandomDestination(hq);
            }
            // A lead army under 12000 men standing at pj's home capital stays put this turn, even
            // after the random fallback.
            if (hq.provinceSpots == capital)
            {
                if (hq.manpower < 12000)
                {
                    destination = null;
                }
            }
            if (destination != null)
            {
                if (hq != null)
                {

                    // When CalculateNoMoveChances exceeds loyalty the army refuses to move: it is
                    // pinned and its controller loses 1 Energie; it may plunder at morale 2 or
                    // less, and coolies are recruited up to twice, each call re-checking the
                    // shortfall.
                    if (hq.CalculateNoMoveChances() > hq.loyaute)
                    {
                        hq.Pinned = true;
                        hq.Controller.Energie--;
                        if (hq.Soldats && pj.Energie >= 1 && hq.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, hq, false);
                        }
                        if ((hq.coolies < hq.manpower) && hq.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, hq, false);
                        }
                        if ((hq.coolies < hq.manpower) && hq.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, hq, false);
                        }
                    }
                    else
                    {
                        // A moving lead army recruits coolies first only if 3 Energie remain, then
                        // SpawnMovingToken starts its move toward the destination.
                        if ((hq.coolies < hq.manpower) && hq.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, hq, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(hq.provinceSpots, destination, hq);
                    }
                }
            }

            if (armies.Count > 1 && pj.Energie > 0)
            {
                // The second army in the order, if any and while pj has Energie left, always seeks
                // an offensive destination, without the province table, capital override or random
                // fallback.
                hq = armies[1];

                destination = ai.GetDestinationOffensifSoldats(hq);
                if (destination != null)
                {
                    if (hq != null)
                    {

                        if (hq.CalculateNoMoveChances() > hq.loyaute)
                        {
                            hq.Pinned = true;
                            hq.Controller.Energie--;
                            if (hq.Soldats && pj.Energie >= 1 && hq.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, hq, false);
                            }
                            if ((hq.coolies < hq.manpower) && hq.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, hq, false);
                            }
                            if ((hq.coolies < hq.manpower) && hq.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, hq, false);
                            }
                            return;
                        }
                        else
                        {
                            // Coolies here need only 2 Energie, against 3 for the lead army.
                            if ((hq.coolies < hq.manpower) && hq.Soldats && pj.Energie >= 2)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, hq, false);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken(hq.provinceSpots, destination, hq);
                        }
                    }
                }
            }
        }
    }
}
