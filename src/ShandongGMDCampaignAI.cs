/*
 * Runs one turn for a warlord character's armies. Up to and including turn 858 the whole turn is
 * handed to GiantArmySurvivalAI_AI. After that, the armies are ordered and each one goes through
 * these steps in order: reclaiming, levying, paying or plundering, coolie recruitment, movement, a
 * second levy and training. Every step is gated on pj's Energie and Argent as they stand at that
 * moment, so armies handled early can use up what later armies would need. The Raider flag is
 * shared across the loop, so money is skimmed from the richest other faction character at most
 * once per call. A character with no armies instead tries to recruit Bandits-faction units found
 * in its location's districts.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ShandongGMDCampaignAI : MonoBehaviour
{
    /// <summary>
    /// Used only to query destination spots; every state-changing action goes through
    /// ActionsManager.manager.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Handles the entire turn while Turn is 858 or lower.
    /// </summary>
    public GiantArmySurvivalAI GiantArmySurvivalAI_AI;
    /// <summary>
    /// Compared by reference with troops.provinceSpots.province to pick a migration direction;
    /// Zhili's capitale owner also decides whether Zhili armies march on the capital.
    /// </summary>
    public Province Anhui, Jiangsu, Henan, Shandong, Zhili, Hubei, Jiangxi;
    /// <summary>
    /// A destination holding a Japan unit in either army token is swapped for an infiltration
    /// destination; Bandits units in pj's districts are recruit candidates when pj has no army.
    /// </summary>
    public FactionManager Japan,Bandits;
    public void Resolve(PnjManager pj)
     {
        // For example, at Turn 858 the delegate runs and this method returns at once; at Turn 859
        // the logic below runs.
        if(GameSetUp.setup.Turn <= 858)
        {
            GiantArmySurvivalAI_AI.Resolve(pj);
            return;
        }

        var ListArmy= pj.GetListArmies();
        
        //0)Randomly sort ListArmyRegulars eitheir by loyalty+guns or just plain random order, such as the warlord can manage to support both  good guns and loyal troops
        if(GameSetUp.setup.Turn%2==0)
        {
            // On even turns the army with the highest loyaute plus artillerie acts first and gets
            // first claim on Energie and Argent; for example, 60+5=65 goes before 50+10=60.
            ListArmy=ListArmy.OrderByDescending(item => item.loyaute+item.artillerie).ToList();
        }
        else
        {
            // On odd turns each army gets a random key from 1 to 10 (the integer Range upper bound
            // is exclusive), so the order is shuffled and ties are common.
            ListArmy=ListArmy.OrderByDescending(item => Random.Range(1,11)).ToList();
        }
        //Loot Richest Fac Character
        bool Raider=false;
        // Steps for one army all finish before the next army starts, so the order chosen above
        // decides who gets resources.
        foreach(var troops in ListArmy)
        {
            
            //1) Reclaims districts
            if (troops.provinceSpots!=null && troops.provinceSpots.Desert==false && troops.provinceSpots.owner.CheckAlliance (troops.faction) == false && troops.provinceSpots.TestIfEnemyUnit(troops)==false && pj.Energie>=3 && troops.manpower>0)
            {
                // Needs a non-desert spot owned by a non-ally faction with no enemy unit, plus 3
                // Energie and some manpower.
                ActionsManager.manager.ReclaimDistrict(pj,troops, false);
            }
            

                //LEVY TROOPS
            if (troops.Soldats && troops.manpower<2000  && pj.Energie>=2 && pj.Argent>=100 && troops.moral>2 && troops.loyaute>40)
                     {
                         
                         // First levy: soldiers under 2000 manpower with moral above 2 and loyaute
                         // above 40, given 2 Energie and 100 Argent.
                         ActionsManager.manager.LeverTroupes(pj,troops, false);
                     }
            //2) PAy or Plunder their Bandit irregulars or regulars that werent paid
            if (troops.provinceSpots!=null && troops.Paid==false) 
            {
                // Only unpaid armies that are disloyal (loyaute under 50) or low on morale (moral
                // 3 or less) are handled; the chain below picks at most one of convert, pay or
                // plunder.
                if((troops.loyaute<50 )|| troops.moral<=3)
                {
                    // An affordable Bandits army is made regular instead of being paid.
                    if (troops.Bandits && pj.Energie>=1 && pj.Argent>=troops.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj,troops, false);
                    }
                     else if (pj.Energie>=1 && pj.Argent>=troops.calculatePay())
                    {

                         ActionsManager.manager.PayTroops(pj,troops, false);
                    }

                       /*    3)Plunder the Army from its pay*/
                   
                      else if(troops.moral<3)
                      {
                          // Reached only when pay cannot be afforded and moral is below 3; for
                          // example, moral 3 with too little money triggers none of the three
                          // branches.
                          ActionsManager.manager.Plunder(pj,troops, false);
                        
                         if(Raider==false)
                        {
                            PnjManager CharacterWithMostMoney=    pj.faction.GetRichestFactionCharacter();
                            // Skipped when the faction has no richest character or pj is that
                            // character.
                            if(CharacterWithMostMoney!=null && CharacterWithMostMoney!=pj)
                            {
                                // Moves 20% of the richest character's Argent, floored; for
                                // example, 1234 moves 246. The faction's total money stays the
                                // same.
                                int MoneyToGet=(int)Mathf.Floor(CharacterWithMostMoney.Argent*0.2f);
                                pj.Argent=pj.Argent+MoneyToGet;
                                CharacterWithMostMoney.Argent=CharacterWithMostMoney.Argent-MoneyToGet;
                                 Raider=true;
                            }
                        }
                      }
                }
            }

     
            // Recruits coolies while they are fewer than manpower; this costs no more than 1
            // Energie.
            if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>=1)
                {
                    
                    ActionsManager.manager.RecruitCoolies (pj,troops, false); 
                }
     
           
//TROOPS GOES TO ITS POSITION
            if(troops.provinceSpots!=null && troops.Pinned==false)
            {
                // The offensive destination is the default, replaced below according to the army's
                // current province.
                ProvinceSpots DestinationOff= ai.GetDestinationOffensifSoldats(troops);
                //move under certain circumstances
                if(troops.provinceSpots.province ==Anhui )
                {
                   // Armies in Anhui, Shandong or Jiangxi migrate "Nord"; armies in Jiangsu, Henan
                   // or Hubei migrate "NordEst".
                   DestinationOff= ai.GetDestinationMigration(troops,"Nord");
                   
                    
                }else 
                if(troops.provinceSpots.province ==Jiangsu )
                {
                   DestinationOff= ai.GetDestinationMigration(troops,"NordEst");
                   
                    
                }else 
                if(troops.provinceSpots.province ==Henan )
                {
                   DestinationOff= ai.GetDestinationMigration(troops,"NordEst");
                   
                    
                }else 
                if(troops.provinceSpots.province ==Shandong )
                {
                   DestinationOff= ai.GetDestinationMigration(troops,"Nord");
                   
                    
                }else 
                if(troops.provinceSpots.province ==Hubei )
                {
                   DestinationOff= ai.GetDestinationMigration(troops,"NordEst");
                   
                    
                }else 
                if(troops.provinceSpots.province ==Jiangxi )
                {
                   DestinationOff= ai.GetDestinationMigration(troops,"Nord");
                   
                    
                }else 
                if(troops.provinceSpots.province ==Zhili && Zhili.capitale.owner.CheckAlliance(pj.faction)==false)
                {
                    // Zhili armies head for the capital only while Zhili's capital is held by a
                    // non-ally; otherwise they keep the offensive destination.
                    DestinationOff= ai.GetSpotTowardCapital(  troops.provinceSpots,troops);
                }
                
                if(DestinationOff==null )
                {
                   
                     // Fallback whenever the offensive or migration query returned null.
                     DestinationOff=ai.GetSpotTowardCapital(  troops.provinceSpots,troops);
                    
                    
                }
                 // One reroll if either army token at the destination holds a Japan unit; the
                 // infiltration result is not checked again and may be null.
                 if( DestinationOff!=null)
                {
                    //If the destination holds Japanese troops
                    if( DestinationOff.Armee1Token.unit!=null && DestinationOff.Armee1Token.unit.faction==Japan)
                    {
                        //Pick another Destination
                        DestinationOff=  ai.GetDestinationInfiltration(troops);
                    }else
                     if( DestinationOff.Armee2Token.unit!=null && DestinationOff.Armee2Token.unit.faction==Japan)
                    {
                        //Pick another Destination
                        DestinationOff=  ai.GetDestinationInfiltration(troops);
                    }
                }
                if(DestinationOff!=null && troops!=null)
                {
                    //If moving frok one province to another via a district, has to roll to see if success
                    if(troops.CalculateNoMoveChances()>troops.loyaute)
                    {
                        // A failed roll (no-move chance above loyaute) keeps the army in place:
                        // Pinned is set, which the movement check above skips, and the controller
                        // loses 1 Energie with no lower bound.
                        troops.Pinned=true;
                        troops.Controller.Energie=troops.Controller.Energie-1; 
                        //Plunder
                        if(troops.Soldats &&  pj.Energie>=1 && troops.moral<=2)
                        {
                            ActionsManager.manager.Plunder(pj,troops, false);
                        }
                        // The identical check below runs only if coolies are still under manpower
                        // after this recruitment.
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
                        // An army that moves recruits coolies only with 3 or more Energie.
                        if (troops.coolies<troops.manpower && troops.Soldats && pj.Energie>=3)
                        {
                            ActionsManager.manager.RecruitCoolies (pj,troops, false);
                        }
                        // Movement is carried out by spawning a moving token from the current spot
                        // to the destination.
                        SpawnUnitsManager.manager.SpawnMovingToken(troops.provinceSpots,DestinationOff,troops);
                    }
                }
            }

                    //LEVY TROOPS
     if (troops.Soldats && troops.manpower<15000  && pj.Energie>=2 && pj.Argent>=100 && troops.moral>3 && troops.loyaute>50)
                     {
                         
                         // Second levy with looser size (under 15000) but stricter morale (above
                         // 3) and loyaute (above 50); an army that levied earlier can levy again.
                         ActionsManager.manager.LeverTroupes(pj,troops, false);
                     }
         else    if (troops.Soldats && troops.manpower<15000  && pj.Argent<100 && Raider==false)
                     {
                         // Reached when the levy fails and Argent is under 100; skims 10%,
                         // floored, for example 999 gives 99. It shares the Raider flag with the
                         // 20% skim.
                         PnjManager CharacterWithMostMoney=    pj.faction.GetRichestFactionCharacter();
                            if(CharacterWithMostMoney!=null && CharacterWithMostMoney!=pj)
                            {
                                int MoneyToGet=(int)Mathf.Floor(CharacterWithMostMoney.Argent*0.1f);
                                pj.Argent=pj.Argent+MoneyToGet;
                                CharacterWithMostMoney.Argent=CharacterWithMostMoney.Argent-MoneyToGet;
                                 Raider=true;
                            }
                     }

                //TRAIN

            if (troops.qualite <2 &&  pj.Energie>=2 && GameSetUp.setup.Turn %2 == 0)
            {
                  
                // Trains armies with qualite below 2 only on even turns, given 2 Energie.
                ActionsManager.manager.TrainTroops(pj,troops, false);
            }
        }
        // Bandit fallback for characters with no armies of their own.
        if(ListArmy.Count<=0)
        {
            //Bandits subordinated to this warlord
            List<UniteCombattante> Listbandits= new List<UniteCombattante>();
            // Both army token slots of every district in pj's location are scanned.
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if(spot.Armee1Token.unit!=null && spot.Armee1Token.unit.faction==Bandits)
                {
                    Listbandits.Add( spot.Armee1Token.unit);
                }
                if(spot.Armee2Token.unit!=null && spot.Armee2Token.unit.faction==Bandits)
                {
                    Listbandits.Add( spot.Armee2Token.unit);
                }
            }
            if(Listbandits.Count>0)
            {
                
                foreach( UniteCombattante hq in Listbandits)
                {
                     // Recruiting costs half the unit's pay; for example, pay 300 requires 150
                     // Argent. Energie is rechecked for each bandit.
                     if(pj.Energie>=2 && pj.Argent>=hq.calculatePay()*0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj,hq, false,false);
                    }
                }
            }
        }
        
    }
}
