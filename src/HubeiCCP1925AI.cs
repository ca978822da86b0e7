/*
 * Drives one turn of a party character in a randomly chosen district. Resolve shuffles
 * ListAllspots and travels to the first spot's province if the character is elsewhere. It then
 * walks a fixed list of independent tests, each of which may start an action there, from taking
 * over a peasant revolt through unions and strikes to recruiting. Each test reads the character's
 * current values, so the order sets priority whenever an earlier action changes them. Nothing
 * happens when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HubeiCCP1925AI : MonoBehaviour
{
    public List<ProvinceSpots> ListAllspots;

    public void Resolve(PnjManager pj)
    {
        ProvinceSpots Target = null;
        // Random sort keys shuffle the list; LINQ computes each key once per element, so the
        // result is a consistent ordering.
        ListAllspots = ListAllspots.OrderBy(item => Random.Range(0, 100)).ToList();
        if (ListAllspots.Count > 0)
        {
            Target = ListAllspots[0];
            if (pj.Localisation != Target.province)
            {
                ActionsManager.manager.Voyager(pj, Target.province);
            }

            //mainteant qu'on est au bon endroit
            if (Target.Armee1Token.unit !=  null && Target.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && Target.Armee1Token.unit.Peasants && Target.Armee1Token.unit.Rebels && Target.Armee1Token.unit.faction.nom == "factionPeasantRebels")
            {
                // Needs a unit of factionPeasantRebels flagged as Peasants and Rebels in the first
                // army token, peasant relations of at least 90, and enough energy, partisans and
                // influence.
                ActionsManager.manager.TakeOverRevolt(pj, Target.Armee1Token.unit);
            }

            if (!Target.NorthernExpeditionPromoted && pj.faction.promoteNorthernExpedition && pj.Energie >= 4)
            {
                ActionsManager.manager.PromoteNorthernExpedition(pj, Target);
            }

            if (!Target.CCPcell && pj.Energie >= 3)
            {
                ActionsManager.manager.CreateDistrictPartyCell(pj, Target);
            }

            if (!Target.WorkersSchools && pj.Energie >= 3 && pj.Partisans >= 5 && pj.Argent >= 5 )
            {
                ActionsManager.manager.CreateDistrictWorkersSchool(pj, Target);
            }

            if (Target.WorkersRelationsFactions[pj.faction] >= 20 && Target.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.PropagandaToMasses(pj, Target);
            }

            if (!Target.CCPunion && pj.Energie >= 3 && pj.Partisans >= 15 && pj.Influence >= 10)
            {
                ActionsManager.manager.CreateDistrictUnions(pj, Target);
            }
            // Union, pickets, strike and mobilisation build on each other. Pickets need a union, a
            // strike needs both, and mobilising needs a strike with pickets and both army tokens
            // empty.
            if (Target.CCPunion && !Target.StrikePickets && pj.Energie >= 1 && pj.Partisans >= 25)
            {
                ActionsManager.manager.DistrictPickets(pj, Target);
            }
            if (Target.CCPunion && Target.StrikePickets && !Target.Strike && pj.Energie >= 4 && pj.Partisans >= 15 && pj.Influence >= 15)
            {
                ActionsManager.manager.DistrictStrike(pj, Target);
            }
            if (Target.Strike && Target.StrikePickets && pj.Energie >= 1 && pj.Influence >= 20 && (Target.Armee1Token.unit == null && Target.Armee2Token.unit == null))
            {
                ActionsManager.manager.MobilizePickets(pj, Target);
            }

            // Recruiting is tested here and again after reclaiming, so it may run twice in one
            // turn while partisans stay at 25 or fewer.
            if (pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, Target);
            }

            List<UniteCombattante> identifiants = pj.GetListArmies();
            if (identifiants.Count > 0)
            {
                foreach (UniteCombattante iden in identifiants)
                {
                    // Reclaims for each army in a district whose owner is not allied to it and
                    // that holds no enemy unit, provided the army has men and the character has at
                    // least 3 energy.
                    if (iden.provinceSpots != null && !iden.provinceSpots.owner.CheckAlliance(iden.faction) && !iden.provinceSpots.TestIfEnemyUnit(iden) && pj.Energie >= 3 && iden.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, iden);
                    }
                }
            }
            if (pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, Target);
            }
            // Runs only above 25 partisans, the complement of the recruiting test.
            if (pj.Partisans > 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.SentYoungsToRussia(pj, Target);
            }
        }
    }
}
