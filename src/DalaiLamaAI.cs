/*
 * Runs one turn for pj. If enough Influence is banked, it brings Tsarong into play. Every third
 * turn it pays at most one weak, unpaid army. Every fifth turn it either travels to a random Tibet
 * district or works there. Last, it passes Argent and Partisans to Kalon and Tsarong while they
 * share pj's faction. Tsarong is activated before the transfers, so a newly activated Tsarong
 * receives money in the same call.
 */
using System.Collections.Generic;
using Photon.Pun;
using System.Linq;
using UnityEngine;

public class DalaiLamaAI : MonoBehaviour
{
    public PnjManager Tsarong;
    public PnjManager Kalon;

    public void Resolve(PnjManager pj)
    { 
        List<UniteCombattante> listeArmies = pj.faction.GetListFactionArmies();
        // Ascending loyaute puts the least loyal armies first, so the single payment below goes to
        // the weakest unit.
        listeArmies = listeArmies.OrderBy(item => item.loyaute).ToList();
        List<ProvinceSpots> districts = SetUpAssociations.setup.FactionTibet.GetListFactionDistrict();
        districts = districts.OrderBy(item => Random.Range(1, 21)).ToList();

        // Activation costs 325 Influence and one Energie and takes Tsarong from HorsJeu to
        // ActifAsPnJ.
        if (pj.Influence >= 325 && Tsarong.HorsJeu && Tsarong.Available && pj.Energie > 0 && Tsarong.faction == pj.faction)
        {
            Tsarong.HorsJeu = false;
            Tsarong.Available = false;
            Tsarong.ActifAsPnJ = true;
            pj.Influence -= 325;
            pj.Energie--;
        }    

        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante unit in listeArmies)
            {
                if (!unit.Paid)
                {
                    if (unit.loyaute < 40 || unit.moral < 3)
                    {
                        if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, unit);
                            unit.Tresorier = pj;
                            // The break limits pay to one unit per third turn.
                            break;
                        }
                    }
                }
            }
        }    

        if (districts.Count > 0 && GameSetUp.setup.Turn % 5 == 0) 
        {
            ProvinceSpots cible = districts[0];
            // If pj is elsewhere the whole turn's district work is the journey; since the district
            // is reshuffled each call, the next fifth turn may pick a different one.
            if (pj.Localisation != cible.province)
            {
                ActionsManager.manager.Voyager(pj, cible.province);
            }
            else
            {
                // The office needs monks and no progress yet; otherwise the fallback is
                // supervision at 3 Energie.
                if (cible.TibetanMonks > 0 && cible.progression_RevenueInvestigationOffice <= 0 && pj.Energie >= 4
                    && pj.Partisans >= 5 && pj.Influence >= 10)
                {
                    ActionsManager.manager.RevenueInvestigationOffice(pj, cible);
                }
                else if (pj.Energie >= 3)
                {
                    ActionsManager.manager.SuperviseDistrict(pj, cible);
                }
            }
        }         

        // Each transfer costs one Energie and 5 Argent and moves 2 Partisans only while pj holds
        // more than 10; for example, 12 Partisans fund both transfers and leave 8.
        if (Kalon.faction == pj.faction && !Kalon.HorsJeu && pj.Energie > 0 && pj.Argent >= 5)
        {
            pj.Energie -= 1;
            pj.Argent -= 5;
            Kalon.Argent += 5;
            if (pj.Partisans > 10)
            {
                pj.Partisans -= 2;
                Kalon.Partisans += 2;
            }
        }  

        if (Tsarong.faction == pj.faction && !Tsarong.HorsJeu && pj.Energie > 0 && pj.Argent >= 5)
        {
            pj.Energie -= 1;
            pj.Argent -= 5;
            Tsarong.Argent += 5;
            if (pj.Partisans > 10)
            {
                pj.Partisans -= 2;
                Tsarong.Partisans += 2;
            }
        }  
    }
}
