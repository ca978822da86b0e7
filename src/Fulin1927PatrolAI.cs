/*
 * Runs one turn for a character whose armies include a single rail patrol. Every army may first
 * reclaim districts, and the patrol may levy troops. Bandit units in home districts may be bought
 * out when pj has no armies, or on every seventh turn. Every fourth turn, the other armies are
 * paid if needed and sent toward the capital. Last, the patrol is paid and moved along
 * RailwaysPatrol between Guangzhou and Meizhou, turning round at each end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using System;
public class Fulin1927PatrolAI : MonoBehaviour
{
	public AIManager ai;
	[Space(5)]
	public UniteCombattante patrol;
	[Space(5)]
	public List<ProvinceSpots> RailwaysPatrol;
	/// <summary>
	/// The end the patrol is heading for. The field keeps its value between turns and changes only
	/// when the patrol stands on Guangzhou or Meizhou.
	/// </summary>
	public ProvinceSpots Terminus;
	[Space(5)]
	public ProvinceSpots Guangzhou;
	public ProvinceSpots Meizhou;
	[Space(5)]
	public FactionManager Bandits;
	public FactionManager rebels;
	public FactionManager Communists;
	public void Resolve(PnjManager pj)
	{
		var ListeArmees = pj.GetListArmies();
		foreach (UniteCombattante Unit in ListeArmees)
		{
			if (Unit.provinceSpots != null && Unit.provinceSpots.owner != null)
			{
				if (!Unit.provinceSpots.owner.CheckAlliance(Unit.faction))
				{
					// Reclaiming needs an owner not allied with the army's faction,
					// TestIfEnemyUnit(patrol) false for the spot, and at least 3 Energie.
					if (Unit.provinceSpots.TestIfEnemyUnit(patrol) == false && pj.Energie >= 3)
					{
						ActionsManager.manager.ReclaimDistrict(pj, Unit);
					}
				}
			}
		}
		// The patrol levies only while it holds between 1 and 10000 manpower and pj controls it.
		if (patrol.manpower > 0 && patrol.manpower <= 10000 && patrol.Controller == pj && pj.Energie >= 2 && pj.Argent >= 100)
        {
			ActionsManager.manager.LeverTroupes(pj, patrol);
		}
		// Runs when pj has no armies or on turns 7, 14, 21 and so on. Each bandit unit needs 2
		// Energie and half its pay in Argent.
		if (ListeArmees.Count <= 0 || GameSetUp.setup.Turn % 7 == 0)
		{
			var itemsToremove = new List<UniteCombattante>();
			foreach (ProvinceSpots Spot in pj.Localisation.ListeDistricts)
			{
				if (Spot.Armee1Token.unit != null && Spot.Armee1Token.unit.faction == Bandits)
				{
					itemsToremove.Add(Spot.Armee1Token.unit);
				}
				if (Spot.Armee2Token.unit != null && Spot.Armee2Token.unit.faction == Bandits)
				{
					itemsToremove.Add(Spot.Armee2Token.unit);
				}
			}
			if (itemsToremove.Count > 0)
			{
				foreach (UniteCombattante Unit in itemsToremove)
				{
					if (pj.Energie >= 2 && pj.Argent >= Unit.calculatePay() * 0.5)
					{
						ActionsManager.manager.RecruitBandits(pj, Unit);
					}
				}
			}
		}
		if(GameSetUp.setup.Turn % 4 == 0)
		{
			foreach (UniteCombattante Unit in ListeArmees)
			{
				if (Unit != patrol && Unit.provinceSpots != null)
				{
					if (Unit.provinceSpots != null && Unit.Paid == false)
					{
						if (Unit.loyaute < 50 || Unit.moral <= 3)
						{
							if (Unit.Bandits == true && pj.Energie >= 1 && pj.Argent >= Unit.calculatePay())
							{
								ActionsManager.manager.TurnIntoRegular(pj, Unit);
							}
							else if (pj.Energie >= 1 && pj.Argent >= Unit.calculatePay())
							{
								ActionsManager.manager.PayTroops(pj, Unit);
							}
						}
					}
					// The spot toward the capital comes first, with an offensive target as the
					// fallback.
					ProvinceSpots Destination = ai.GetSpotTowardCapital(Unit.provinceSpots, Unit);
					if (Destination == null)
					{
						Destination = ai.GetDestinationOffensifSoldats(Unit);
					}
					if (Destination != null && Unit != null)
					{
						//NoMove rolls and few other stuffs
						if (Unit.CalculateNoMoveChances() > Unit.loyaute)
						{
							Unit.Pinned = true;
							Unit.Controller.Energie -= 1;

							if (Unit.Soldats && pj.Energie >= 1 && Unit.moral <= 2)
							{
								ActionsManager.manager.Plunder(pj, Unit);
							}
						}
						else
						{
							if (Unit.coolies < Unit.manpower && Unit.Soldats == true && pj.Energie >= 3)
							{
								ActionsManager.manager.RecruitCoolies(pj, Unit);
							}
							SpawnUnitsManager.manager.SpawnMovingToken(Unit.provinceSpots, Destination, Unit);
						}
					}
				}
			}
		}
		if (patrol.manpower > 0 && patrol.faction == pj.faction)
		{
			///Principal Methods
			if (patrol.provinceSpots == Guangzhou)
			{
				Terminus = Meizhou;
			}
			else if (patrol.provinceSpots == Meizhou)
			{
				Terminus = Guangzhou;
			}
			if (patrol.coolies < patrol.manpower && patrol.Soldats == true && pj.Energie >= 1)
			{
				ActionsManager.manager.RecruitCoolies(pj, patrol);
			}
			if (patrol.provinceSpots != null && patrol.Paid == false)
			{
				if (patrol.loyaute < 50 || patrol.moral <= 3)
				{
					if (pj.Energie >= 1 && pj.Argent >= patrol.calculatePay())
					{
						ActionsManager.manager.PayTroops(pj, patrol);
					}
				}
			}
			// The next step comes from the current Terminus and the RailwaysPatrol spots.
			ProvinceSpots Destination = ai.GetRailPatrolDestination(patrol, Terminus, RailwaysPatrol);
			if (Destination != null)
			{
				//NoMove rolls and few other stuffs
				if (patrol.CalculateNoMoveChances() > patrol.loyaute)
				{
					patrol.Pinned = true;
					patrol.Controller.Energie -= 1;

					if (patrol.Soldats && pj.Energie >= 1 && patrol.moral <= 2)
					{
						ActionsManager.manager.Plunder(pj, patrol);
					}
					if (patrol.coolies < patrol.manpower && patrol.Soldats == true && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, patrol);
					}
					if (patrol.coolies < patrol.manpower && patrol.Soldats == true && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, patrol);
						return;
					}
				}
				else
				{
					if (patrol.coolies < patrol.manpower && patrol.Soldats == true && pj.Energie >= 3)
					{
						ActionsManager.manager.RecruitCoolies(pj, patrol);
					}
					SpawnUnitsManager.manager.SpawnMovingToken(patrol.provinceSpots, Destination, patrol);
				}
			}
		}
	}
}
