/*
 * Drives a vanguard for a character sending troops from the Shaoguan jump board toward the
 * Jianghua district. Each call first sends any unit on either Shaoguan slot to Jianghua unless it
 * is pinned. It then takes the single highest-ranked army of the character, pays it and adds
 * coolies, and either moves it toward a chosen district or, if pinned, spends the turn raising or
 * training troops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;
public class GMDvanguardHunan1926 : MonoBehaviour
{
	public AIManager ai;
	public JumpBoard Shaoguan;
	public ProvinceSpots Jianghua;
	public void Resolve(PnjManager pj){
    	List<UniteCombattante> ListeUnites = pj.GetListArmies();
    	List<ProvinceSpots> ListeDistricts = pj.Localisation.ListeDistricts;
    	// Rank is a random 0 to 99 plus loyalty plus artillery, so loyal, well-gunned armies
    	// usually come first: loyalty 70 and 4 guns with a roll of 10 score 84.
    	ListeUnites = ListeUnites.OrderByDescending(item=>UnityEngine.Random.Range(0,100)+item.loyaute+item.artillerie).ToList();

    	if(Shaoguan.Armee1Token.unit!=null)
    	{
    		
    		// A jump-board unit leaves when Jianghua's second slot is free or its first slot holds
    		// another faction's unit; otherwise it waits.
    		if(Jianghua.Armee2Token.unit==null || (Jianghua.Armee1Token.unit!=null && Jianghua.Armee1Token.unit.faction !=pj.faction))
    		{
    	
    			// A pinned unit stays put and costs its controller one energy.
    			if(Shaoguan.Armee1Token.unit.CalculateNoMoveChances()>Shaoguan.Armee1Token.unit.loyaute)
	    		{
	    			Shaoguan.Armee1Token.unit.Pinned = true;
					Shaoguan.Armee1Token.unit.Controller.Energie-- ;
	    		}else{
	    		SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Shaoguan, Jianghua,Shaoguan.Armee1Token.unit);
	    		}
    		}
    	
    	}
    	
    	if(Shaoguan.Armee2Token.unit!=null)
    	{
    		
    		if(Jianghua.Armee2Token.unit==null || (Jianghua.Armee1Token.unit!=null && Jianghua.Armee1Token.unit.faction !=pj.faction))
    		{
    		
    			if(Shaoguan.Armee2Token.unit.CalculateNoMoveChances()>Shaoguan.Armee2Token.unit.loyaute)
	    		{
	    				Shaoguan.Armee2Token.unit.Pinned = true;
						Shaoguan.Armee2Token.unit.Controller.Energie-- ;
	    		}else{
	    
	    			SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Shaoguan, Jianghua,Shaoguan.Armee2Token.unit);
	    		}
    		}
    	}
    	
    	
    	
    	if(ListeUnites.Count>0)
    	{
    		UniteCombattante HQ = ListeUnites[0];
    			if(HQ.Soldats)
	    		{
	    			if(HQ.Soldats)
		    		{
		    		
				    	if(pj.Energie >= 1 && pj.Argent >= HQ.calculatePay() && HQ.moral <=4 && !HQ.Paid)
				    	{
				    		ActionsManager.manager.PayTroops(pj, HQ, false);
				    		
				    	}
		    		}
	    		}
	    	
		    			if(HQ.coolies<HQ.manpower && HQ.Soldats && pj.Energie>=1)
					    	{
					    		ActionsManager.manager.RecruitCoolies(pj, HQ, false);
					    	}

                	// The destination falls back from countering an enemy to attacking, then to
                	// northward and then south-eastward migration; if all of these are null the
                	// army stays and nothing else runs.
                	ProvinceSpots destination = ai.GetDestinationContrerEnemy(HQ);
                	if(destination ==null)
                	{
                		destination = ai.GetDestinationOffensifSoldats(HQ);
                	}
                	if(destination==null)
                	{
                	destination = ai.GetDestinationMigration(HQ, "Nord");
                	}
                	if(destination==null)
                	{
                	destination = ai.GetDestinationMigration(HQ, "SudEst");
                	}
                


                	if(destination!=null)
                	{
                		if(HQ.CalculateNoMoveChances()>HQ.loyaute)
	    				{
	    					HQ.Pinned = true;
							HQ.Controller.Energie-- ;
							// A pinned army levies troops if its district can feed them, or else
							// trains when its quality is under 2; the first action taken ends the
							// call.
							if(HQ.Soldats && HQ.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
	    					{
	    						ActionsManager.manager.LeverTroupes(pj, HQ, false);
	    						return;
	    					}
							if(HQ.qualite<2&& pj.Energie>=2)
	   						{
	    						ActionsManager.manager.TrainTroops(pj, HQ, false);
	    						return;
	    					}
	    		
	    		
	    				}else{
						        	SpawnUnitsManager.manager.SpawnMovingToken(HQ.provinceSpots, destination, HQ);
	    				}
                	}
    	}

    
	}
}
