/*
 * Runs one turn for a peasant-organizing character. It picks one random district of the
 * character's province and tries, in a fixed order, to build peasant organizations there. It then
 * lets each of its armies reclaim districts, and ends by either recruiting activists or sending
 * youths to Russia. Each check re-reads energy, partisans and influence, so actions earlier in the
 * sequence have priority.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
public class Hunan1927peasantleaderAI : MonoBehaviour
{
    public void Resolve(PnjManager pj)
    {
        List<ProvinceSpots> listeSpots = pj.Localisation.ListeDistricts;
        ProvinceSpots bestToTarget = null;
        // Sorting by a random key shuffles a new list and leaves the province's district list
        // unchanged; only the first entry is worked on this turn.
        listeSpots = listeSpots.OrderBy(item => Random.Range(0, 100)).ToList();
        if (listeSpots.Count > 0)
        {
            bestToTarget = listeSpots[0];
            if (bestToTarget.Armee1Token.unit != null)
            {
                // A revolt in the first army slot is taken over only when the peasants' relation
                // with pj's faction is at least 90 and the unit is a peasant rebel unit of the
                // faction named factionPeasantRebels.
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
            // Only factions that kill landlords build self-defence corps and purge landlords; the
            // purge needs a corps already in place and a district not yet purged.
            if (pj.faction.killLandlords)
            {
                if (bestToTarget.peasantAssociation && !bestToTarget.PeasantSelfDefence && bestToTarget.PeasantsRelationsFactions[pj.faction] >= 75 && pj.Energie >= 4 && pj.Partisans >= 25)
                {
                    ActionsManager.manager.PeasantSelfDefenceCorps(pj, bestToTarget);
                }
                if (bestToTarget.peasantAssociation && bestToTarget.PeasantSelfDefence && !bestToTarget.LandlordsPurged && pj.Energie >= 1 && pj.Partisans >= 25)
                {
                    ActionsManager.manager.PunishLandlords(pj, bestToTarget);
                }
            }
            if (!bestToTarget.peasantAssociation && pj.Energie >= 4 && pj.Influence >= 5)
            {
                ActionsManager.manager.PeasantAssociation(pj, bestToTarget);
            }
            // Propaganda runs for relations from 20 to 50 inclusive. The later propaganda check
            // can also fire for the same district when it has an association but no self-defence,
            // so one call may spend on propaganda twice.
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
            // Activist recruitment at 25 partisans or fewer is checked here and again at the end,
            // so it can be attempted twice in one call.
            if(pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, bestToTarget);
            }
            if(bestToTarget.peasantAssociation && !bestToTarget.PeasantSelfDefence && bestToTarget.PeasantsRelationsFactions[pj.faction] < 75 && pj.Energie > 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.PropagandaToMasses(pj, bestToTarget);
            }
            List<UniteCombattante> listeUnit = pj.GetListArmies();
            if (listeUnit.Count > 0)
            {
                foreach (UniteCombattante item in listeUnit)
                {
                    if (item.provinceSpots != null)
                    {
                        if (!item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item))
                        {
                            if (pj.Energie >= 3 && item.manpower > 0)
                            {
                                ActionsManager.manager.ReclaimDistrict(pj, item);
                            }
                        }
                    }
                }
                
            }
            // The closing choice is exclusive: with 25 partisans or fewer, activists are recruited
            // if 3 energy remain; with more than 25, youths are sent to Russia if at least 1
            // energy remains.
            if (pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, bestToTarget);
                return;
            }
            else if (pj.Partisans > 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.SentYoungsToRussia(pj, bestToTarget);
                return;
            }
        }
    }
}
