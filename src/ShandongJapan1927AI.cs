/*
 * Runs a turn for a character holding a rail corridor. Its armies retake districts owned by
 * bandits, rebels, Communists or a mystical-rebel faction. A single patrol unit shuttles along
 * RailwaysPatrol between Jinan and Qingdao. Every other army that is not in one of those two
 * cities is sent toward a secondary city. Terminus is kept between calls, so the patrol reverses
 * only after reaching an end of the line.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShandongJapan1927AI : MonoBehaviour
{
    public AIManager ai;

    [Space(5)]
    public UniteCombattante patrol;
    [Space(5)]
    public List<ProvinceSpots> RailwaysPatrol;
    public ProvinceSpots Terminus;
    [Space(5)]
    public ProvinceSpots Jinan, Qingdao;
    [Space(5)]
    public FactionManager bandits,rebels,Communists;
    public void Resolve(PnjManager pj)
     {
      var ListArmy= pj.GetListArmies();
        
        

        //Reclaims districts
         foreach(var troops in ListArmy)
        {
            // Needs an owned spot whose owner is not allied with the army, plus 3 Energie.
            if (troops.provinceSpots!=null && troops.provinceSpots.owner!=null && troops.provinceSpots.owner.CheckAlliance (troops.faction) == false && troops.provinceSpots.TestIfEnemyUnit(patrol)==false && pj.Energie>=3)
            {
                // Other non-allied owners are left alone; only these four kinds of owner are
                // reclaimed from.
                if(troops.provinceSpots.owner==bandits || troops.provinceSpots.owner==rebels || troops.provinceSpots.owner==Communists || troops.provinceSpots.owner.mysticalRebelsFaction){
                ActionsManager.manager.ReclaimDistrict(pj,troops, false);
                }
            }

        }

        // The patrol moves only while it has men and still belongs to pj's faction.
        if(patrol.manpower>0 && patrol.faction==pj.faction)
        {
            if(patrol.provinceSpots==Qingdao)
            {
                // At Qingdao it aims for Jinan and at Jinan for Qingdao; on any other spot the
                // previous Terminus is kept.
                Terminus=Jinan;
            }else
            if(patrol.provinceSpots==Jinan)
            {
                Terminus= Qingdao;
            }


            //TROOPS GOES TO ITS POSITION
                ProvinceSpots DestinationOff= ai.GetRailPatrolDestination(patrol,Terminus,RailwaysPatrol);
            
                // With a null destination the patrol does nothing further this turn.
                if( DestinationOff!=null)
                {
                    //If moving frok one province to another via a district, has to roll to see if success
                    if(patrol.CalculateNoMoveChances()>patrol.loyaute)
                    {
                        // A failed roll pins the patrol and costs its controller 1 Energie; up to
                        // two coolie recruitments follow.
                        patrol.Pinned=true;
                        patrol.Controller.Energie=patrol.Controller.Energie-1; 
                        //Plunder
                        if(patrol.Soldats &&  pj.Energie>=1 && patrol.moral<=2)
                        {
                            ActionsManager.manager.Plunder(pj,patrol, false);
                        }
                        if (patrol.coolies<patrol.manpower && patrol.Soldats && pj.Energie>=1)
                        {
                            ActionsManager.manager.RecruitCoolies (pj,patrol, false);
                        }
                        if (patrol.coolies<patrol.manpower && patrol.Soldats && pj.Energie>=1)
                        {
                            ActionsManager.manager.RecruitCoolies (pj,patrol, false);
                        }
                    }else
                    {
                        if (patrol.coolies<patrol.manpower && patrol.Soldats && pj.Energie>=3)
                        {
                            ActionsManager.manager.RecruitCoolies (pj,patrol, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(patrol.provinceSpots,DestinationOff,patrol);
                    }
                
            }
      }
      
        //OTher Japanese troops stay in the city center, other cities or its district
        foreach(var troops in ListArmy)
        {
            // Armies already in Jinan or Qingdao stay there; the patrol is handled separately.
            if(troops !=patrol && troops.provinceSpots!=null && troops.provinceSpots!=Jinan && troops.provinceSpots!=Qingdao)
            {
                 ProvinceSpots DestinationOff= ai.GetSpotTowardSecondaryCity(  troops.provinceSpots,troops);
            
                if( DestinationOff!=null && troops!=null)
                {
                    //If moving frok one province to another via a district, has to roll to see if success
                    if(troops.CalculateNoMoveChances()>troops.loyaute)
                    {
                        troops.Pinned=true;
                        troops.Controller.Energie=troops.Controller.Energie-1;
                        // A pinned army takes the salute when 2 Energie remain.
                        if(pj.Energie>=2)
                        {
                            ActionsManager.manager.TaketheSalute(pj,troops, false);
                        } 
                    }else
                    {

                        //Hungry
                        if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>=3)
                        {
                            // Moving armies recruit coolies only with 3 or more Energie.
                            ActionsManager.manager.RecruitCoolies (pj,troops, false);
                        }
                     
                        SpawnUnitsManager.manager.SpawnMovingToken(troops.provinceSpots,DestinationOff,troops);
                    }
                } 
            }
        }
    }
}
