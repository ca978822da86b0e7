/*
 * Runs one turn for a computer-controlled character's armies, then may hand the character to
 * another AI routine. Resolve orders the armies by manpower on even turns and randomly on odd
 * turns. For each army it tries reclaiming, paying, levying and recruiting coolies, then picks a
 * destination by province and either pins the unit or sends it moving. Each check reads pj.Energie
 * and pj.Argent at that moment, so units earlier in the order are tested first. Once no army is
 * outside Jiangxi, the character travels there and pj.IA is replaced at random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using TMPro;


public class WuPeifuSecoursJiangxi : MonoBehaviour
{
	public AIManager ai;
	public Province Hunan;
	public Province Hubei;
	public Province Anhui;
	public Province Jiangxi;

	public void Resolve(PnjManager pj)
	{
		List<UniteCombattante> ListUnits = pj.GetListArmies ();
		if (GameSetUp.setup.Turn % 2 == 0) {
			ListUnits = ListUnits.OrderByDescending (item => item.manpower).ToList ();
		} else {
			// Each unit gets one random key from 1 to 9, so odd turns give a rough shuffle in
			// which ties keep their original order.
			ListUnits = ListUnits.OrderByDescending (item => UnityEngine.Random.Range (1, 10)).ToList ();
		}
		foreach (UniteCombattante unit in ListUnits) {
			if (unit.Soldats && unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower  > 0) {
				ActionsManager.manager.ReclaimDistrict (pj, unit);
			}
			// Only units that are unpaid and below 60 loyalty get paid. Bandit units are converted
			// to regulars instead, and a paid unit records pj as its Tresorier.
			if (unit.provinceSpots != null && !unit.Paid && unit.loyaute < 60) {
				if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
					ActionsManager.manager.TurnIntoRegular (pj, unit);
				} else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
					ActionsManager.manager.PayTroops (pj, unit);
					unit.Tresorier = pj;
				}
			}
			if (unit.Soldats && unit.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50) {
				ActionsManager.manager.LeverTroupes (pj, unit);
			}
			if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
				ActionsManager.manager.RecruitCoolies (pj, unit);
			}
			ProvinceSpots objectif = ai.GetDestinationMigration (unit, "Est");
			// Range(1, 11) yields 1 to 10, so the values 1 to 3 give a 30% chance of an offensive
			// target. In Hunan the remaining 4 to 10 split by parity: 4 goes SudEst and 7 goes
			// NordEst.
			int destination = UnityEngine.Random.Range (1, 11);
			if (destination <= 3) {
				objectif = ai.GetDestinationOffensifSoldats (unit);
			} else {
				if (unit.province == Hunan) {
					if (destination % 2 == 0)
						objectif = ai.GetDestinationMigration (unit, "SudEst");
					else
						objectif = ai.GetDestinationMigration (unit, "NordEst");					
				} else if (unit.province == Hubei) {
					objectif = ai.GetDestinationMigration (unit, "SudEst");
				} else if (unit.province == Anhui) {
					objectif = ai.GetDestinationMigration (unit, "Sud");
				} else if (unit.province == Jiangxi) {
					// In Jiangxi a unit heads first for an unallied capital, then for an unallied
					// secondary city, and attacks only once both are allied.
					if (!Jiangxi.capitale.owner.CheckAlliance(unit.faction)) {
						objectif = ai.GetSpotTowardCapital (unit.provinceSpots, unit);
					} else if (!Jiangxi.villeSecondaire.owner.CheckAlliance(unit.faction)) {
						objectif = ai.GetSpotTowardSecondaryCity (unit.provinceSpots, unit);
					} else {
						objectif = ai.GetDestinationOffensifSoldats (unit);
					}
				} else {
					objectif = ai.GetDestinationInfiltration (unit);
				}
			}
			if (objectif != null && unit != null) {
				// When the no-move roll beats loyalty, the unit stays put and its controller loses
				// one Energie. The turn then goes to plunder (only at morale 2 or less and outside
				// Hunan) and up to two coolie recruitments.
				if (unit.CalculateNoMoveChances () > unit.loyaute) {
					unit.Pinned = true;
					unit.Controller.Energie--;
					if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2 && unit.province != Hunan) {
						ActionsManager.manager.Plunder(pj, unit);
					}
					if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
						ActionsManager.manager.RecruitCoolies (pj, unit);
					}
					if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
						ActionsManager.manager.RecruitCoolies (pj, unit);
					}
				} else {
					// A unit that is about to move recruits coolies only while 3 Energie remain.
					if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3) {
						ActionsManager.manager.RecruitCoolies (pj, unit);
					}
					SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, objectif, unit);
				}
			}
		}
		// With an empty army list this stays true, so resettling also happens when the character
		// has no armies.
		bool Resettle = true;
		foreach (UniteCombattante unit in ListUnits) {
			if (unit.province != Jiangxi) {
				Resettle = false;
				break;
			}
		}
		if (Resettle) {
			if (pj.Energie > 1 && pj.Localisation != Jiangxi) {
				ActionsManager.manager.Voyager (pj, Jiangxi);
			}
			// 1 to 3 (30%), 4 to 6 (30%) and 7 to 10 (40%) choose the next AI routine.
			int chances = UnityEngine.Random.Range (1, 11);
			if (chances <= 3) {
				pj.IA = "SouthernRushSolid";
			} else if (chances <= 6) {
				pj.IA = "CivilGovernorCounterInsurgency";
			} else
				pj.IA = "ImprovedWarlord";
		}
	}
}
