/*
 * Runs one turn for a migrating NPC. It first tops up money from the faction's richest character
 * when armies are weak or unpaid. It recruits local bandits when it has no armies, or every fifth
 * turn. Then each army in shuffled order reclaims its district, picks a destination from a chain
 * of fallbacks, and either moves or is pinned. After that it pays, levies troops and coolies, and
 * may draw weapons from the faction's pools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class RedSouthWestMigrationAI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeDArmes = pj.GetListArmies();
        // With 10 possible keys ties are common, and tied armies keep their original order.
        ListeDArmes = ListeDArmes.OrderByDescending(item => Random.Range(1, 11))
            .ToList();
        

        // The flag is set as soon as at least one army is unpaid.
        bool armepayee = false;
        // ts is the NPC's total soldier count, and the thresholds below use it for every army.
        int ts = pj.GetNumberOfSoldiers();
        foreach (UniteCombattante Arme in ListeDArmes)
        {
            if (!Arme.Paid)
            {
                armepayee = true;
            }
        }

        //s'il y a très peu ou pas d'armée, on récupère de l'argent. AJOUT Si l'une des armées n'est pas payée
        if (pj.GetListArmies().Count <= 0 || ts < 20000 || armepayee)
        {
            // Below 100 money, 20% of the richest character's money, rounded down, moves to this
            // NPC. Example: 456 gives 91. Nothing moves when that character is missing or is this
            // NPC itself.
            if (pj.Argent < 100)
            {
                PnjManager AIPayer = pj.faction.GetRichestFactionCharacter();
                if (AIPayer != null && AIPayer != pj)
                {
                    int argenttransfer = (int)Mathf.Floor(AIPayer.Argent * 0.2f);
                    pj.Argent += argenttransfer;
                    AIPayer.Argent -= argenttransfer;
                }
            }
        }

        // Bandit units are collected from both token slots of every district in the home province.
        if (ListeDArmes.Count <= 0 || GameSetUp.setup.Turn % 5 == 0)
        {
            List<UniteCombattante> BanditsList = new List<UniteCombattante>();
            foreach (var district in pj.Localisation.ListeDistricts)
            {
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
                {
                    BanditsList.Add(district.Armee1Token.unit);
                }

                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Bandits)
                {
                    BanditsList.Add(district.Armee2Token.unit);
                }
            }

            if (BanditsList.Count > 0)
            {
                foreach (var bandit in BanditsList)
                {
                    // The energy and money checks are repeated for each bandit, so actions taken
                    // earlier in the loop affect which later bandits qualify.
                    if (pj.Energie>=2 && pj.Argent>=bandit.calculatePay()*0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, bandit);
                    }
                }
            }
        }
        
        ///ACTION SUCCESSIVE SUR CHAQUE ARMEE
        foreach (UniteCombattante Arme in ListeDArmes)
        {
            ///reclaim des districts
            if (Arme.provinceSpots != null && !Arme.provinceSpots.Desert && !Arme.provinceSpots.owner.CheckAlliance(Arme.faction) && !Arme.provinceSpots.TestIfEnemyUnit(Arme) && pj.Energie>=3 && Arme.manpower>0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, Arme);
            }
            ///MOUVEMENT        
            //choix de la destination : migration vers le sud-est sauf si armée faible. 
            ProvinceSpots dest = null;
            // With fewer than 1000 soldiers in total the army infiltrates. Otherwise it attacks
            // every third turn and migrates south-east on other turns. Best-supplied, then
            // south-east migration, are the fallbacks when no destination is found.
            if (ts < 1000)
            {
                dest = ai.GetDestinationInfiltration(Arme);
            }
            else if (GameSetUp.setup.Turn % 3 == 0)
            {
                dest = ai.GetDestinationOffensifSoldats(Arme);
            }
            else
            {
                dest = ai.GetDestinationMigration(Arme, "SudEst");
            }

            if (dest == null)
            {
                dest = ai.GetDestinationBestSupplied(Arme);
            }

            if (dest == null)
            {
                dest = ai.GetDestinationMigration(Arme, "SudEst");
            }

            //puis on met l'unité en mouvement si elle ne peut pas rester pinned >> elle fait l'action la moins couteuse.
            if (dest != null)
            {
                // A pinned army costs its controller one energy. It recruits coolies, and also
                // plunders when morale is below 3.
                if (Arme.CalculateNoMoveChances() > Arme.loyaute)
                {
                    Arme.Pinned = true;
                    Arme.Controller.Energie--;
                    ActionsManager.manager.RecruitCoolies(pj, Arme);
                    if (Arme.moral<3)
                    {
                        ActionsManager.manager.Plunder(pj, Arme);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(Arme.provinceSpots, dest, Arme);
                }
            }
            else
            {
                // With no destination, the army levies troops under looser thresholds (morale
                // above 2, loyalty above 40) than the ones used after moving.
                if (Arme.Soldats && Arme.manpower < 8000 && pj.Energie >= 2 && pj.Argent>=100 && Arme.moral>2 && Arme.loyaute>40)
                {
                    ActionsManager.manager.LeverTroupes(pj, Arme);
                }

                if (Arme.coolies<Arme.manpower  && Arme.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Arme);
                }
            }
            
            if (Arme.nomUsage=="CitizenSoldiers" && Arme.provinceSpots!=null 
                                                 && Arme.provinceSpots.Armee1Token.unit != null && Arme.provinceSpots.Armee2Token.unit != null && Arme.provinceSpots.Armee1Token.unit.Controller==Arme.provinceSpots.Armee2Token.unit.Controller
                                                && Arme.provinceSpots.Armee1Token.unit.nomUsage=="CitizenSoldiers" && Arme.provinceSpots.Armee2Token.unit.nomUsage=="CitizenSoldiers"
                                                 && pj.Energie>=2 && pj.Influence>=10)
            {
                // The return ends Resolve entirely, so the armies after this one in the list do
                // not act this turn.
                ActionsManager.manager.MergeUnits(pj, Arme, false, true);
                return;
            }
            else   ///PUIS les actions après mouvements
            {
                // An unpaid army in a spot with loyalty under 60 becomes regular if it is a bandit
                // unit, or is otherwise paid, and the NPC becomes its treasurer. When that first
                // test fails, the temple branch can still fire for an unpaid army with a spot.
                if (Arme.provinceSpots != null && !Arme.Paid && Arme.loyaute<60)
                {
                    if (Arme.Bandits && pj.Energie>=1 && pj.Argent>=Arme.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj,Arme );
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= Arme.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Arme);
                        Arme.Tresorier = pj;
                    }
                }
                else if (!Arme.Paid && Arme.provinceSpots!=null && !Arme.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 &&
                         pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, Arme.provinceSpots);
                }
                
                // Troops are levied only when manpower is under 8000, energy is at least 2, money
                // is at least 100, morale is above 3 and loyalty is above 50.
                if (Arme.Soldats && Arme.manpower < 8000 && pj.Energie >= 2 && pj.Argent>=100 && Arme.moral>3 && Arme.loyaute>50)
                {
                    ActionsManager.manager.LeverTroupes(pj, Arme);
                }

                
                if (Arme.coolies<Arme.manpower  && Arme.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Arme);
                }

            }

            //on recrute du ravitaillement après tout
            if (Arme.manpower > Arme.guns)
            {
                // The whole faction gun pool goes to the first army, in shuffled order, with more
                // men than guns, and the pool then drops to 0. Example: a pool of 300 goes
                // entirely to that army, and later armies add nothing.
                Arme.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }
            
            if (Arme.manpower>4000 && Arme.loyaute>50 && Arme.moral>2)
            {
                // Machine guns and artillery go wholesale, in the same way, to the first army with
                // over 4000 men, loyalty above 50 and morale above 2.
                Arme.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;
                Arme.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }
         
        }

    
}
}
