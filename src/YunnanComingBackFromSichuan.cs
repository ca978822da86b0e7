/*
 * Runs one AI turn for pj's faction, routing an army from Sichuan south and from Guizhou or
 * Guangxi west, then toward the capital in Yunnan while Kunming is not allied. Armies are shuffled
 * by a random score weighted by loyalty and artillery, used to reclaim districts, and every fifth
 * turn one army picked by ai gets upkeep. The top-scored army is then given a destination from
 * province- and turn-based rules, with fallbacks, and is either pinned or moved.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class YunnanComingBackFromSichuan : MonoBehaviour
{
	public AIManager ai;
	/// <summary>
	/// Whether this district's owner is allied with pj decides which routing branches apply.
	/// </summary>
	public ProvinceSpots Kunming;
	public Province Sichuan;
	public Province Yunnan;
	public Province Guizhou;
	public Province Guangxi;

	public void Resolve(PnjManager pj)
	{

		List<UniteCombattante> armies = pj.GetListArmies();

		// Score is 0–99 random plus loyalty plus artillery, highest first, so armies[0] changes
		// from turn to turn but favours loyal, well-armed armies.
		armies = armies.OrderByDescending(item => UnityEngine.Random.Range(0, 100) + item.loyaute  + item.artillerie).ToList();

		UniteCombattante comm = ai.PickArmyInList(armies);


		foreach(UniteCombattante uc in armies)
		{
			if(uc.provinceSpots != null && !uc.provinceSpots.owner.CheckAlliance(uc.faction) && !uc.provinceSpots.TestIfEnemyUnit(uc) && pj.Energie >= 3 && uc.manpower > 0)
			{
				// On every third turn districts can be retaken anywhere; on other turns only
				// inside Yunnan.
				if(GameSetUp.setup.Turn%3 == 0)
				{
					ActionsManager.manager.ReclaimDistrict(pj, uc, false);
				} 

				else if(uc.province == Yunnan)
				{
					ActionsManager.manager.ReclaimDistrict(pj, uc, false);
				} 
			}
		}

		if(armies.Count > 0)
		{
			if(GameSetUp.setup.Turn%5 == 0)
			{
				if(armies.Count > 0 && comm != null && comm.manpower > 0)
				{
					if(comm.coolies < comm.manpower && comm.Soldats && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, comm, false);
					}
					else if(comm.Soldats && comm.manpower <= 10000 && pj.Energie >= 2 && pj.Argent >= 100)
					{
						ActionsManager.manager.LeverTroupes(pj, comm, false);
					}

					// Only one of plunder, pay, taking the salute or training runs per fifth turn,
					// in that order. The separate TrainTroops below can add a second training.
					if(comm.Soldats && pj.Energie >= 1 && comm.moral <= 2 && comm.province != Yunnan)
					{
						ActionsManager.manager.Plunder(pj, comm, false);
					}

					else if(comm.Soldats && pj.Energie >= 1 && pj.Argent >= comm.calculatePay() && comm.moral <= 3 && !comm.Paid)
					{
						ActionsManager.manager.PayTroops(pj, comm, false);
					}

					else if(comm.loyaute <= 20 && pj.Energie >= 2)
					{
						ActionsManager.manager.TaketheSalute(pj, comm, false);
					}

					else if(comm.Soldats && comm.qualite < 2 && pj.Energie >= 2)
					{
						ActionsManager.manager.TrainTroops(pj, comm, false);
					}

					if(comm.Soldats && comm.qualite < 2 && pj.Energie >= 2)
					{
						ActionsManager.manager.TrainTroops(pj, comm, false);
					}
				}
			}
			else
			{
				Debug.Log("<color=white><b>NORMAL CASE </b></color> TURN "+GameSetUp.setup.Turn+" PJ:"+pj);		
			}

			ProvinceSpots destin = null;

			if(armies.Count > 0)
			{

				// Movement uses the top-scored army, not the one picked by ai for upkeep.
				comm = armies[0];

				destin = ai.GetDestinationOffensifSoldats(comm);
			}

			if(comm != null)
			{			
				if(comm.loyaute < 50)
				{
					if(comm.Soldats && pj.Energie >= 1 && pj.Argent >= comm.calculatePay() && !comm.Paid)
					{
						ActionsManager.manager.PayTroops(pj, comm, false);
					}

					else if (comm.Soldats && pj.Energie >= 1 && comm.moral <= 2)
					{
						ActionsManager.manager.Plunder(pj, comm, false);
					}
				}

				// Until turn 374, armies in Sichuan head south whatever Kunming's owner. After
				// that they head south-west only while Kunming is not allied. Armies in Guizhou or
				// Guangxi head west until turn 370, or later while Kunming is not allied.
				if(comm.province == Sichuan && GameSetUp.setup.Turn <= 374)
				{
					destin = ai.GetDestinationMigration(comm, "Sud");
				} 

				else if(!Kunming.owner.CheckAlliance(pj.faction) && comm.province == Sichuan)
				{
					destin = ai.GetDestinationMigration(comm, "SudOuest");
					Debug.Log("<color=white><b>CASE A </b></color> UNIT "+comm+" DESTINATION :"+destin);
				}

				else if((!Kunming.owner.CheckAlliance(pj.faction) || GameSetUp.setup.Turn <= 370) && (comm.province == Guizhou || comm.province == Guangxi))
				{
					destin = ai.GetDestinationMigration(comm, "Ouest");
					Debug.Log("<color=white><b>CASE B </b></color> UNIT "+comm+" DESTINATION :"+destin);
				}
				else if(!Kunming.owner.CheckAlliance(pj.faction) && comm.province == Yunnan)
				{
					destin = ai.GetSpotTowardCapital(comm.provinceSpots, comm);
					Debug.Log("<color=white><b>CASE C </b></color> UNIT "+comm+" DESTINATION :"+destin);
				}

				// If no route was found, even turns try an offensive destination, then a
				// counter-enemy destination, then offensive again.
				if(destin == null && GameSetUp.setup.Turn%2 == 0)
				{
					destin = ai.GetDestinationOffensifSoldats(comm);
					Debug.Log("turn "+GameSetUp.setup.Turn+" <color=green>CASE D</color> chosen unit "+comm);
				}

				if(destin == null)
				{
					destin = ai.GetDestinationContrerEnemy(comm);
					Debug.Log("turn "+GameSetUp.setup.Turn+" <color=green>CASE E</color> chosen unit "+comm);
				}

				if(destin == null)
				{
					destin = ai.GetDestinationOffensifSoldats(comm);
					Debug.Log("turn "+GameSetUp.setup.Turn+" <color=green>CASE F</color> chosen unit "+comm);
				}

				Debug.Log("DESTINATION: "+destin);

				if(destin != null && comm != null)
				{
					int calculateMove_ = comm.CalculateNoMoveChances();

					// Same pin test as for movement elsewhere: a no-move chance above loyalty pins
					// the army and costs its controller 1 Energie.
					if(calculateMove_ > comm.loyaute)
					{
						comm.Pinned = true;
						comm.Controller.Energie--;

						if(comm.Soldats && pj.Energie >= 1 && comm.moral <= 2 && comm.province != Guizhou)
						{
							ActionsManager.manager.Plunder(pj, comm, false);
						}

						if(comm.coolies < comm.manpower && comm.Soldats && pj.Energie >= 1)
						{
							ActionsManager.manager.RecruitCoolies(pj, comm, false);
						}

						if(comm.coolies < comm.manpower && comm.Soldats && pj.Energie >= 1)
						{
							ActionsManager.manager.RecruitCoolies(pj, comm, false);
						}

						Debug.Log("turn "+GameSetUp.setup.Turn+" <color=red>CASE PINNED</color> chosen unit "+comm+"loyalty "+comm.loyaute);

					}
					else
					{
						if(comm.coolies < comm.manpower && comm.Soldats && pj.Energie >= 3)
						{
							ActionsManager.manager.RecruitCoolies(pj, comm, false);
						}

						if(comm.coolies < comm.manpower && comm.Soldats && pj.Energie >= 2)
						{
							ActionsManager.manager.RecruitCoolies(pj, comm, false);
						}

						// Sends the army from its current district toward the chosen destination.
						SpawnUnitsManager.manager.SpawnMovingToken(comm.provinceSpots, destin, comm);
						Debug.Log("SPAWN AND MOVE "+destin);
					}
				}
				else
				{
					Debug.Log("DESTINATION OU UNIT NULLE "+destin+" "+comm);
				}

			}
		}
	}
}
