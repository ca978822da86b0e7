/*
 * Runs one turn for a communist takeover leader in the character's province. Like the
 * peasant-leader routine, it works on one random district and adds a soviet proclamation. It then
 * handles its armies: reclaiming districts, merging paired bandit units, and on every third turn
 * moving or plundering. It closes by recruiting activists or sending youths abroad, recruiting
 * bandits when it has four armies or fewer, and topping up money from the faction's richest
 * character when short.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
public class HunanCommunistTakeOverAI : MonoBehaviour
{
    /// <summary>
    /// Communists decides whether the soviet and landlord steps run, independent of pj's own
    /// faction; Bandits identifies which units can be recruited.
    /// </summary>
    public FactionManager Communists;
    public AIManager ai;
    public FactionManager Bandits;
    public void Resolve(PnjManager pj)
    {
        List<ProvinceSpots> listeSpots = pj.Localisation.ListeDistricts;
        ProvinceSpots bestToTarget = null;
        // Shuffled copy of the district list; only its first entry is targeted.
        listeSpots = listeSpots.OrderBy(item => Random.Range(0, 100)).ToList();
        if (listeSpots.Count > 0)
        {
            bestToTarget = listeSpots[0];
            if (bestToTarget.Armee1Token.unit != null)
            {
                if(bestToTarget.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10)
                {
                    if(bestToTarget.Armee1Token.unit.Peasants && bestToTarget.Armee1Token.unit.Rebels)
                    {
                        if(bestToTarget.Armee1Token.unit.faction.nom == "factionPeasantRebels")
                        {
                            ActionsManager.manager.TakeOverRevolt(pj, bestToTarget.Armee1Token.unit);
                        }
                    }
                }
            }
            // A district that is not yet a soviet but has a peasant association or a CCP union is
            // proclaimed a soviet. All other districts go to the landlord purge, which still needs
            // an association, a self-defence corps and no earlier purge.
            if (Communists.killLandlords)
            {
                if (!bestToTarget.Soviet && (bestToTarget.peasantAssociation || bestToTarget.CCPunion))
                {
                    if (pj.Energie >= 4 && pj.Partisans >= 25 && pj.Influence >= 25)
                    {
                        ActionsManager.manager.ProclaimSoviet(pj, bestToTarget);
                    }
                }
                else
                {
                    if (bestToTarget.peasantAssociation && bestToTarget.PeasantSelfDefence && !bestToTarget.LandlordsPurged && pj.Energie >= 1 && pj.Partisans >= 25)
                    {
                        ActionsManager.manager.PunishLandlords(pj, bestToTarget);
                    }
                }
                // The self-defence corps check runs after the soviet or purge step, so a corps
                // created here cannot enable a purge in the same call.
                if (bestToTarget.peasantAssociation && !bestToTarget.PeasantSelfDefence && bestToTarget.PeasantsRelationsFactions[pj.faction] >= 75 && pj.Energie >= 4 && pj.Partisans >= 25)
                {
                    ActionsManager.manager.PeasantSelfDefenceCorps(pj, bestToTarget);
                }
            }
            if (!bestToTarget.peasantAssociation && pj.Energie >= 4 && pj.Influence >= 5)
            {
                ActionsManager.manager.PeasantAssociation(pj, bestToTarget);
            }
            if(bestToTarget.PeasantsRelationsFactions[pj.faction] >= 20 && bestToTarget.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.PropagandaToMasses(pj, bestToTarget);
            }
            if (bestToTarget.peasantAssociation && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans < 10)
            {
                ActionsManager.manager.PeasantTrainingInstitute(pj, bestToTarget);
            }
            if (bestToTarget.peasantAssociation && !bestToTarget.peasantconciliation && pj.Energie >= 2 && pj.Partisans >= 5) // conciliation board
            {
                ActionsManager.manager.ConciliationBoard(pj, bestToTarget);
            }
            if (bestToTarget.peasantAssociation && !bestToTarget.peasantruralschool && pj.Energie >= 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.ruralSchool(pj, bestToTarget);
            }
            if (bestToTarget.peasantAssociation && pj.Energie >= 3 && pj.Partisans >= 10)
            {
                ActionsManager.manager.PeasantAssociationShowOfForce(pj, bestToTarget);
            }
            if(pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, bestToTarget);
            }
            if(bestToTarget.peasantAssociation && !bestToTarget.PeasantSelfDefence && bestToTarget.PeasantsRelationsFactions[pj.faction] < 75 && pj.Energie > 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.PropagandaToMasses(pj, bestToTarget);
            }
            List<UniteCombattante> listeUnit = pj.GetListArmies();
            // Random.Range(1, 11) gives only ten possible keys, and LINQ ordering is stable, so
            // armies with equal rolls keep their original relative order.
            listeUnit = listeUnit.OrderByDescending(item => Random.Range(1, 11)).ToList();
            
            if (listeUnit.Count > 0)
            {
                foreach (UniteCombattante item in listeUnit)
                {
                    if(item.provinceSpots != null)
                    {
                        if (!item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item))
                        {
                            if (pj.Energie >= 3 && item.manpower > 0)
                            {
                                ActionsManager.manager.ReclaimDistrict(pj, item);
                            }
                        }
                    }
                    // A bandit army merges when both army slots of its spot hold units named
                    // Bandits under the same controller. The break ends the whole army loop, so
                    // armies after it skip their reclaim check in this call.
                    if(item.nomUsage == "Bandits")
                    {
                        if(item.provinceSpots != null)
                        {
                            UniteCombattante army2 = item.provinceSpots.Armee2Token.unit;
                            if (item.provinceSpots.Armee1Token.unit != null && item.provinceSpots.Armee2Token.unit != null)
                            {
                                if (item.provinceSpots.Armee1Token.unit.Controller == army2.Controller)
                                {
                                    if (item.provinceSpots.Armee1Token.unit.nomUsage == "Bandits" && army2.nomUsage == "Bandits")
                                    {
                                        if (pj.Energie >= 2 && pj.Influence >= 10)
                                        {
                                            ActionsManager.manager.MergeUnits(pj, item, false, true);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                // Movement happens only on turns divisible by 3, and every army tries it, not just
                // one. The order is infiltration first, then a spot toward the capital, then an
                // offensive target.
                if (GameSetUp.setup.Turn % 3 == 0)
                {
                    foreach (UniteCombattante item in listeUnit)
                    {
                        ProvinceSpots dest = ai.GetDestinationInfiltration(item);
                        if (dest == null)
                        {
                            dest = ai.GetSpotTowardCapital(item.provinceSpots, item);
                        }
                        if(dest == null)
                        {
                            dest = ai.GetDestinationOffensifSoldats(item);
                        }
                        if (dest != null)
                        {
                            // A pinned army costs its controller one energy. It may then tear down
                            // the spot's Buddhist temples, if not already done there and only
                            // while pj has under 500 money, and bandit units plunder.
                            if(item.CalculateNoMoveChances() > item.loyaute)
                            {
                                item.Pinned = true;
                                item.Controller.Energie--;
                                if(item.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                                {
                                    ActionsManager.manager.TornDownBuddistTemple(pj, item.provinceSpots);
                                }
                                if(item.Bandits)
                                {
                                    ActionsManager.manager.Plunder(pj, item);
                                }
                            }
                            else
                            {
                                SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, dest, item);
                            }
                        }
                    }
                }
            }
            // Exclusive choice on 25 partisans: 25 or fewer recruits activists with 3 energy; more
            // than 25 sends youths to Russia with 1 energy.
            if (pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, bestToTarget);
            }
            else if(pj.Partisans > 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.SentYoungsToRussia(pj, bestToTarget);
            }
            // listeUnit was read before any recruitment in this call, so the four-army limit uses
            // that earlier count. Every matching bandit unit in the province can be recruited in
            // one pass, each gated on current energy and half its pay.
            if (listeUnit.Count <= 4)
            {
                List<UniteCombattante> armytopick = new List<UniteCombattante>();
                foreach (ProvinceSpots item in pj.Localisation.ListeDistricts)
                {
                    if (item.Armee1Token.unit != null)
                    {
                        if (item.Armee1Token.unit.faction == Bandits)
                        {
                            armytopick.Add(item.Armee1Token.unit);
                        }
                    }
                    if (item.Armee2Token.unit != null)
                    {
                        if (item.Armee2Token.unit.faction == Bandits)
                        {
                            armytopick.Add(item.Armee2Token.unit);
                        }
                    }
                }
                if (armytopick.Count > 0)
                {
                    foreach (UniteCombattante item in armytopick)
                    {
                        if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5)
                        {
                            ActionsManager.manager.RecruitBandits(pj, item, false);
                        }
                    }
                }
            }
            // The money top-up needs under 50 money and four armies or fewer; nothing is
            // transferred when the richest character is missing or is pj itself.
            if(pj.Argent < 50 && listeUnit.Count <= 4)
            {
                PnjManager richestPNJ = pj.faction.GetRichestFactionCharacter();
                if (richestPNJ != null && richestPNJ != pj)
                {
                    // Pj takes a tenth of the richest character's money, rounded down; for
                    // example, 437 gives 43. That amount moves from the richest character to pj,
                    // so the faction's total stays the same.
                    int donation = (int)Mathf.Floor(richestPNJ.Argent * 0.10f);
                    pj.Argent += donation;
                    richestPNJ.Argent -= donation;
                }
            }
        }
    }
}
