/*
 * Runs a scripted AI turn for an agent character acting against armies and characters in its own
 * province. It first gathers controlled, low-loyalty GMD or Communist soldier units there. Only
 * when more than three qualify does it act against the least loyal one: spying, informants, rumors
 * and bribes. It then ranks characters of the listed enemy factions in the same province by the
 * agent's intelligence on them, and shadows or assassinates the top one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BritishAgentAI : MonoBehaviour
{
    public List<FactionManager> ListFactionsEnnemies;
    public FactionManager GMD;
    public FactionManager Communists;

    public void Resolve(PnjManager pj) //action du PJ special IA script
    {
        
        List<UniteCombattante> ListProCommAndLaws = new List<UniteCombattante>();
        foreach (UniteCombattante item in ListManager.manager.GetListArmees())
        {
            if(item.province == pj.Localisation && item.loyaute < 50 && item.manpower > 0 && item.Controller != null && item.Soldats == true)
            {
                if(item.faction == GMD || item.faction == Communists)
                {
                     ListProCommAndLaws.Add(item);
                }
                
                
            }
        }
        // Four qualifying units is the minimum. The checks below are not exclusive, so several
        // actions can hit the same target in one call; the bribe uses money before influence.
        if(ListProCommAndLaws.Count > 3)
        {
            ListProCommAndLaws = ListProCommAndLaws.OrderBy(item => item.loyaute).ToList();
            UniteCombattante target = ListProCommAndLaws[0];
            if(target.SpiedBy.Contains(pj.faction) == false && pj.Energie >= 2)
            {
                ActionsManager.manager.SpyArmy(pj, target, false);
            }
            if(target.SpiedBy.Contains(pj.faction) == true && target.UndercoverAgentBy.Contains(pj.faction) == false && pj.Energie >= 2  && pj.Argent >= 25)
            {
                ActionsManager.manager.ArmyInformant(pj, target, false);
            }
            if(target.SpiedBy.Contains(pj.faction) == true && pj.Energie >= 1  && pj.Partisans >= 5)
            {
                ActionsManager.manager.SpreadRumors(pj, target, false);
            }
            if(pj.Argent >= 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.BribeWithMoney(pj, target, false);
            }else if(pj.Influence >= 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.BribeWithHonor(pj, target, false);
            }
        }

        //Ennemy Factions
        if(GMD.CheckAlliance(Communists) == false)
        {
            // The removal changes the inspector-set list on the component, so GMD stays out of it
            // on later calls too.
            ListFactionsEnnemies.Remove(GMD);
        }

        List<PnjManager> ListtargetsResidingToday = new List<PnjManager>();
        foreach (FactionManager fact in ListFactionsEnnemies)
        {
            foreach (PnjManager item in fact.GetListSelectedFactionMembers())
            {
                if(item.Localisation == pj.Localisation)
                {
                    ListtargetsResidingToday.Add(item);
                }
            }
        }
        // Highest intelligence first, so the best-known character is the one shadowed or
        // assassinated.
        ListtargetsResidingToday = ListtargetsResidingToday.OrderByDescending(pnj => pj.IntelligencePJs[pnj]).ToList();

        if(ListtargetsResidingToday.Count > 0)
        {
            PnjManager target = ListtargetsResidingToday[0];
            // A score of 70 splits the two actions: below it the agent shadows (energy above 0, 3
            // partisans); at 70 or more it assassinates (4 energy, 5 partisans).
            if(pj.IntelligencePJs[target] < 70 && pj.Energie > 0 &&  pj.Partisans >= 3)
            {
                ActionsManager.manager.Shadow(pj, target, false);
            }
            if(pj.IntelligencePJs[target] >= 70 &&  pj.Energie >= 4 && pj.Partisans >= 5)
            {
                ActionsManager.manager.Assassinate(pj, target, false);
            }
        }
    }
}
