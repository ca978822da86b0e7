/*
 * Runs one turn of decisions for a character's armies on the Fujian front, visiting the armies in
 * an order that depends on turn parity. Each army may be paid, plunder, tear down temples, collect
 * taxes, reclaim or carve out districts, recruit coolies, move, levy and train, all through
 * ActionsManager and each gated on pj's Energie, Argent, Influence or Partisans. AIManager picks
 * movement targets from the army's province and from whether pj's faction is allied with GMD. A
 * character left without armies may take money from the faction's richest member or buy out bandit
 * units in its home districts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using System;
public class Fujian1926AggressiveAI : MonoBehaviour
{
	public AIManager ai;
	public Province Fujian;
	public Province Jiangxi;
	public Province Guangdong;
	public ProvinceSpots Guangzhou;
	public ProvinceSpots Fuzhou;
	/// <summary>
	/// Alliance with this faction changes the policy: allied armies only move to spots inside
	/// Fujian, and they levy only below 8000 manpower instead of 20000.
	/// </summary>
	public FactionManager GMD;
	public FactionManager Bandits;
	public void Resolve(PnjManager pj)
	{
		var ListeArmees = pj.GetListArmies();
		// On even turns the armies with the highest loyaute plus artillerie come first; on odd
		// turns the order is shuffled. Armies earlier in the order are checked first against pj's
		// shared Energie and Argent.
		if (GameSetUp.setup.Turn % 2 == 0)
		{
			ListeArmees = ListeArmees.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
		}
        else 
		{
			// LINQ computes the key once per army, so each army gets one random value from 1 to
			// 10, and tied armies keep their original order.
			ListeArmees = ListeArmees.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
		}
		foreach (UniteCombattante Unit in ListeArmees)
		{
			if (Unit.provinceSpots != null )
			{
				if (Unit.Paid == false)
				{
					// Only unpaid armies with loyaute below 50 or moral of 3 or less are paid.
					// Bandit units are turned into regulars instead, under the same cost check.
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
			}
			///Side Actions
			if (!Unit.Paid && Unit.provinceSpots != null)
			{
				if (Unit.moral < 3)
				{
					ActionsManager.manager.Plunder(pj, Unit);
				}
				if (!Unit.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
				{
					ActionsManager.manager.TornDownBuddistTemple(pj, Unit.provinceSpots);
				}
				if (Unit.provinceSpots.TaxeCollector == pj && Unit.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
				{
					ActionsManager.manager.CollectNextyearsTaxes(pj, Unit.provinceSpots);
				}
			}
			else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
			{
				ActionsManager.manager.HandpickTrustedMen(pj, Unit);
			}
			// Reclaiming needs a non-desert spot, an owner not allied with the unit, no enemy unit
			// there and 3 Energie. Otherwise a warlord or bandit may carve a domain on its own
			// faction's spot whose tax collector is someone else.
			if (Unit.provinceSpots != null && !Unit.provinceSpots.Desert && !Unit.provinceSpots.owner.CheckAlliance(Unit.faction) && Unit.provinceSpots.TestIfEnemyUnit(Unit) == false && pj.Energie >= 3 && Unit.manpower > 0)
			{
				ActionsManager.manager.ReclaimDistrict(pj, Unit);
			}
			else if (pj.warlord || pj.bandit == true)
			{
				if (Unit.provinceSpots != null && Unit.provinceSpots.owner == pj.faction && Unit.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
				{
					ActionsManager.manager.CarveOwnDomain(pj, Unit);
				}
			}
			if (Unit.coolies < Unit.manpower && Unit.Soldats == true && pj.Energie >= 1)
			{
				ActionsManager.manager.RecruitCoolies(pj, Unit);
			}
			///Army Move
			if (Unit.provinceSpots != null && Unit.Pinned == false)
			{
				ProvinceSpots Destination = ai.GetDestinationBestSupplied(Unit);
				// In Fujian, the army heads for the capital while Fuzhou is held by a non-ally;
				// otherwise it attacks on even turns and migrates "SudOuest" on odd turns. In
				// Guangdong it attacks every third turn; otherwise it heads for the capital while
				// Guangzhou is held by a non-ally, or it migrates "Ouest". Elsewhere it attacks.
				if (Fuzhou.owner != null && !Fuzhou.owner.CheckAlliance(pj.faction) && Unit.provinceSpots.province == Fujian)
                {
                    Destination = ai.GetSpotTowardCapital(Unit.provinceSpots, Unit);
                }
                else if(!GMD.CheckAlliance(pj.faction) && Unit.provinceSpots.province == Fujian)
                {
					if (GameSetUp.setup.Turn % 2 == 0)
					{
                        Destination = ai.GetDestinationOffensifSoldats(Unit);
					}
					else Destination = ai.GetDestinationMigration(Unit,"SudOuest");
				}
				else if (!GMD.CheckAlliance(pj.faction) && Unit.provinceSpots.province == Guangdong)
				{
					if (GameSetUp.setup.Turn % 3 == 0)
					{
						Destination = ai.GetDestinationOffensifSoldats(Unit);
					}
					else if (Guangzhou.owner != null && !Guangzhou.owner.CheckAlliance(pj.faction))
					{
						Destination = ai.GetSpotTowardCapital(Unit.provinceSpots, Unit);
					}
					else Destination = ai.GetDestinationMigration(Unit,"Ouest");
				}
				else if (!GMD.CheckAlliance(pj.faction))
				{
					Destination = ai.GetDestinationOffensifSoldats(Unit);
				}
				if (!GMD.CheckAlliance(pj.faction) && Destination == null)
				{
					Destination = ai.GetDestinationMigration(Unit,"SudOuest");
				}
				if (GMD.CheckAlliance(pj.faction) && Destination != null && Destination.province != Fujian)
				{
					Destination = null;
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
						if (Unit.coolies < Unit.manpower && Unit.Soldats == true && pj.Energie >= 1)
						{
							ActionsManager.manager.RecruitCoolies(pj, Unit);
						}
						if (Unit.coolies < Unit.manpower && Unit.Soldats == true && pj.Energie >= 1)
						{
							ActionsManager.manager.RecruitCoolies(pj, Unit);
						}
					}
					else
					{
						// A moving army recruits coolies only with at least 3 Energie, a higher
						// threshold than the 1 used elsewhere.
						if (Unit.coolies < Unit.manpower && Unit.Soldats == true && pj.Energie >= 3)
						{
							ActionsManager.manager.RecruitCoolies(pj, Unit);
						}
						SpawnUnitsManager.manager.SpawnMovingToken(Unit.provinceSpots, Destination, Unit);
					}
				}
			}
			if (!GMD.CheckAlliance(pj.faction))
			{
				if (Unit.Soldats && Unit.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && Unit.moral > 3 && Unit.loyaute > 50)
				{
					ActionsManager.manager.LeverTroupes(pj, Unit);
				}
			} else
			{
				if (Unit.Soldats && Unit.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && Unit.moral > 3 && Unit.loyaute > 50)
				{
					ActionsManager.manager.LeverTroupes(pj, Unit);
				}
			}
			if (Unit.qualite < 2 && pj.Energie >= 2)
			{
				ActionsManager.manager.TrainTroops(pj, Unit);
			}
		}
		// Takes a fresh army list, so armies lost during the loop count. For example, a richest
		// member holding 1000 hands over 200 and keeps 800.
		if (pj.GetListArmies().Count <= 0 && pj.Argent < 100)
		{
			var RichestPnj = pj.faction.GetRichestFactionCharacter();
			if(RichestPnj != null && RichestPnj != pj)
            {
				int temp = Mathf.FloorToInt(RichestPnj.Argent * 0.2f);
				pj.Argent += temp;
				RichestPnj.Argent -= temp;
			}
		}
		// Uses the list taken at the start, so this runs only if pj began the turn with no armies.
		if (ListeArmees.Count <= 0)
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
					// A bandit unit with pay 300 needs Argent of at least 150 and 2 Energie.
					if (pj.Energie >= 2 && pj.Argent >= Unit.calculatePay() * 0.5)
					{
						ActionsManager.manager.RecruitBandits(pj, Unit);
					}
				}
			}
		}
	}
}
