/*
 * Runs a push AI for a character's armies that starts once the turn reaches 858 or the character's
 * faction holds Shijiazhuang or Beijing; before that the turn is handed to GiantArmySurvivalAI.
 * Armies are ordered by loyalty plus artillery on even turns and at random on odd ones. Each army
 * then reclaims districts, is raised, paid and given coolies, and is sent toward an offensive or
 * capital target. A notReceivingMoney flag lets the character draw on the richest faction member
 * at most once per call, through either of two branches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuominjunZhiliPushAI : MonoBehaviour
{
    public AIManager ai;
    public GiantArmySurvivalAI GiantArmySurvivalAI_AI;
    [Space(5)]
    public Province Zhili, Henan;
    /// <summary>
    /// Spots whose ownership by the character's faction turns this AI on.
    /// </summary>
    public ProvinceSpots Shijiazhuang, Beijing;
    /// <summary>
    /// A Japan unit at the chosen destination makes the army look for an infiltration target
    /// instead.
    /// </summary>
    public FactionManager Bandits, Japan;
    public void Resolve(PnjManager pj)
    {
        if (GameSetUp.setup.Turn >= 858 || Shijiazhuang.owner == pj.faction || Beijing.owner == pj.faction)
        {
            List<UniteCombattante> ls = pj.GetListArmies();


            if (GameSetUp.setup.Turn % 2 == 0)
            {
                ls = ls.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
            }
            else
            {
                ls = ls.OrderByDescending(item => Random.Range(1, 11)).ToList();
            }
            // Example: a richest member holding 1000 gives 200 through the 20% branch, which sets
            // this flag. The 10% branch, which would have taken 80 of the remaining 800, is then
            // skipped.
            bool notReceivingMoney = false;
            foreach (UniteCombattante compagnie in ls)
            {
                // Reclaiming is tried before any payment, so it gets first use of the Energie.
                if (compagnie.provinceSpots != null && !compagnie.provinceSpots.Desert && !compagnie.provinceSpots.owner.CheckAlliance(compagnie.faction) && !compagnie.provinceSpots.TestIfEnemyUnit(compagnie) && pj.Energie >= 3 && compagnie.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, compagnie, false);
                }
                // Armies under 2000 men are raised with lower thresholds (morale above 2, loyalty
                // above 40) than the raise at the end of the loop.
                if (compagnie.Soldats && compagnie.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && compagnie.moral > 2 && compagnie.loyaute > 40)
                {
                    ActionsManager.manager.LeverTroupes(pj, compagnie, false);
                }
                if (compagnie.provinceSpots != null && !compagnie.Paid)
                {
                    if (compagnie.loyaute < 50 || compagnie.moral <= 3)
                    {
                        if (compagnie.Bandits && pj.Energie >= 1 && pj.Argent >= compagnie.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, compagnie, false);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= compagnie.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, compagnie, false);
                        }
                        else if (compagnie.moral < 3)
                        {
                            // An army that can't be paid and has morale below 3 plunders, and the
                            // character may take 20% of the richest member's Argent.
                            ActionsManager.manager.Plunder(pj, compagnie, false);
                            if (!notReceivingMoney)
                            {
                                PnjManager presidentFaction = pj.faction.GetRichestFactionCharacter();
                                if (presidentFaction != null && presidentFaction != pj)
                                {
                                    int money = (int)Mathf.Floor((presidentFaction.Argent) * 0.2f);
                                    pj.Argent += money;
                                    presidentFaction.Argent -= money;
                                    notReceivingMoney = true;
                                }
                            }
                        }
                    }
                }
                if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                }
                if (compagnie.provinceSpots != null && !compagnie.Pinned)
                {
                    // Every unpinned army with a district gets a target each turn, whatever its
                    // supplies. The target is offensive by default, north from Henan, and toward
                    // the capital in Zhili while Beijing is held by a non-ally.
                    ProvinceSpots destination = ai.GetDestinationOffensifSoldats(compagnie);
                    if (compagnie.provinceSpots.province == Henan)
                    {
                        destination = destination = ai.GetDestinationMigration(compagnie, "Nord");
                    }
                    else if (compagnie.provinceSpots.province == Zhili && !Beijing.owner.CheckAlliance(pj.faction))
                    {
                        destination = ai.GetSpotTowardCapital(compagnie.provinceSpots, compagnie);
                    }
                    // Falls back to the capital route when no offensive or migration target was
                    // found.
                    if (destination == null)
                    {
                        destination = ai.GetSpotTowardCapital(compagnie.provinceSpots, compagnie);
                    }
                    if (destination != null)
                    {
                        // A Japanese unit in either army slot of the target swaps it for an
                        // infiltration target. If that is null, the army does not move.
                        if (destination.Armee1Token.unit != null && destination.Armee1Token.unit.faction == Japan)
                        {
                            destination = ai.GetDestinationInfiltration(compagnie);
                        }
                        else if (destination.Armee2Token.unit != null && destination.Armee2Token.unit.faction == Japan)
                        {
                            destination = ai.GetDestinationInfiltration(compagnie);
                        }
                    }
                    if (destination != null && compagnie != null)
                    {
                        // A failed no-move roll pins the army, costs its controller 1 Energie, and
                        // allows a plunder at morale 2 or less and up to two coolie recruitments.
                        if (compagnie.CalculateNoMoveChances() > compagnie.loyaute)
                        {
                            compagnie.Pinned = true;
                            compagnie.Controller.Energie -= 1;
                            if (compagnie.Soldats && pj.Energie >= 1 && compagnie.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, compagnie, false);
                            }
                            if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                            }
                            if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                            }
                        }
                        else
                        {
                            if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken(compagnie.provinceSpots, destination, compagnie);
                        }
                    }
                }
                // If this raise can't happen, a soldier army under 15000 men with Argent below 100
                // triggers the 10% draw, unless a draw has already happened during this call.
                if (compagnie.Soldats && compagnie.manpower < 15000 && pj.Energie >= 2 && pj.Argent >= 100 && compagnie.moral > 3 && compagnie.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, compagnie, false);
                }
                else if (compagnie.Soldats && compagnie.manpower < 15000 && pj.Argent < 100 && !notReceivingMoney)
                {
                    PnjManager presidentFaction = pj.faction.GetRichestFactionCharacter();
                    if (presidentFaction != null && presidentFaction != pj)
                    {
                        int money = (int)Mathf.Floor((presidentFaction.Argent) * 0.1f);
                        pj.Argent += money;
                        presidentFaction.Argent -= money;
                        notReceivingMoney = true;
                    }
                }
                // Training here happens only on even turns.
                if (compagnie.qualite < 2 && pj.Energie >= 2 && GameSetUp.setup.Turn % 2 == 0)
                {
                    ActionsManager.manager.TrainTroops(pj, compagnie, false);
                }
            }
        }
        else
        {
            GiantArmySurvivalAI_AI.Resolve(pj);
        }
    }
}
