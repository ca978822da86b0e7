/*
 * Turn routine for a party-cell and strike organiser in Guangdong. It shuffles the strike
 * districts and picks one as this turn's target, and sends the character back to Guangdong when
 * that target lies elsewhere. It then moves each of the character's armed units. Finally it runs
 * district actions whose menu depends on whether the turn number is even.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GuangdongStrikeActivistAI : MonoBehaviour
{
    public Province Guangdong;
    public AIManager ai;
    public List<ProvinceSpots> ListStrikespots;

    public void Resolve(PnjManager pj)
    {
        // Sorting on a random key shuffles the list before PickSpotInList chooses from it.
        ListStrikespots = ListStrikespots.OrderBy(item => Random.Range(0, 100)).ToList();
        ProvinceSpots Destination = ai.PickSpotInList(ListStrikespots);
        // The trip goes to Guangdong itself, not to the chosen district's province.
        if (Destination != null && Destination.province != Guangdong)
        {
            if (pj.Energie > 1)
                ActionsManager.manager.Voyager(pj, Guangdong, false);
        }
        List<UniteCombattante> listeUnites = pj.GetListArmies();
        if (listeUnites.Count > 0)
        {
            foreach (UniteCombattante unite in listeUnites)
            {
                // Reclaiming needs an unallied owner, no enemy unit on the spot, Energie of at
                // least 3 and a unit with men.
                if (unite.provinceSpots != null && !unite.provinceSpots.owner.CheckAlliance(unite.faction) && !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3 && unite.manpower > 0)
                    ActionsManager.manager.ReclaimDistrict(pj, unite, false);
                ProvinceSpots destination = ai.GetDestinationInfiltration(unite);
                if (destination == null)
                    destination = ai.GetRandomDestination(unite);
                if (destination != null)
                {
                    // When the no-move chance beats loyalty, the unit stays put and its controller
                    // loses 1 Energie instead.
                    if (unite.CalculateNoMoveChances() > unite.loyaute)
                    {
                        unite.Pinned = true;
                        unite.Controller.Energie -= 1;
                    }
                    else
                    {
                        SpawnUnitsManager.manager.SpawnMovingToken(unite.provinceSpots, destination, unite);
                    }
                }
            }
        }

        // Even turns favour recruiting and outreach; odd turns build up the district step by step.
        if (GameSetUp.setup.Turn % 2 == 0 && Destination != null)
        {
            // These two recruitment tests are separate ifs; only the Partisans threshold of 25
            // keeps them apart.
            if(pj.Partisans <= 25 && pj.Energie >= 3 && Destination.CCPcell)
                ActionsManager.manager.RecruitCCPActivists(pj, Destination, false);
            if(pj.Partisans > 25 && pj.Energie >= 1)
                ActionsManager.manager.SentYoungsToRussia(pj, Destination, false);
            
            // Cell, strike committee branch and propaganda exclude one another; propaganda needs
            // workers' relations of 20 to 50 with the character's faction.
            if(!Destination.CCPcell && pj.Energie >= 3)
                ActionsManager.manager.CreateDistrictPartyCell(pj, Destination, false);
            else if(!Destination.strikeCommitteeBranche && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && pj.Partisans > 10)
                ActionsManager.manager.StrikeCommitteeBranch(pj, Destination, false);
            else if(Destination.WorkersRelationsFactions[pj.faction] >= 20 && Destination.WorkersRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
                ActionsManager.manager.PropagandaToMasses(pj, Destination, false);
            
        }
        else if(Destination != null)
        {
            // Each step is a separate if, so cell, school, union, pickets, strike and mobilization
            // can follow one another in the same turn when the earlier actions leave enough
            // resources.
            if(!Destination.CCPcell && pj.Energie >= 3)
                ActionsManager.manager.CreateDistrictPartyCell(pj, Destination, false);
            if(!Destination.WorkersSchools && pj.Energie >= 3 && pj.Argent >= 5 && pj.Partisans >= 5)
                ActionsManager.manager.CreateDistrictWorkersSchool(pj, Destination, false);
            if(!Destination.CCPunion && pj.Energie >= 3 && pj.Partisans >= 15 && pj.Influence >= 10)
                ActionsManager.manager.CreateDistrictUnions(pj, Destination, false);
            if(Destination.CCPunion && !Destination.StrikePickets && pj.Energie >= 1 && pj.Partisans >= 25)
                ActionsManager.manager.DistrictPickets(pj, Destination, false);
            if(Destination.CCPunion && Destination.StrikePickets && !Destination.Strike  && pj.Energie >= 4 && pj.Partisans >= 15 && pj.Influence >= 15)
                ActionsManager.manager.DistrictStrike(pj, Destination, false);
            // Pickets are mobilized only while both army slots of the district are empty.
            if(Destination.Strike && Destination.StrikePickets && pj.Energie >= 1 && pj.Influence >= 20 && Destination.Armee1Token.unit == null && Destination.Armee2Token.unit == null)
                ActionsManager.manager.MobilizePickets(pj, Destination, false);
            if(pj.Partisans <= 25 && pj.Energie >= 3)
                ActionsManager.manager.RecruitCCPActivists(pj, Destination, false);
        }
    }

}
