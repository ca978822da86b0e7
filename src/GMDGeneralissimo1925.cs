/*
 * Runs one turn of decisions for a character whose armies centre on the CantonSpot district, and
 * is called with that character through Resolve. It first tallies the character's own armies in
 * Canton. It then gathers the faction's field armies that the character commands, or that belong
 * to a controller flagged HorsJeu, and takes them through staged actions. These are district
 * reclaiming on every call, recruitment, pay and equipment every fourth turn, training and
 * political work every sixth turn, and then movement kept inside Canton's province. The last steps
 * may denounce the protector faction by telegram and pull money from the faction's richest member,
 * while countturns carries the number of finished calls and gates some branches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;
public class GMDGeneralissimo1925 : MonoBehaviour
{
	public AIManager ai;
	public FactionManager Bandits;
	bool CantonMenace;
	public ProvinceSpots CantonSpot;
    public FactionManager ChenJiongming;
    public FactionManager DengBenYin;
    public FactionManager TangJiyao;
    public FactionManager Protectors;
    
    public UniteCombattante GarnisonCanton;
    
    public ProvinceSpots Chaozhou;
    public ProvinceSpots Shantou;
    /// <summary>
    /// Incremented once at the end of each Resolve call, so it counts finished calls; movement uses
    /// countturns &lt; 5 to favour north-east migration early, and the telegram step needs it above
    /// 2.
    /// </summary>
    public int countturns;
    // Start is called before the first frame update
    void Start()
    {
    }

	/// <summary>
	/// Order matters here: the Canton tallies are taken before any army moves, so every movement
	/// case and the telegram step below see the garrison as it stood at the start of the call.
	/// </summary>
	public void Resolve(PnjManager pj){
    	//liste des armées dans Canton:
    	int counterinDistrict = 0;
    	// pminCanton sums the manpower of the character's armies in Canton's two slots; elite
    	// records whether any of them has morale 4 or more.
    	int pminCanton = 0;
    	bool elite = false;
    	
    	
    	if(CantonSpot.Armee1Token.unit!=null)
    	{
    	// Membership is judged by the controller's subfaction, so an army of the same faction but
    	// another subfaction is not counted.
    	if(CantonSpot.Armee1Token.unit.Controller.subfaction==pj.subfaction)
    		{
    			counterinDistrict++;
    			pminCanton += CantonSpot.Armee1Token.unit.manpower;
    			if(CantonSpot.Armee1Token.unit.moral>=4)
    			{
    				elite = true;
    			}
    		}
    	}
    	
    	if(CantonSpot.Armee2Token.unit!=null)
    	{
    	if(CantonSpot.Armee2Token.unit.Controller.subfaction==pj.subfaction)
    		{
    			counterinDistrict++;
    			pminCanton += CantonSpot.Armee2Token.unit.manpower;
    			if(CantonSpot.Armee2Token.unit.moral>=4)
    			{
    				elite = true;
    			}
    		}
    	}
    	// Set when either Canton slot holds a unit whose controller belongs to the Protectors
    	// faction; it is only read by the telegram step near the end.
    	bool ProtectorsinCanton = false;
    	
    	if(CantonSpot.Armee1Token.unit!=null)
    	{
	    	if(CantonSpot.Armee1Token.unit.Controller.faction ==Protectors)
	    	{
	    	ProtectorsinCanton = true;
	    	}
    	}
    	
    	if(CantonSpot.Armee2Token.unit!=null)
    	{
	    	if(CantonSpot.Armee2Token.unit.Controller.faction ==Protectors)
	    	{
	    	ProtectorsinCanton = true;
	    	}
    	}
    	
    	
    	// Candidate armies are on the map, have men left, and are commanded by this character or
    	// by a controller flagged HorsJeu, so the armies of those controllers are driven here too.
    	List<UniteCombattante> ListeUnites = new List<UniteCombattante>();
    	foreach(UniteCombattante hq in  pj.faction.GetListFactionArmies()){
    		if(hq.provinceSpots!=null)
    		{
	    		if(hq.manpower>0)
	    		{
	    			if(hq.Controller!=null)
	    			{
	    				if(hq.Controller==pj||hq.Controller.HorsJeu)
	    				{
	    					ListeUnites.Add(hq);
	    				}
	    			}
	    		}
    		}
    	}
    	
    	// Every third turn the strongest armies act first; otherwise each army draws one random
    	// key from 1 to 9, which gives a rough shuffle in which ties keep their list order.
    	if(GameSetUp.setup.Turn%3==0)
    		{
    		ListeUnites = ListeUnites.OrderByDescending(item=>item.manpower).ToList();
    		}else{
    		ListeUnites = ListeUnites.OrderByDescending(item=>UnityEngine.Random.Range(1,10)).ToList();
    		}
    	
	    	// Reclaims the district an army stands on when the district's owner is not allied with
	    	// the army's faction and no enemy unit is present; Energie is read again for each
	    	// army, so actions stop once it falls below 3.
	    	foreach(UniteCombattante HQ in ListeUnites)
	    	{
	    	if(HQ.Soldats)
	    		{
	    			if(HQ.provinceSpots!=null)
	    			{
	    				if(!HQ.provinceSpots.owner.CheckAlliance(HQ.faction))
	    				{
	    					if(!HQ.provinceSpots.TestIfEnemyUnit(HQ))
	    					{
				    			if(pj.Energie>=3)
					    		{
					    			if(HQ.manpower>0)
					    			{
					    				ActionsManager.manager.ReclaimDistrict(pj, HQ, false);
					    			}
					        	} 	
					    	}
					    }
				    }
			    }
	    	}
    	
    	
    	
    	// Runs every fourth turn, and only while the character has at most four candidate armies.
    	if(GameSetUp.setup.Turn%4==0 && ListeUnites.Count <=4)
    		{
    			
    			// A second army is raised in Canton only when the faction owns it, its second slot
    			// is empty and there are at most two candidates; the influence cost grows with the
    			// army count, so 2 armies need 300 influence.
    			if(CantonSpot.owner == pj.faction&&(CantonSpot.Armee2Token.unit==null && ListeUnites.Count <= 2))
    			{
    				//Spawn 2nd Army
    				if(pj.Influence>=100*pj.GetListArmies().Count+100 && pj.Energie>=4 && pj.Argent >=500)
    				{
    					ActionsManager.manager.CreateArmy(pj,CantonSpot, false);
    				}
    			}
    		
    		// Gathers bandit units from either slot of every district in the character's region;
    		// the first one affordable at half its pay is recruited, and the break limits this to
    		// one per turn.
    		List < UniteCombattante> Brigands = new List<UniteCombattante>();
    		foreach( ProvinceSpots pv in pj.Localisation.ListeDistricts)
    		{
    			if(pv.Armee1Token.unit!=null)
    			{
    				if(pv.Armee1Token.unit.faction == Bandits)
    				{
    				Brigands.Add(pv.Armee1Token.unit);
    				}
    			}
    			
    			if(pv.Armee2Token.unit!=null)
    			{
    				if(pv.Armee2Token.unit.faction == Bandits)
    				{
    				Brigands.Add(pv.Armee2Token.unit);
    				}
    			}
    		}
    		
    		if(Brigands.Count>0)
    			{
    				foreach(UniteCombattante hq in Brigands)
    				{
    					if(pj.Energie >=2 && pj.Argent >= hq.calculatePay()*0.5)
    					{
    						ActionsManager.manager.RecruitBandits(pj, hq, false, false);
    						break;
    					}
    				}
    				
    			}
    		}
    	
    	// Upkeep pass over every faction army in random order, including armies that are not in
    	// ListeUnites.
    	if(GameSetUp.setup.Turn%4==0)
    		{
    	
	    	foreach(UniteCombattante HQ in pj.faction.GetListFactionArmies().OrderByDescending(item=>UnityEngine.Random.Range(1,10)).ToList())
	    	{
	    	if(HQ.provinceSpots!=null)
	    		{
	    			// Unpaid armies under 60 loyalty are either turned from bandits into regulars
	    			// or paid. Both branches need the same energy and the full pay, so a bandit
	    			// army that cannot be afforded gets neither; Tresorier records who paid.
	    			if(!HQ.Paid && HQ.loyaute < 60)
	    			{
		    			if(HQ.Bandits && pj.Energie>=1 && pj.Argent >= HQ.calculatePay())
				    		{
				    			
				    			ActionsManager.manager.TurnIntoRegular(pj, HQ, false);
				    			
				    		}else if(pj.Energie >= 1 && pj.Argent >=HQ.calculatePay() )
				    		{
				    			ActionsManager.manager.PayTroops(pj, HQ, false);
				    			HQ.Tresorier = pj;
				    		}
		    		}
	    		}
		    		
		    		if(HQ.Soldats)
		    		{
							// Levies go to loyal, steady armies under 10000 men; the Canton
							// garrison gets a looser second chance, up to 14000 men with morale 3
							// and loyalty above 30.
							if(HQ.manpower<10000 && pj.Energie>=2 && pj.Argent>=100 && HQ.moral >3 && HQ.loyaute > 50)
				    		{
					    			ActionsManager.manager.LeverTroupes(pj, HQ, false);
				    		}else if(HQ.provinceSpots!=null)
				    		{
				    			if(HQ.provinceSpots==CantonSpot)
				    			{
				    				if(HQ.manpower < 14000 && pj.Energie>=2 && pj.Argent>=100 && HQ.moral >=3 && HQ.loyaute > 30)
						    		{
						    			ActionsManager.manager.LeverTroupes(pj, HQ, false);
						    			
						    		}
				    			}
				    		}
					    	
			    			// Coolies are recruited whenever an army has fewer coolies than men.
			    			if(HQ.coolies<HQ.manpower && pj.Energie>=1)
						    	{
						    		ActionsManager.manager.RecruitCoolies(pj, HQ, false);
						    	}
			    		}
				    		
					    	// The faction's whole rifle stock goes to the first army in this
					    	// random order that has more men than guns, and the stock is then
					    	// zeroed, so armies later in the order get nothing this turn.
					    	if(HQ.manpower > HQ.guns)
					    	{
					    		HQ.guns+=pj.faction.Armes;
					    		pj.faction.Armes = 0;
					    	}
					    	
					    	// Machine guns and artillery pass in full to the first army with over
					    	// 1000 men, loyalty above 50 and morale above 2; this check runs for
					    	// every army, soldiers or not.
					    	if(HQ.manpower >1000 && HQ.loyaute > 50 && HQ.moral > 2)
					    	{
					    			HQ.mitrailleuses+= pj.faction.mitrailleuses;
									pj.faction.mitrailleuses = 0;
									
									HQ.artillerie+=pj.faction.artillerie;
									pj.faction.artillerie =0;
					    		
					    	}
	    		}
    		}
    		// Every sixth turn each soldier army in ListeUnites gets at most one improvement from
    		// the chain below.
    		if(GameSetUp.setup.Turn%6==0)
    		{
		    	foreach(UniteCombattante HQ in ListeUnites)
		    	{
		    		if(HQ.Soldats)
		    		{
		    			// Units merge when both slots of the army's district hold CitizenSoldiers
		    			// under one controller; the break ends the whole loop, so no later army
		    			// trains or builds sections that turn.
		    			if(HQ.nomUsage == "CitizenSoldiers" && HQ.provinceSpots != null&& HQ.provinceSpots.Armee1Token.unit !=null && HQ.provinceSpots.Armee2Token.unit !=null)
		    			{
		    				if(HQ.provinceSpots.Armee1Token.unit.Controller == HQ.provinceSpots.Armee2Token.unit.Controller
		    				&& HQ.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers"
		    				&& HQ.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers"
		    				&& pj.Energie>=2
		    				&& pj.Influence>=10)
		    				{
		    					ActionsManager.manager.MergeUnits(pj,HQ, false, true);
		    					break;
		    				}
		    			}
		    			
		    			// Priority chain: training below quality 1, then Dare-to-Die for armies
		    			// with a propaganda section and morale 6 or more, then picking trusted men
		    			// while partisans are under 20, then a political department, then the
		    			// propaganda and administration sections that require it.
		    			if(HQ.qualite <1 && pj.Energie >= 2)
			    		{
							ActionsManager.manager.TrainTroops(pj,HQ, false);
			    		}else if((!HQ.DareToDie) && HQ.PropagandaSection && HQ.moral>=6 && pj.Energie>=2 && pj.Influence >=5)
			    		{
							ActionsManager.manager.DareToDie(
							pj, HQ, false);
			    		}
			    		else if(pj.Partisans<20 && pj.Energie>0 && pj.Influence >=5)
			    		{
			    			ActionsManager.manager.HandpickTrustedMen(pj, HQ, false);
			    		}
			    		else if(!HQ.DepartementPolitique && 
			    				pj.Energie>=2 && 
			    				pj.Influence>=5 && 
			    				pj.Partisans>=5)
			    		{
				    		ActionsManager.manager.PoliticalDpt(pj, HQ, false);
			    		}
			    		else if(HQ.DepartementPolitique && 
			    				!HQ.PropagandaSection && 
			    				pj.Energie>=2 && 
			    				pj.Influence>=5 && 
			    				pj.Partisans>=15)
			    		{
				    		ActionsManager.manager.PropagandaSection(pj, HQ, false);
			    		}
			    		else if(HQ.DepartementPolitique && 
			    				!HQ.AdministrativeSection && 
			    				pj.Energie>=2 && 
			    				pj.Influence>=15 && 
			    				pj.Partisans>=20)
			    		{
				    		ActionsManager.manager.AdministrationSection(pj, HQ, false);
			    		}

		    		}
		    		
		    		
		    	}
		    	
		    	
		    	// The list is rebuilt with the same filter and ordering, so that movement works on
		    	// the armies as they stand after the sixth-turn actions; on other turns the
		    	// earlier list is reused.
		    	ListeUnites = new List<UniteCombattante>();
    	foreach(UniteCombattante hq in  pj.faction.GetListFactionArmies()){
    		if(hq.provinceSpots!=null)
    		{
	    		if(hq.manpower>0)
	    		{
	    			if(hq.Controller!=null)
	    			{
	    				if(hq.Controller==pj||hq.Controller.HorsJeu)
	    				{
	    					ListeUnites.Add(hq);
	    				}
	    			}
	    		}
    		}
    	}
    	
    	if(GameSetUp.setup.Turn%3==0)
    		{
    		ListeUnites = ListeUnites.OrderByDescending(item=>item.manpower).ToList();
    		}else{
    		ListeUnites = ListeUnites.OrderByDescending(item=>UnityEngine.Random.Range(1,10)).ToList();
    		}
		    	
		    	
    		}	
			
	    	// Movement pass: each army takes its destination from the first case that applies, and
	    	// that destination is then kept within Canton's province.
	    	foreach(UniteCombattante HQ in ListeUnites)
	    	{
	    		        Debug.Log("UNITE GMD="+HQ);
						// Default destination only; every branch of the case chain below
						// overwrites it.
						ProvinceSpots destination = ai.GetDestinationMigration(HQ, "Est");
		                Debug.Log("CAS 0 "+destination+" à canton il y a "+CantonSpot.GetListUnitsOnSpot().Count.ToString()+" unités");
		                
		                // Random value from 1 to 10; values 5 to 10, six of the ten, choose
		                // north-east migration in case C.
		                int ee = UnityEngine.Random.Range(1,11);

							// When Canton holds exactly one of the character's armies, that army
							// stays (destination null) unless the second slot is occupied and it
							// has over 12000 men. When none is there, every army heads toward the
							// capital.
							if(HQ.provinceSpots!=null && HQ.provinceSpots == CantonSpot && counterinDistrict == 1)
							{
			                if(CantonSpot.Armee2Token.unit!=null&& HQ.manpower > 12000)
			                	{
			                		destination = ai.GetDestinationOffensifSoldats(HQ);
			                		Debug.Log("CAS A");
			                	}else{
			                		destination = null;
			                	}
								
							}else if(counterinDistrict <= 0)
							{
								destination = ai.GetSpotTowardCapital(HQ.provinceSpots, HQ);
								Debug.Log("CAS B à canton il y a "+CantonSpot.GetListUnitsOnSpot().Count.ToString()+" unités");
							}
							else if(GameSetUp.setup.Turn%3==0 &&HQ.manpower > 5000)
							{
								if(ee >= 5 || countturns < 5)
								{
									destination = ai.GetDestinationMigration(HQ, "NordEst");
									Debug.Log("CAS C");
								}else{
									destination = ai.GetDestinationOffensifSoldats(HQ);
									Debug.Log("CAS D");
								}
							}
							else if(!Shantou.owner.CheckAlliance(pj.faction) && HQ.manpower > 5000)
							{
								destination = ai.GetSpotTowardSecondaryCity(HQ.provinceSpots, HQ);
								Debug.Log("CAS E");
							}else if(HQ.manpower<3000)
							{
								destination = ai.GetDestinationInfiltration(HQ);
								Debug.Log("CAS F");
							}else{
								destination = ai.GetDestinationOffensifSoldats(HQ);
								Debug.Log("CAS G à canton il y a "+CantonSpot.GetListUnitsOnSpot().Count.ToString()+" unités");
							}
						

						if(destination == CantonSpot)
						{
							Debug.Log("<color=purple><b>CAS CANTON</b></color> "+HQ+" moving from "+HQ.provinceSpots+" à canton il y a "+CantonSpot.GetListUnitsOnSpot().Count.ToString()+" unités");
						}

						// Any destination outside Canton's province is dropped, so this code never
						// moves an army out of that province.
						if(destination != null)
						{
							if(destination.province != CantonSpot.province)
							{
								destination = null;
							}
						}
						

						if(destination!=null && HQ!=null )
						{
							// An army is pinned when its no-move chance beats its loyalty; the
							// energy is taken from the army's own controller, which may be a
							// HorsJeu member rather than pj.
							if(HQ.CalculateNoMoveChances()>HQ.loyaute)
							{
								//pinned
								HQ.Pinned = true;
								HQ.Controller.Energie-- ;
								if(HQ.Soldats)
								{


									// A pinned, demoralised army plunders unless it sits in Canton
									// or Shantou; coolie recruiting is tried twice, and the second
									// try acts only if coolies are still short.
									if(pj.Energie >= 1 && HQ.moral <= 2 && HQ.provinceSpots != CantonSpot
									&& HQ.provinceSpots != Shantou)
									{
										ActionsManager.manager.Plunder(pj, HQ, false);
									}

									if(HQ.coolies<HQ.manpower && HQ.Soldats && pj.Energie>=1)
						    	{
						    		ActionsManager.manager.RecruitCoolies(pj, HQ, false);
						    	}


						    	if(HQ.coolies<HQ.manpower && HQ.Soldats && pj.Energie>=1)
						    	{
						    		ActionsManager.manager.RecruitCoolies(pj, HQ, false);
						    	}
								}
								
								
							}else{

								// A moving army recruits coolies only when 3 energy is on hand,
								// which leaves a reserve, and then the moving token is spawned
								// toward its destination.
								if(HQ.coolies<HQ.manpower && HQ.Soldats && pj.Energie>=3)
						    	{
						    		ActionsManager.manager.RecruitCoolies(pj, HQ, false);
						    	}
						    
								
								SpawnUnitsManager.manager.SpawnMovingToken(HQ.provinceSpots, destination, HQ);
							}
						}
	    	}

	    	// Denounces the protector faction by circular telegram when pj's faction is allied
	    	// with it, pj holds Canton with at least 12000 men including a morale-4 army, more
	    	// than two calls have passed, and a Protectors unit shares Canton.
	    	if(pj.faction.CheckAlliance(SetUpAssociations.setup.factionGMDprotectors)
	    		&& counterinDistrict > 0
	    		&& pminCanton >= 12000)
	    	{
	    		if(elite
	    			&& countturns > 2)
	    		{
	    			if(ProtectorsinCanton)
		    		{
		    			ActionsManager.manager.CircularTelegramCondemn(pj, SetUpAssociations.setup.factionGMDprotectors, false);
		    		}
	    			
	    		}
	    	}



	    	
	    	// Set when any army in the most recently built ListeUnites is unpaid.
	    	bool unpaid = false;

	    	foreach(UniteCombattante HQ in ListeUnites)
	    	{
	    		if(!HQ.Paid)
	    		{
	    			unpaid = true;
	    			break;
	    		}
	    	}

	    	if(pj.Argent<100)
	    	{

		    	// A character under 100 money who has unpaid armies or fewer than 5000 soldiers
		    	// takes 20% of the money and 10% of the influence of the faction's richest member,
		    	// both floored: 1234 money and 57 influence give 246 and 5.
		    	if(unpaid || pj.GetNumberOfSoldiers() < 5000)
		    	{
			    	PnjManager RichestCharacter = pj.faction.GetRichestFactionCharacter();
	            	if(RichestCharacter !=null)
	            	{
	            		if(RichestCharacter != pj)
	            		{
	            			int MoneyToGive = (int)Mathf.Floor(RichestCharacter.Argent*0.2f);
	            			pj.Argent += MoneyToGive;
	            			RichestCharacter.Argent -= MoneyToGive;
	            			int InfluenceToGive = (int)Mathf.Floor(RichestCharacter.Influence*0.1f);
	            			pj.Influence +=InfluenceToGive;
	            			RichestCharacter.Influence -=InfluenceToGive;
	            		}
	            	}
		    	}
	        
    		}

	    	countturns++;

	    

    }


	// Update is called once per frame
	void Update()
	{

	}
}
