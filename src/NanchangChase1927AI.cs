/*
 * Runs one non-player character's armies for a scenario turn. Resolve first decides which mutineer
 * unit to track. It then visits the character's armies in random order, and for each army on the
 * map it tries to reclaim a district, raise troops or borrow, pay or convert unreliable troops,
 * and recruit coolies. After that it picks a destination and either moves or pins the army. The
 * destination comes from a table keyed by the army's province and the tracked mutineer's province,
 * unless the army's province has a Communist-owned capital or secondary city, which takes
 * priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NanchangChase1927AI : MonoBehaviour
{
	/// <summary>
	/// Answers every destination query used below: offensive, toward a capital or secondary city,
	/// migration by a direction string, and random.
	/// </summary>
	public AIManager ai;

	[Space(5f)]
	public FactionManager Bandits;

	/// <summary>
	/// Compared by reference with the owners of the capital and secondary city of an army's
	/// province, to send armies toward those cities.
	/// </summary>
	public FactionManager Communists;

	/// <summary>
	/// These provinces are compared by reference with the army's province and the tracked
	/// mutineer's province to look up a direction string in the migration table.
	/// </summary>
	[Space(5f)]
	public Province Zheijiang;

	public Province Jiangxi;

	public Province Fujian;

	public Province Hunan;

	public Province Hubei;

	public Province Guangdong;

	public Province Anhui;

	public Province Jiangsu;

	/// <summary>
	/// The unit whose province steers the migration table. Resolve reassigns this field, so the
	/// replacement persists into later calls.
	/// </summary>
	[Space(5f)]
	public UniteCombattante Mutins;

	[Space(3f)]
	public UniteCombattante MutinsB;

	public UniteCombattante MutinsC;

	public UniteCombattante MutinsD;

	/// <summary>
	/// The checks re-read pj.Energie and pj.Argent at each step, so a loan taken for one army
	/// raises the funds the later armies see. Every action goes through ActionsManager.manager with
	/// false as the last argument.
	/// </summary>
	public void Resolve(PnjManager pj)
	{
		if (Mutins.manpower <= 0)
		{
			if (MutinsB.manpower > 0 && MutinsB.provinceSpots != null)
			{
				Mutins = MutinsB;
			}
			else if (MutinsC.manpower > 0 && MutinsC.provinceSpots != null)
			{
				Mutins = MutinsC;
			}
			else if (MutinsD.manpower > 0 && MutinsD.provinceSpots != null)
			{
				Mutins = MutinsD;
			}
		}
		// Each army gets a random integer key from 1 to 10 (the upper bound 11 is exclusive),
		// which roughly shuffles the order so the same army is not always served first.
		List<UniteCombattante> armies = pj.GetListArmies().OrderBy((UniteCombattante item) => UnityEngine.Random.Range(1, 11)).ToList();
		// Shared by both loan branches, so pj borrows at most once per Resolve call.
		bool hasBorrowed = false;
		foreach (UniteCombattante army in armies)
		{
			// Armies without a province spot get no actions and no movement this turn.
			if (!(army.provinceSpots != null))
			{
				continue;
			}
			// Reclaim only when the spot is not desert, has an owner not allied with the army's
			// faction, holds no enemy unit, pj has at least 3 energy and the army still has men.
			if (!army.provinceSpots.Desert && army.provinceSpots.owner != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
			{
				ActionsManager.manager.ReclaimDistrict(pj, army, false);
			}
			// Raises soldier armies under 3000 men, but only when morale is above 3, loyalty above
			// 50, and pj has 2 energy and 100 money.
			if (army.Soldats && army.manpower < 3000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
			{
				ActionsManager.manager.LeverTroupes(pj, army, false);
			}
			else if (army.manpower < 3000 && pj.Argent < 100 && !hasBorrowed)
			{
				// When money is below 100, borrow 10% of the richest faction character's money,
				// floored. For example, 1,250 gives a loan of 125. No loan is made if that
				// character is pj or none is found.
				PnjManager richestFactionCharacter = pj.faction.GetRichestFactionCharacter();
				if (richestFactionCharacter != null && richestFactionCharacter != pj)
				{
					int loan = (int)Mathf.Floor((float)richestFactionCharacter.Argent * 0.1f);
					pj.Argent += loan;
					richestFactionCharacter.Argent -= loan;
					hasBorrowed = true;
				}
			}
			// Unpaid armies with loyalty below 50 or morale of 3 or less are handled here. Bandit
			// armies are turned regular if pj can afford calculatePay(), other armies are paid,
			// and only if neither is affordable and morale is below 3 does the army plunder.
			if (army.provinceSpots != null && !army.Paid)
			{
				if (army.loyaute < 50 || army.moral <= 3)
				{
					if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
					{
						ActionsManager.manager.TurnIntoRegular(pj, army, false);
					}
					else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
					{
						ActionsManager.manager.PayTroops(pj, army, false);
					}
					else if (army.moral < 3)
					{
						ActionsManager.manager.Plunder(pj, army, false);
						// After plundering, a larger loan of 20% is tried if none was taken this
						// call. For example, 1,250 gives 250.
						if (!hasBorrowed)
						{
							PnjManager richestCharacter = pj.faction.GetRichestFactionCharacter();
							if (richestCharacter != null && richestCharacter != pj)
							{
								int largerLoan = (int)Mathf.Floor((float)richestCharacter.Argent * 0.2f);
								pj.Argent += largerLoan;
								richestCharacter.Argent -= largerLoan;
								hasBorrowed = true;
							}
						}
					}
				}
			}
			// Coolies are recruited while they number fewer than the army's manpower.
			if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
			{
				ActionsManager.manager.RecruitCoolies(pj, army, false);
			}
			// Pinned armies keep the actions above but skip choosing a destination and moving.
			if (!(army.provinceSpots != null) || army.Pinned)
			{
				continue;
			}
			// The default offensive destination, which the branches below may overwrite.
			ProvinceSpots provinceSpots = ai.GetDestinationOffensifSoldats(army);
			// A Communist-owned capital in the army's own province outranks every other choice,
			// then a Communist-owned secondary city.
			if (army.provinceSpots.province.capitale.owner == Communists)
			{
				provinceSpots = ai.GetSpotTowardCapital(army.provinceSpots, army);
			}
			else if (army.provinceSpots.province.villeSecondaire.owner == Communists)
			{
				provinceSpots = ai.GetSpotTowardSecondaryCity(army.provinceSpots, army);
			}
			else if (Mutins.manpower > 0 && Mutins.provinceSpots != null)
			{
				if (army.provinceSpots.province == Zheijiang)
				{
					if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudOuest");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Anhui)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordOuest");
					}
					else if (Mutins.provinceSpots.province == Jiangsu)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
				}
				if (army.provinceSpots.province == Jiangxi)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Est");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Anhui)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordEst");
					}
					else if (Mutins.provinceSpots.province == Jiangsu)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordEst");
					}
				}
				if (army.provinceSpots.province == Fujian)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
					else if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordOuest");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Anhui)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordOuest");
					}
					else if (Mutins.provinceSpots.province == Jiangsu)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
				}
				if (army.provinceSpots.province == Hunan)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Est");
					}
					else if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Est");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Anhui)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordEst");
					}
					else if (Mutins.provinceSpots.province == Jiangsu)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordEst");
					}
				}
				if (army.provinceSpots.province == Hubei)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Anhui)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Est");
					}
					else if (Mutins.provinceSpots.province == Jiangsu)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Est");
					}
				}
				if (army.provinceSpots.province == Guangdong)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordEst");
					}
					else if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "NordEst");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Nord");
					}
				}
				if (army.provinceSpots.province == Anhui)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudOuest");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Jiangsu)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Est");
					}
				}
				if (army.provinceSpots.province == Jiangsu)
				{
					if (Mutins.provinceSpots.province == Zheijiang)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Jiangxi)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudOuest");
					}
					else if (Mutins.provinceSpots.province == Fujian)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudEst");
					}
					else if (Mutins.provinceSpots.province == Hunan)
					{
						provinceSpots = ai.GetDestinationMigration(army, "SudOuest");
					}
					else if (Mutins.provinceSpots.province == Hubei)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
					else if (Mutins.provinceSpots.province == Guangdong)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Sud");
					}
					else if (Mutins.provinceSpots.province == Anhui)
					{
						provinceSpots = ai.GetDestinationMigration(army, "Ouest");
					}
				}
			}
			else
			{
				// Reached when no Communist city is involved and no live mutineer unit is on the
				// map.
				provinceSpots = ai.GetDestinationOffensifSoldats(army);
			}
			// Falls back to a random destination when the queries above returned null.
			if (provinceSpots == null)
			{
				provinceSpots = ai.GetRandomDestination(army);
			}
			if (provinceSpots != null && army != null)
			{
				// When CalculateNoMoveChances() exceeds loyalty, the army refuses to move: it is
				// pinned and its Controller loses one energy. It then plunders if morale is 2 or
				// less and tries recruiting coolies twice, and each try re-checks the condition.
				if ((float)army.CalculateNoMoveChances() > army.loyaute)
				{
					army.Pinned = true;
					army.Controller.Energie--;
					if (army.Soldats && pj.Energie >= 1 && army.moral <= 2)
					{
						ActionsManager.manager.Plunder(pj, army, false);
					}
					if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, army, false);
					}
					if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, army, false);
					}
				}
				else
				{
					// A moving army recruits coolies only at 3 or more energy, then a moving token
					// is spawned from its current spot to the chosen destination.
					if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
					{
						ActionsManager.manager.RecruitCoolies(pj, army, false);
					}
					SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, provinceSpots, army);
				}
			}
			// A second raise check with a ceiling of 20000, so armies of 3000 or more can still
			// grow at the end of their turn under the same morale, loyalty, energy and money
			// conditions.
			if (army.Soldats && army.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
			{
				ActionsManager.manager.LeverTroupes(pj, army, false);
			}
		}
	}
}
