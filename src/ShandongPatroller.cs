/*
 * Runs a turn for a character built around one armored train and its supporting armies. A main
 * front is taken from the first of Beijing, Kaifeng, Bengpu and Shanghai whose owner is not allied
 * with pj. When the train is on the map, manned and controlled by pj, it raises money, pays,
 * levies and then moves toward a spot chosen from the front and its current province. Next, each
 * other army, largest manpower first, may reclaim a district. On turns divisible by 7 it may also
 * pay, recruit coolies and levy. Every turn it tries to move to its offensive destination. The
 * train acts first, so its spending of Energie and Argent limits what the supporting armies can
 * do.
 */
using UnityEngine;
using System.Linq;

public class ShandongPatroller : MonoBehaviour
{
    public AIManager ai;
 
        /// <summary>
        /// The unit steered by the front table below and skipped in the supporting-army loop.
        /// </summary>
        public UniteCombattante ArmoredTrainPatrol;
        [Space(10)]
        public ProvinceSpots Beijing;
        public ProvinceSpots Shanghai;
        public ProvinceSpots Kaifeng;
        public ProvinceSpots Bengpu;
        /// <summary>
        /// Compared with the train's current province to pick a migration direction.
        /// </summary>
        [Space(10)]
        public Province Shandong;
        public Province Zhili;
        public Province Henan;
        public Province Jiangsu;
        public Province Anhui;
    
    
    
    public void Resolve(PnjManager pj)
    {
        // Stays empty when all four spots are allied; then no movement branch matches and the
        // train keeps its offensive destination.
        string MainFront="";
        
        // For example, Beijing allied and Kaifeng not allied gives "Henan", whatever Bengpu and
        // Shanghai are.
        if(Beijing.owner.CheckAlliance(pj.faction)==false)
        {
            MainFront="Zhili";
        }else
        if(Kaifeng.owner.CheckAlliance(pj.faction)==false)
        {
            MainFront="Henan";
        }else
        if(Bengpu.owner.CheckAlliance(pj.faction)==false)
        {
            MainFront="Anhui";
            
        }else
        if( Shanghai.owner.CheckAlliance(pj.faction)==false ){ MainFront="Jiangsu"; }
       
       
        //armouredtrain
         UniteCombattante armouredtrain=ArmoredTrainPatrol; 

          


          // Every train action below requires a spot, men and pj as its controller.
          if(armouredtrain.provinceSpots!=null && armouredtrain.manpower>0 && armouredtrain.Controller==pj)
         {
           //1) Reclaims districts
            if (armouredtrain.provinceSpots!=null && armouredtrain.provinceSpots.owner.CheckAlliance (armouredtrain.faction) == false && armouredtrain.provinceSpots.TestIfEnemyUnit(armouredtrain)==false && pj.Energie>=3 && armouredtrain.manpower>0)
            {
                // Needs a non-allied owner with no enemy unit and 3 Energie.
                ActionsManager.manager.ReclaimDistrict(pj,armouredtrain, false);
            }
            //2)Raise money first!
            if(pj.Argent<armouredtrain.calculatePay())
            {
                
                 //Tear down   temples
                if(armouredtrain.Paid==false && armouredtrain.provinceSpots!=null && armouredtrain.provinceSpots.tornedDownBuddistTemples==false && pj.Energie>=2 && pj.Influence>=20 && pj.Argent<500)
                {
                    ActionsManager.manager.TornDownBuddistTemple (pj,armouredtrain.provinceSpots, false);
                }

                //Send Taxe collector or Demand excemption
                    if(armouredtrain.Paid==false && armouredtrain.provinceSpots!=null && armouredtrain.provinceSpots.TaxeCollector==pj && armouredtrain.provinceSpots.vitalite>25 && pj.Energie>=2 && pj.Partisans>=15)
                    {
                        ActionsManager.manager.CollectNextyearsTaxes(pj,armouredtrain.provinceSpots,false);
                    }
                    else if(pj.Partisans<=15 && pj.Energie>0 && pj.Influence>=5) 
                    {
                        ActionsManager.manager.HandpickTrustedMen(pj,armouredtrain, false);
                    }
                
            }
             //a)Pay First Regular Forces following this Warlord
            if(pj.Energie>0 && pj.Argent>=armouredtrain.calculatePay() && armouredtrain.Paid==false)
            {
                // Even when affordable, the train is paid only if loyaute is under 50 or moral is
                // under 4; pj then becomes its Tresorier.
                if(armouredtrain.loyaute<50  || armouredtrain.moral<4)
                {
                    ActionsManager.manager.PayTroops(pj,armouredtrain, false);
                    armouredtrain.Tresorier=pj;
                }
            }
            //LEVY TROOPS
            if (armouredtrain.manpower<8000 && armouredtrain.moral>2 && armouredtrain.loyaute>50 && pj.Energie>=2 && pj.Argent>=100)
                     {
                         
                        ActionsManager.manager.LeverTroupes(pj,armouredtrain, false);
                     }

           //3)ARmoured train preferably goes to offensive district
           ProvinceSpots DestinationOff= null;
           // Default destination, overwritten by the first matching front and province branch
           // below.
           DestinationOff= ai.GetDestinationOffensifSoldats(armouredtrain);
           //armouredtrain is 
           if(MainFront=="Zhili" && armouredtrain.provinceSpots.province !=Zhili )
            {
                DestinationOff= ai.GetDestinationMigration(armouredtrain,"Nord");
            }else
            if(MainFront=="Zhili" )
            {
                DestinationOff= ai.GetSpotTowardCapital(  armouredtrain.provinceSpots,armouredtrain);
            }else
            if(MainFront=="Henan" && armouredtrain.provinceSpots.province ==Zhili )
            {
                
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"Sud");
            }else
            if(MainFront=="Henan" && armouredtrain.provinceSpots.province ==Shandong )
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"Ouest");
            }else
            if(MainFront=="Henan" && (armouredtrain.provinceSpots.province ==Anhui ||  armouredtrain.provinceSpots.province ==Jiangsu))
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"NordOuEst");
            }else
            if(MainFront=="Henan" && armouredtrain.provinceSpots.province ==Henan )
            {
                DestinationOff=  ai.GetSpotTowardCapital(  armouredtrain.provinceSpots,armouredtrain);
            }else
            if(MainFront=="Anhui" && armouredtrain.provinceSpots.province ==Henan )
            {
                
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"SudEst");
            }else
            if(MainFront=="Anhui" && armouredtrain.provinceSpots.province ==Zhili)
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"Sud");
            }else
              if(MainFront=="Anhui" && armouredtrain.provinceSpots.province ==Jiangsu)
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"Ouest");
            }else
              if(MainFront=="Anhui" && armouredtrain.provinceSpots.province ==Shandong)
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"SudOuest");
            }
            else
              if(MainFront=="Anhui" && armouredtrain.provinceSpots.province ==Anhui)
            {
                DestinationOff=  ai.GetSpotTowardCapital(  armouredtrain.provinceSpots,armouredtrain);
            }
                else
                if(MainFront=="Jiangsu" && ( armouredtrain.provinceSpots.province ==Anhui || armouredtrain.provinceSpots.province ==Henan || armouredtrain.provinceSpots.province ==Zhili))
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"SudEst");
            }
            else
              if(MainFront=="Jiangsu" && armouredtrain.provinceSpots.province ==Shandong)
            {
                DestinationOff=ai.GetDestinationMigration(armouredtrain,"SudOuest");
            }
               else
              if(MainFront=="Jiangsu" )
            {
                DestinationOff=  ai.GetSpotTowardCapital(  armouredtrain.provinceSpots,armouredtrain);
            }

                // A null destination leaves the train in place; no fallback query is made.
                if( DestinationOff!=null && armouredtrain!=null)
                {
                    // On a failed roll the train is pinned and its controller loses 1 Energie;
                    // then it either plunders (moral 2 or less) or recruits coolies, never both.
                    if(armouredtrain.CalculateNoMoveChances()>armouredtrain.loyaute)
                    {
                        armouredtrain.Pinned=true;
                        armouredtrain.Controller.Energie=armouredtrain.Controller.Energie-1; 
                        //Plunder
                        if(armouredtrain.Soldats &&  pj.Energie>=1 && armouredtrain.moral<=2)
                        {
                            ActionsManager.manager.Plunder(pj,armouredtrain, false);
                        }else  if (armouredtrain.coolies<armouredtrain.manpower && armouredtrain.Soldats && pj.Energie>=1)
                        {
                            ActionsManager.manager.RecruitCoolies (pj,armouredtrain, false);
                        }
                    }else
                    {
                        SpawnUnitsManager.manager.SpawnMovingToken(armouredtrain.provinceSpots,DestinationOff,armouredtrain);
                        }
                 }
    
              }
 

        //Supporting forces, largest first
            foreach(var troops in pj.GetListArmies().OrderByDescending(item => item.manpower).ToList())
            {
                // The train already acted above and is skipped here.
                if(troops==ArmoredTrainPatrol) continue;
                if(troops !=ArmoredTrainPatrol && troops.Soldats && troops.provinceSpots!=null && troops.provinceSpots.owner.CheckAlliance (troops.faction) == false && troops.provinceSpots.TestIfEnemyUnit(troops)==false && pj.Energie>=3 && troops.manpower>0)
                {
                    // Same reclaim rule as the train: a non-allied owner, no enemy unit, 3 Energie
                    // and some manpower.
                    ActionsManager.manager.ReclaimDistrict(pj,troops, false);
                }
            
            // True on turns 0, 7, 14 and so on; paying, coolie recruitment and levying happen only
            // on those turns.
            if( GameSetUp.setup.Turn %7 == 0 )
            {
                //a)Pay First Regular Forces following this Warlord
                if(troops.provinceSpots!=null && troops.Paid==false && troops.loyaute<60) 
                {
                    if(troops.Bandits && pj.Energie>=1 && pj.Argent>=troops.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj,troops, false);
                    }// TAkes the personnal fortun
                        else if (pj.Energie>=1 && pj.Argent>=troops.calculatePay())
                        {

                            ActionsManager.manager.PayTroops(pj,troops, false);
                            // The paying character is recorded as the army's Tresorier.
                            troops.Tresorier=pj;
                        }
                }

            //6bis Hungry
                    if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>=1)
                    {
                        
                        ActionsManager.manager.RecruitCoolies (pj,troops, false); 
                    }

                     //LEVY TROOPS
            if (troops.Soldats  && troops.manpower<5000  && pj.Energie>=2 && pj.Argent>=100 && troops.moral>3 && troops.loyaute>50)
                        {
                            
                            ActionsManager.manager.LeverTroupes(pj,troops, false);
                        }
            }
             
                 
            //3) REsolve Stuff
            //3-Bis) Crossing the river and moving to a particular location
            ProvinceSpots MigrationDestination= ai.GetDestinationOffensifSoldats(troops);
                // Movement is attempted every turn, whether or not the turn is divisible by 7.
                if(MigrationDestination!=null && troops!=null)
                {//If moving frok one province to another via a district, has to roll to see if success
                    if(troops.CalculateNoMoveChances()>troops.loyaute)
                    {
                        // A failed roll pins the army, costs its controller 1 Energie, may
                        // plunder, and allows up to two coolie recruitments.
                        troops.Pinned=true;
                        troops.Controller.Energie=troops.Controller.Energie-1; 
                        //Plunder
                        if(troops.Soldats &&  pj.Energie>=1 && troops.moral<=2)
                            {
                                ActionsManager.manager.Plunder(pj,troops, false);
                            }
                                    if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>=1)
                {
                    
                    ActionsManager.manager.RecruitCoolies (pj,troops, false); 
                }
                                    if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>=1)
                {
                    
                    ActionsManager.manager.RecruitCoolies (pj,troops, false); 
                }
                    }else
                    {
                     //7bis) Starring Defense
                        if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>1)
                        {
                            ActionsManager.manager.RecruitCoolies (pj,troops, false); 
                        }
                         
                         //No ennemy unit:moving toward
                        SpawnUnitsManager.manager.SpawnMovingToken(troops.provinceSpots,MigrationDestination,troops);
                    }
                }

            }

           
                       
        }

           
        
    
}
