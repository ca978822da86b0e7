/*
 * Runs one turn for a computer-controlled faction centred on Jiangsu. Every soldier army that
 * stands on a district not held by an ally may reclaim it. Every third turn the faction handles
 * pay, coolies and troop levies. The largest army then picks a destination from province rules or
 * from where non-allied districts lie, and the second-largest army gets a simpler offensive move.
 * Energie and Argent are read fresh at each step, so what earlier actions leave behind decides
 * which later ones can still run.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class JiangsuDefender1920 : MonoBehaviour
{
    public AIManager ai;

    public ProvinceSpots Nanjing;
    public ProvinceSpots Shanghai;
    public Province Jiangsu;
    public Province Zheijiang;
    public Province Anhui;
    public Province Henan;
    public Province Shandong;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> armees = pj.GetListArmies();
        // Sorting by manpower, largest first, makes armees[0] and armees[1] the two strongest
        // armies moved below.
        armees = armees.OrderByDescending(item => item.manpower).ToList();

        foreach (UniteCombattante army in armees)
        {
            // Energie is checked again for each army, so reclaiming stops for the rest once fewer
            // than 3 remain.
            if (army.Soldats && army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, army, false);
            }
        }

        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante army in armees)
            {
                // Only unpaid armies with loyalty under 60 are handled here. Bandit armies go
                // through TurnIntoRegular and the loop continues. Any other army is paid, and the
                // break then ends the whole loop, so this army and every one after it skip coolies
                // and levies this turn.
                if (army.provinceSpots != null && !army.Paid && army.loyaute < 60)
                {
                    if(army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, army, false);
                        
                    }
                    else if(pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, army, false);
                        // The paying character is recorded as the army's treasurer after
                        // PayTroops.
                        army.Tresorier = pj;
                        break;
                    }
                    
                }
                // Coolies are topped up only while they number fewer than the army's men.
                if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army, false);
                }

                // Small armies under 8000 men need 100 Argent to levy troops. Armies under 20000
                // need 200, and because this block already runs only on turns divisible by 3, that
                // second levy happens only on turns divisible by 15. For example, on turn 15 an
                // army of 12000 with 250 Argent qualifies.
                if (army.Soldats && army.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 2 && army.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, army, false);
                }
                else if (army.Soldats && army.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 200 && army.moral > 2 && army.loyaute > 50 && GameSetUp.setup.Turn % 5 == 0)
                {
                    ActionsManager.manager.LeverTroupes(pj, army, false);
                }
            }
        }

        if (armees.Count >0)
        {
            // Only the largest army goes through the directional logic.
            UniteCombattante army = armees[0];
            Province prov = army.province;

            // The offensive target is kept unless a rule below replaces it.
            ProvinceSpots spotDestination = ai.GetDestinationOffensifSoldats(army);

            // Province and direction rules apply only when no enemy unit is adjacent to the army's
            // district.
            if(army.provinceSpots != null && !army.provinceSpots.TestIfEnemyUnitInAdjacentSpots(army.faction))
            {
                // These counts tally the non-allied districts of the army's province by their
                // located flags. A district flagged in two directions counts in both.
                int countNord=0;
                int countSud=0;
                int countEst=0;
                int countOuest=0;

                foreach( ProvinceSpots spot in prov.ListeDistricts)
                {
                    if(!spot.owner.CheckAlliance(army.faction))
                    {
                        if(spot.locatedSud == true)
                        {
                            countSud++;
                        }
                        if(spot.locatedNord == true)
                        {
                            countNord++;
                        }
                        if(spot.locatedOuest == true)
                        {
                            countOuest++;
                        }
                        if(spot.locatedEst == true)
                        {
                            countEst++;
                        }                      
                    }
                }

                // Province rules come first: in Jiangsu, retake Shanghai first and then Nanjing.
                // From Anhui or Henan the army moves east, and from Zheijiang or Shandong it moves
                // north.
                if(army.provinceSpots.province == Jiangsu && Shanghai.owner != pj.faction)
                {
                    spotDestination = ai.GetSpotTowardCapital(army.provinceSpots, army);
                }
                else if(army.provinceSpots.province == Jiangsu && Nanjing.owner != pj.faction)
                {
                    spotDestination = ai.GetSpotTowardSecondaryCity(army.provinceSpots, army);
                }
                else if(army.provinceSpots.province == Anhui || army.provinceSpots.province == Henan)
                {
                    spotDestination = ai.GetDestinationMigration(army, "Est");
                }
                else if(army.provinceSpots.province == Zheijiang)
                {
                    spotDestination = ai.GetDestinationMigration(army, "Nord");
                }
                else if(army.provinceSpots.province == Shandong)
                {
                    spotDestination = ai.GetDestinationMigration(army, "Nord");
                }
                //For Each Direction
                else if(countNord>0 && countNord >= countSud && countNord >= countEst && countNord >= countOuest)
                {
                    if(army.provinceSpots.locatedSud)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "Nord");
                    }
                    else if(army.provinceSpots.locatedOuest)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "NordEst");
                    }
                    else if(army.provinceSpots.locatedEst)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "NordOuest");
                    }
                }
                else if(countSud>0 && countSud >= countNord && countSud >= countEst && countSud >= countOuest)
                {
                    if(army.provinceSpots.locatedNord)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "Sud");
                    }
                    else if(army.provinceSpots.locatedOuest)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "SudEst");
                    }
                    else if(army.provinceSpots.locatedEst)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "SudOuest");
                    }

                }
                else if(countEst>0 && countEst>=countSud && countEst>=countNord && countEst >= countOuest)
                {
                    if(army.provinceSpots.locatedNord)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "SudEst");
                    }
                    else if(army.provinceSpots.locatedOuest)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "Est");
                    }
                    else if(army.provinceSpots.locatedSud)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "NordEst");
                    }
                }
                else if(countOuest>0 && countOuest>=countSud && countOuest>=countEst && countOuest >= countNord)
                {
                    if(army.provinceSpots.locatedNord)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "SudOuest");
                    }
                    else if(army.provinceSpots.locatedEst)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "Ouest");
                    }
                    else if(army.provinceSpots.locatedSud)
                    {
                        spotDestination = ai.GetDestinationMigration(army, "NordOuest");
                    }
                }



            }

            if(spotDestination!=null)
            {
                
                // The army falls back when the defenders at the target outnumber it more than two
                // to one, or when its morale is 1 or less. For example, 3000 men against 7000
                // enemies (more than 6000) falls back to infiltration, then to a random
                // destination if infiltration gives null.
                if(spotDestination.NumberOfEnemyMenOnSPot(pj.faction) > army.manpower*2 || army.moral <=1)
                {
                    spotDestination = ai.GetDestinationInfiltration(army);
                    if(spotDestination==null)
                    {
                        spotDestination = ai.GetRandomDestination(army);
                    }
                }
            }

            if(spotDestination != null && army!=null && army.provinceSpots != null)
            {
                
                // The army is pinned when its no-move chance exceeds its loyalty, which costs its
                // controller one Energie. It may then plunder or recruit coolies in place.
                if(army.CalculateNoMoveChances() > army.loyaute)
                {
                    army.Pinned = true;
                    army.Controller.Energie--;
                    if(army.Soldats && pj.Energie >= 1 && army.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, army, false);
                    }   
                    if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                    {
                        // The condition is checked again after the first call, so a second
                        // recruitment happens only if coolies are still below manpower and Energie
                        // remains.
                        ActionsManager.manager.RecruitCoolies(pj, army, false);
                    }    
                    if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, army, false);
                    }                 
                }
                else
                {
                    // Before moving, the first coolie recruitment needs 3 Energie and the second
                    // needs 2, which keeps some Energie for the move and the second army.
                    if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, army, false);
                    } 
                    if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, army, false);
                    } 
                    SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spotDestination, army);
                }

            }

            // The second-largest army acts only if at least one Energie is left after the first.
            if(armees.Count > 1 && pj.Energie > 0)
            {
                army = armees[1];

                // This army always starts from the offensive target, with no province or direction
                // rules, but the same outnumbered or low-morale fallback applies.
                spotDestination = ai.GetDestinationOffensifSoldats(army);

                if(spotDestination!=null)
                {
                    if(spotDestination.NumberOfEnemyMenOnSPot(pj.faction) > army.manpower*2 || army.moral <=1)
                    {
                        spotDestination = ai.GetDestinationInfiltration(army);
                        if(spotDestination==null)
                        {
                            spotDestination = ai.GetRandomDestination(army);
                        }
                    }
                }

                if(spotDestination != null && army!=null)
                {
                    if(army.CalculateNoMoveChances() > army.loyaute)
                    {
                        army.Pinned = true;
                        army.Controller.Energie--;
                        if(army.Soldats && pj.Energie >= 1 && army.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, army, false);
                        }   
                        if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army, false);
                        }    
                        if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army, false);
                            return;
                        }
                    }
                    else
                    {
                        if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army, false);
                        } 
                        SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spotDestination, army);
                    }

                }
            }
        }
        
    }
}
