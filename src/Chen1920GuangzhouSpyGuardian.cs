/*
 * Runs one AI turn for a character and the armies it controls around Guangzhou. The armies are
 * ranked by a randomized score, and the first one leads the turn. Its starting destination is a
 * counter-enemy target, which is replaced according to the army's province and whether Guangzhou's
 * owner is allied with the character's faction. An army already standing in Guangzhou gets
 * counter-intelligence and training instead and never moves. Any other army with a destination is
 * either pinned in place or sent off as a moving token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;

public class Chen1920GuangzhouSpyGuardian : MonoBehaviour {
	public Province Fujian;

	public Province Hunan;

	public Province Guangdong;

	public Province Guangxi;

	public PnjManager ChenJiongming;

	public ProvinceSpots Guangzhou;

	public ProvinceSpots Shantou;

	public AIManager ai;

	public void Resolve(PnjManager pj) {
		List<UniteCombattante> list = pj.GetListArmies();
		_ = pj.Localisation;
		// The score is a random 0–99 plus loyalty plus artillery, so strong units usually lead but
		// not always: loyaute 60 with artillerie 5 scores 65–164, against 30–129 for loyaute 30
		// with none.
		list = list.OrderByDescending((UniteCombattante item) => UnityEngine.Random.Range(0, 100) + item.loyaute + item.artillerie)
			.ToList();
		// Replaced by the top-ranked army whenever the list is non-empty.
		UniteCombattante uniteCombattante = ai.PickArmyInList(list);
		_ = pj.faction.GetFactionLeader();
		// The transfer needs more than 1 energy and more than 1000 money, and ChenJiongming must
		// be alive and in play.
		if (pj.Energie > 1 && pj.Argent > 1000 && !ChenJiongming.isDead && !ChenJiongming.HorsJeu) {
			ChenJiongming.Argent += 500;
			pj.Argent -= 500;
		}
		ProvinceSpots provinceSpots = null;
		if (list.Count > 0) {
			uniteCombattante = list[0];
			provinceSpots = ai.GetDestinationContrerEnemy(uniteCombattante);
		}
		if (uniteCombattante != null && uniteCombattante.manpower > 0) {
			// Coolies come first; troops are raised only once coolies match manpower, and only up
			// to 10000 men.
			if (uniteCombattante.coolies < uniteCombattante.manpower && uniteCombattante.Soldats && pj.Energie >= 1) {
				ActionsManager.manager.RecruitCoolies(pj, uniteCombattante);
			} else if (uniteCombattante.Soldats && uniteCombattante.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100) {
				ActionsManager.manager.LeverTroupes(pj, uniteCombattante);
			}
			// Only soldiers at morale 4 or lower are paid, and only if the full calculatePay()
			// amount is on hand.
			if (uniteCombattante.Soldats && pj.Energie >= 2 && pj.Argent >= uniteCombattante.calculatePay() && uniteCombattante.moral <= 4) {
				ActionsManager.manager.PayTroops(pj, uniteCombattante);
			}
			if (uniteCombattante.provinceSpots == Guangzhou) {
				if (GameSetUp.setup.Turn % 2 == 0) {
					ActionsManager.manager.CounterIntelligence(pj, uniteCombattante);
				}
				if (uniteCombattante.Soldats && uniteCombattante.qualite < 2 && pj.Energie >= 2) {
					ActionsManager.manager.TrainTroops(pj, uniteCombattante);
				}
			} else if (!Guangzhou.owner.CheckAlliance(pj.faction) && list.Count > 0) {
				if (pj.Localisation != Guangdong) {
					ActionsManager.manager.Voyager(pj, Guangdong);
				}
				if (uniteCombattante.province == Fujian || uniteCombattante.province == Hunan) {
					provinceSpots = ai.GetDestinationMigration(uniteCombattante, "Sud");
				} else if (uniteCombattante.province == Guangxi) {
					provinceSpots = ai.GetDestinationMigration(uniteCombattante, "NordEst");
				} else if (uniteCombattante.province == Guangdong && !Shantou.owner.CheckAlliance(pj.faction)) {
					provinceSpots = ai.GetSpotTowardSecondaryCity(uniteCombattante.provinceSpots, uniteCombattante);
				} else if (uniteCombattante.province == Guangdong) {
					provinceSpots = ai.GetSpotTowardCapital(uniteCombattante.provinceSpots, uniteCombattante);
				} else {
					provinceSpots = ai.GetDestinationOffensifSoldats(uniteCombattante);
				}
			} else if (Guangzhou.owner.CheckAlliance(pj.faction)) {
				if (uniteCombattante.province == Fujian || uniteCombattante.province == Hunan) {
					provinceSpots = ai.GetDestinationMigration(uniteCombattante, "Sud");
				} else if (uniteCombattante.province == Guangxi) {
					provinceSpots = ai.GetDestinationMigration(uniteCombattante, "Est");
				} else if (uniteCombattante.province == Guangdong) {
					provinceSpots = ai.GetSpotTowardCapital(uniteCombattante.provinceSpots, uniteCombattante);
				}
			}
		}
		if (provinceSpots != null && uniteCombattante != null && uniteCombattante.provinceSpots != Guangzhou) {
			// When the no-move roll beats loyalty, the army stays and its controller loses one
			// energy. Up to two coolie recruitments are then tried, each rechecking the condition.
			if (uniteCombattante.CalculateNoMoveChances() > uniteCombattante.loyaute) {
				uniteCombattante.Pinned = true;
				uniteCombattante.Controller.Energie--;
				if (uniteCombattante.coolies < uniteCombattante.manpower && uniteCombattante.Soldats && pj.Energie >= 1) {
					ActionsManager.manager.RecruitCoolies(pj, uniteCombattante);
				}
				if (uniteCombattante.coolies < uniteCombattante.manpower && uniteCombattante.Soldats && pj.Energie >= 1) {
					ActionsManager.manager.RecruitCoolies(pj, uniteCombattante);
				}
			} else {
				SpawnUnitsManager.manager.SpawnMovingToken(uniteCombattante.provinceSpots, provinceSpots, uniteCombattante);
			}
		}
	}
}
