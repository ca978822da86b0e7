/*
 * Runs one turn for a cavalry NPC that handles a single picked army. A unit waiting on the Irtych
 * jump board takes priority and is sent to Tarbaghatay, which ends the turn. Otherwise the picked
 * army may reclaim its district on even turns, seize livestock and receive political work. It then
 * gets a destination chosen by the province it stands in, and either moves there or is pinned.
 */
using System.Collections.Generic;
using UnityEngine;

public class RedArmyXinjiangCavalery : MonoBehaviour
{
    public AIManager ai;
    public Province Mongolie;
    public Province Xinjiang;
    [Space(5)]
    public Province Heilongjiang;
    public Province Chahaer;
    public Province Suiyuan;
    public Province Gansu;
    [Space(10)]
    public ProvinceSpots Urga;
    public ProvinceSpots Khovd;
    public ProvinceSpots Urumqi;
    public ProvinceSpots Tarbaghatay;
    public JumpBoard Irtych;

    
    
    
    /// <summary>
    /// Only the one army returned by PickArmyInList acts each call, and every other army waits.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeDArmes = pj.GetListArmies();
        Province capital = pj.Localisation;
        
        UniteCombattante arme = ai.PickArmyInList(ListeDArmes);
        
        // The move goes ahead when Tarbaghatay's second slot is empty, or when its first slot
        // holds a unit of another faction. After spawning the token the method returns, so no army
        // acts this call.
        if(Irtych.Armee1Token.unit!=null )
        {
            if (Tarbaghatay.Armee2Token.unit == null || (Tarbaghatay.Armee1Token.unit!=null && Tarbaghatay.Armee1Token.unit.faction!=pj.faction))
            {
               SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Irtych,Tarbaghatay, Irtych.Armee1Token.unit); 
               return;
            }
        }

        // Nothing further happens when no army is picked or the picked army has no spot.
        if(arme!=null && arme.provinceSpots!=null )
        {
            //ACTIONS LOCALES
            if(arme.provinceSpots==Urumqi && GameSetUp.setup.Turn % 2 == 0 && !arme.provinceSpots.owner.CheckAlliance(pj.faction) && !arme.provinceSpots.TestIfEnemyUnit(arme) && pj.Energie>=3 && arme.manpower>0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, arme);
            }
            else if (arme.provinceSpots.province == Mongolie && !arme.provinceSpots.Desert && GameSetUp.setup.Turn % 2 == 0 && !arme.provinceSpots.owner.CheckAlliance(pj.faction) && !arme.provinceSpots.TestIfEnemyUnit(arme) && pj.Energie>=3 && arme.manpower>0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, arme);
            }
            //Actions sur les unités
            if (arme.cattle < arme.manpower && arme.trucks<10)
            {
                ActionsManager.manager.SeizeLivestock(pj,arme);
            }

            if (arme.moral<=3 && pj.Energie>=2)
            {
                ActionsManager.manager.UnitPoliticalWork(pj,arme);
            }
                
                // The offensive destination is the default. The province branches below may
                // replace it. In Mongolia, when both Khovd and Urga are allied or have no owner,
                // the default is kept.
                ProvinceSpots dest = ai.GetDestinationOffensifSoldats(arme);
                //on cherche une destination en fonction de la position de l'unité
                if (arme.provinceSpots.province == Xinjiang)
                {
                    // When Urumqi has no owner, this test fails and the turn-parity branches
                    // decide the destination.
                    if (Urumqi.owner!=null && !Urumqi.owner.CheckAlliance(pj.faction))
                    {
                        dest = ai.GetSpotTowardCapital(arme.provinceSpots, arme); 
                    }
                    else if (GameSetUp.setup.Turn % 2 == 0)
                    {
                        dest = ai.GetDestinationMigration(arme, "NordEst");
                    }
                    else
                    {
                        dest = ai.GetDestinationOffensifSoldats(arme);
                    }
                }
                else if (arme.provinceSpots.province == Mongolie)
                {
                    if (Khovd.owner!=null && !Khovd.owner.CheckAlliance(pj.faction))
                    { 
                        dest = ai.GetSpotTowardSecondaryCity(arme.provinceSpots, arme);
                    }
                    else if (Urga.owner!=null && !Urga.owner.CheckAlliance(pj.faction))
                    {
                        dest = ai.GetSpotTowardCapital(arme.provinceSpots, arme);
                    }
                }
                else if (arme.provinceSpots.province == Heilongjiang)
                {
                    // In Heilongjiang the army migrates north-west on even turns and south-west on
                    // odd turns.
                    if (GameSetUp.setup.Turn % 2 == 0)
                        dest = ai.GetDestinationMigration(arme, "NordOuest");
                    else
                        dest = ai.GetDestinationMigration(arme, "SudOuest");
                }
                else if (arme.provinceSpots.province == Chahaer)
                {
                    dest = ai.GetDestinationMigration(arme, "NordOuest");
                }
                else if (arme.provinceSpots.province == Suiyuan)
                {
                    dest = ai.GetDestinationMigration(arme, "NordEst");
                }
                else if (arme.provinceSpots.province == Gansu)
                {
                    dest = ai.GetDestinationMigration(arme, "NordOuest");
                }

                


                //puis on met l'unité en mouvement 
                if (dest != null && !arme.Pinned)
                {
                    // If the no-move chance beats loyalty, the army is pinned and its controller
                    // loses one energy instead of moving. Example: a chance of 60 against loyalty
                    // 45 pins the army.
                    if (arme.CalculateNoMoveChances() > arme.loyaute)
                    {
                        arme.Pinned = true;
                        arme.Controller.Energie--;
                    }
                    else
                    {
                       SpawnUnitsManager.manager.SpawnMovingToken(arme.provinceSpots, dest, arme); 
                    }
                }
                
          
        }
    }
}
