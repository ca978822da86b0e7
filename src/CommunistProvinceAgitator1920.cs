/*
 * Runs one turn of choices for pj against a single district that it picks at random from
 * pj.Localisation.ListeDistricts. It walks a fixed chain of ActionsManager calls, each gated on
 * pj's Energie, Partisans, Influence or Argent and on the district's flags. The chain takes a
 * district from party cell and workers school through union, pickets and strike up to mobilized
 * pickets. Each condition reads the current values, so whatever an earlier call changes decides
 * which later calls still fire. An army pass and recruiting close the turn.
 */
using Photon.Pun;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CommunistProvinceAgitator1920 : MonoBehaviour
{
    public void Resolve(PnjManager pj)
    {
        List<ProvinceSpots> districts = pj.Localisation.ListeDistricts;
        ProvinceSpots cible = null;

        // Sorting on a fresh Random.Range(0, 100) key per item shuffles the list, so districts[0]
        // is a random pick; ties keep their original order because OrderBy is stable.
        districts = districts.OrderBy(item => Random.Range(0, 100)).ToList();

        // With no districts nothing runs, including the army pass below.
        if (districts.Count > 0)
        {
            cible = districts[0];

            // The null check on Armee1Token.unit must come first, because the later terms read
            // that unit's fields; a takeover needs a peasant rebel unit of the
            // "factionPeasantRebels" faction and peasant relations of at least 90.
            if (cible.Armee1Token.unit != null && cible.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2
                && pj.Partisans >= 10 && pj.Influence >= 10 && cible.Armee1Token.unit.Peasants && cible.Armee1Token.unit.Rebels
                && cible.Armee1Token.unit.faction.nom == "factionPeasantRebels")
            {
                ActionsManager.manager.TakeOverRevolt(pj, cible.Armee1Token.unit);
            }      

            // Only on even turns, and only where a party cell already exists.
            if (cible.CCPcell && pj.Partisans <= 25 && pj.Energie >= 3 && GameSetUp.setup.Turn % 2 == 0)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, cible);
            }

            if (!cible.CCPcell && pj.Energie >= 3)
            {
                ActionsManager.manager.CreateDistrictPartyCell(pj, cible);
            }

            if (!cible.WorkersSchools && pj.Energie >= 3 && pj.Argent >= 5 && pj.Partisans >= 5)
            {
                ActionsManager.manager.CreateDistrictWorkersSchool(pj, cible);
            }

            // Propaganda targets districts where workers already lean toward the faction (at least
            // 20) but peasants do not yet (50 or less).
            if (cible.WorkersRelationsFactions[pj.faction] >= 20 && cible.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.PropagandaToMasses(pj, cible);
            } 

            if (!cible.CCPunion && pj.Energie >= 3 && pj.Partisans >= 15 && pj.Influence >= 10)
            {
                ActionsManager.manager.CreateDistrictUnions(pj, cible);
            }    

            if (cible.CCPunion && !cible.StrikePickets && pj.Energie >= 1 && pj.Partisans >= 25)
            {
                ActionsManager.manager.DistrictPickets(pj, cible);
            }    

            // A strike needs the union and pickets from the two steps above, so a district climbs
            // one rung per condition met.
            if (cible.CCPunion && cible.StrikePickets && !cible.Strike && pj.Energie >= 4 && pj.Partisans >= 15 && pj.Influence >= 15)
            {
                ActionsManager.manager.DistrictStrike(pj, cible);
            }    

            // Pickets are mobilized only when both army tokens of the district are empty.
            if (cible.Strike && cible.StrikePickets && pj.Energie >= 1 && pj.Influence >= 20 && cible.Armee1Token.unit == null && cible.Armee2Token.unit == null)
            {
                ActionsManager.manager.MobilizePickets(pj, cible);
            }

            if (pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, cible);
            }    

            // The army pass does not depend on cible: each of pj's armies standing on a spot whose
            // owner is not allied and holds no enemy unit reclaims it.
            List<UniteCombattante> listeArmies = pj.GetListArmies();
            if (listeArmies.Count > 0)
            {
                foreach (UniteCombattante army in listeArmies)
                {
                    if (army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, army);
                    }
                }
            }           

            if (pj.Partisans <= 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.RecruitCCPActivists(pj, cible);
            }   

            // Above 25 Partisans recruiting stops and SentYoungsToRussia takes over.
            if (pj.Partisans > 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.SentYoungsToRussia(pj, cible);
            }    
        }
    }
}
