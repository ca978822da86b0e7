/*
 * Runs one AI turn for a character: it ranks the character's armies by a
 * random-plus-loyalty-plus-artillery score and notes bandit units in the character's province.
 * Each army may then reclaim an unfriendly district, and on even turns the armies are merged,
 * paid, reinforced and equipped from the faction's stock. A character without armies recruits the
 * local bandits instead. The re-ranked leader's destination comes from a chain of goals:
 * Guangzhou, then the GMD alliance, then OldGuangxi's hold on Guangxi, with offensive and random
 * fallbacks. Finally the leader is pinned or sent as a moving token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;

public class Chen1920Officer : MonoBehaviour {
	public FactionManager Bandits;

	public FactionManager OldGuangxi;

	public FactionManager GMD;

	public AIManager ai;

	public ProvinceSpots Guangzhou;

	public ProvinceSpots Shantou;

	public ProvinceSpots Nanning;

	public Province Fujian;

	public Province Hunan;

	public Province Guangdong;

	public Province Guangxi;

	public PnjManager ChenJiongming;

	public void Resolve(PnjManager pj) {
		List<UniteCombattante> list = pj.GetListArmies();
		// Filled from both army slots of every district in the current province; used only on an
		// even turn when the character has no armies.
		List<UniteCombattante> banditUnits = new List<UniteCombattante>();
		Province localisation = pj.Localisation;
		list = list.OrderByDescending((UniteCombattante item) => UnityEngine.Random.Range(0, 100) + item.loyaute + item.artillerie)
			.ToList();
		UniteCombattante uniteCombattante = ai.PickArmyInList(list);
		foreach (ProvinceSpots listeDistrict in localisation.ListeDistricts) {
			if (listeDistrict.Armee1Token.unit != null && listeDistrict.Armee1Token.unit.faction == Bandits) {
				banditUnits.Add(listeDistrict.Armee1Token.unit);
			}
			if (listeDistrict.Armee2Token.unit != null && listeDistrict.Armee2Token.unit.faction == Bandits) {
				banditUnits.Add(listeDistrict.Armee2Token.unit);
			}
		}
		_ = pj.faction.GetFactionLeader();
		// Sends 500 to ChenJiongming when the character has more than 1 energy and more than 1000
		// money, and ChenJiongming is alive and in play.
		if (pj.Energie > 1 && pj.Argent > 1000 && !ChenJiongming.isDead && !ChenJiongming.HorsJeu) {
			ChenJiongming.Argent += 500;
			pj.Argent -= 500;
		}
		foreach (UniteCombattante item in list) {
			// Requires an owner unallied with the unit's faction, no enemy unit on the spot, at
			// least 3 energy and a non-empty unit.
			if (item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0) {
				ActionsManager.manager.ReclaimDistrict(pj, item);
			}
		}
		if (GameSetUp.setup.Turn % 2 == 0) {
			if (list.Count > 0) {
				foreach (UniteCombattante unit in list) {
					// Fires when both slots of this unit's spot hold CitizenSoldiers of one
					// controller. The break ends all even-turn upkeep, so units ranked later get
					// no pay, levies or equipment this turn.
					if (unit.nomUsage == "CitizenSoldiers" && unit.provinceSpots != null && unit.provinceSpots.Armee1Token.unit != null && unit.provinceSpots.Armee2Token.unit != null && unit.provinceSpots.Armee1Token.unit.Controller == unit.provinceSpots.Armee2Token.unit.Controller && unit.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && unit.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10) {
						ActionsManager.manager.MergeUnits(pj, unit);
						break;
					}
					// Unpaid units under 60 loyalty: bandits become regulars, while others are
					// paid and get this character as treasurer.
					if (unit.provinceSpots != null && !unit.Paid && unit.loyaute < 60) {
						if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
							ActionsManager.manager.TurnIntoRegular(pj, unit);
						} else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
							ActionsManager.manager.PayTroops(pj, unit);
							unit.Tresorier = pj;
						}
					}
					if (unit.Soldats && unit.manpower < 5000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50) {
						ActionsManager.manager.LeverTroupes(pj, unit);
					}
					if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
						ActionsManager.manager.RecruitCoolies(pj, unit);
					}
					// The first unit in ranking order with more men than guns takes the whole
					// rifle stock, which is then zeroed. For example, 2000 men with 1500 guns and
					// a stock of 800 end with 2300 guns, and later units get none.
					if (unit.manpower > unit.guns) {
						unit.guns += pj.faction.Armes;
						pj.faction.Armes = 0;
					}
					if (unit.manpower > 4000 && unit.loyaute > 50 && unit.moral > 2) {
						unit.mitrailleuses += pj.faction.mitrailleuses;
						pj.faction.mitrailleuses = 0;
						unit.artillerie += pj.faction.artillerie;
						pj.faction.artillerie = 0;
					}
				}
			} else if (banditUnits.Count > 0) {
				foreach (UniteCombattante bandit in banditUnits) {
					// Each bandit unit costs half its calculatePay() to recruit. The army list is
					// refreshed afterwards so that new units count.
					if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay() * 0.5) {
						ActionsManager.manager.RecruitBandits(pj, bandit);
					}
				}
				list = pj.GetListArmies();
				uniteCombattante = ai.PickArmyInList(list);
			}
		}
		ProvinceSpots provinceSpots = null;
		// Re-ranked with fresh random scores, so the moving leader can differ from the one picked
		// during upkeep.
		list = pj.GetListArmies();
		list = list.OrderByDescending((UniteCombattante item) => UnityEngine.Random.Range(0, 100) + item.loyaute + item.artillerie)
			.ToList();
		if (list.Count > 0) {
			uniteCombattante = list[0];
			provinceSpots = ai.GetDestinationContrerEnemy(uniteCombattante);
		}
		if (!Guangzhou.owner.CheckAlliance(pj.faction) && list.Count > 0 && uniteCombattante != null) {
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
			// Retreat check: when enemy men at the target exceed twice the army's manpower, or
			// morale is 1 or lower, infiltration is tried and then a random spot. For example,
			// 3000 men facing 6500 divert, since 6500 > 6000.
			if (provinceSpots != null && (provinceSpots.NumberOfEnemyMenOnSPot(pj.faction) > uniteCombattante.manpower * 2 || uniteCombattante.moral <= 1)) {
				provinceSpots = ai.GetDestinationInfiltration(uniteCombattante);
				if (provinceSpots == null) {
					provinceSpots = ai.GetRandomDestination(uniteCombattante);
				}
			}
		} else if (!pj.faction.CheckAlliance(GMD) && uniteCombattante != null) {
			Debug.Log((object)("<color=blue>ALLIANCE GMD FALSE</color> " + ((pj != null) ? ((object)pj).ToString() : null)));
			if (uniteCombattante.province == Guangxi) {
				provinceSpots = ai.GetDestinationMigration(uniteCombattante, "Ouest");
			} else if (uniteCombattante.province == Fujian || uniteCombattante.province == Hunan) {
				provinceSpots = ai.GetDestinationMigration(uniteCombattante, "Sud");
			} else if (uniteCombattante.province == Guangdong && !Guangzhou.owner.CheckAlliance(pj.faction)) {
				provinceSpots = ai.GetSpotTowardCapital(uniteCombattante.provinceSpots, uniteCombattante);
			}
			if (provinceSpots != null && (provinceSpots.NumberOfEnemyMenOnSPot(pj.faction) > uniteCombattante.manpower * 2 || uniteCombattante.moral <= 1)) {
				provinceSpots = ai.GetDestinationInfiltration(uniteCombattante);
				if (provinceSpots == null) {
					provinceSpots = ai.GetRandomDestination(uniteCombattante);
				}
			}
		} else if (GameSetUp.setup.Turn >= 375 && !pj.faction.CheckAlliance(OldGuangxi) && OldGuangxi.CountFactionDistrictsInProvince(Guangxi) > 0 && uniteCombattante != null) {
			if (uniteCombattante.province == Fujian || uniteCombattante.province == Hunan) {
				provinceSpots = ai.GetDestinationMigration(uniteCombattante, "SudEst");
			} else if (uniteCombattante.province == Guangdong) {
				provinceSpots = ai.GetDestinationMigration(uniteCombattante, "Est");
			} else if (uniteCombattante.province == Guangxi && !Nanning.owner.CheckAlliance(pj.faction)) {
				provinceSpots = ai.GetSpotTowardCapital(uniteCombattante.provinceSpots, uniteCombattante);
			} else if (uniteCombattante.province == Guangxi && Nanning.owner.CheckAlliance(pj.faction)) {
				provinceSpots = ai.GetDestinationOffensifSoldats(uniteCombattante);
			}
			if (provinceSpots != null && (provinceSpots.NumberOfEnemyMenOnSPot(pj.faction) > uniteCombattante.manpower * 2 || uniteCombattante.moral <= 1)) {
				provinceSpots = ai.GetDestinationInfiltration(uniteCombattante);
				if (provinceSpots == null) {
					provinceSpots = ai.GetRandomDestination(uniteCombattante);
				}
			}
		}
		// These fallbacks apply when no branch gave a target: first an offensive destination, then
		// a random one.
		if (provinceSpots == null && uniteCombattante != null) {
			provinceSpots = ai.GetDestinationOffensifSoldats(uniteCombattante);
		}
		if (provinceSpots == null && uniteCombattante != null) {
			provinceSpots = ai.GetRandomDestination(uniteCombattante);
		}
		if (provinceSpots != null && uniteCombattante != null) {
			// Unlike the lead army's Guangzhou variant, this check does not exempt an army
			// standing in Guangzhou.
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
