/*
 * Plays one turn for a warlord character. When it shares a subfaction with the WuPeifu character,
 * it passes funds to him. At a fixed turn it dies, and otherwise it builds, supplies and moves its
 * armies. Armies are sorted by manpower once at the start, and that order decides which two
 * largest units receive movement orders at the end. The capital district of the character's
 * current province is where new armies are raised and where the stationed army receives the
 * faction's stockpiled weapons. Extra steps run on turns divisible by 5 (paying, coolies, levies)
 * and by 7 (hiring bandits), and bandit hiring also runs whenever there are no armies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using TMPro;


public class XiaoYaonan1925AI : MonoBehaviour
{
	public AIManager ai;
	public FactionManager Bandits;
	public PnjManager WuPeifu;


	public void Resolve(PnjManager pj)
	{
		List<UniteCombattante> ListUnits = pj.GetListArmies ();
		ListUnits = ListUnits.OrderByDescending (item => item.manpower).ToList ();
		// Holds the first district flagged CapitaleProvince. It stays null when none exists, which
		// skips the whole capital block.
		ProvinceSpots Capitale = null;
		foreach (ProvinceSpots districtspot in pj.Localisation.ListeDistricts) {
			if (districtspot.CapitaleProvince) {
				Capitale = districtspot;
				break;
			}
		}
		// After turn 741, while WuPeifu lives in the same subfaction, pj hands over 100 Argent
		// when it has more than 100, and 10 Influence when it has more than 50. For example, 150
		// Argent leaves pj with 50. An off-board but available WuPeifu is then brought back and
		// marked unavailable.
		if (GameSetUp.setup.Turn > 741 && WuPeifu.subfaction == pj.subfaction && WuPeifu.isDead == false) {
			if (pj.Argent > 100) {
				WuPeifu.Argent += 100;
				pj.Argent -= 100;
			}
			if (pj.Influence > 50) {
				WuPeifu.Influence += 10;
				pj.Influence -= 10;
			}
			if (WuPeifu.HorsJeu == true && WuPeifu.Available == true ) {
				WuPeifu.HorsJeu = false;
				WuPeifu.Available = false;
			}
		}
		// From turn 774 the character dies and its AI string is cleared, so none of the army logic
		// below runs.
		if (GameSetUp.setup.Turn >= 774) {
			ActionsManager.manager.DieOfIllness (pj);
			pj.IA = "";
		} else {
			if (Capitale != null) {
				// The Influence needed grows with army count: with 2 armies it is 2 × 100 + 100 =
				// 300. A new army also needs an empty first slot in an allied capital and at most
				// two existing armies.
				if (Capitale.owner.CheckAlliance (pj.faction) && Capitale.Armee1Token.unit == null && pj.Influence >= (pj.GetListArmies ().Count * 100) + 100 && pj.Energie >= 4 && ListUnits.Count <= 2 && pj.Argent >= 500) {
					ActionsManager.manager.CreateArmy (pj, Capitale);
				}
				// Only an army in the capital's first slot and controlled by pj is supplied here.
				if (Capitale.owner.CheckAlliance (pj.faction) && Capitale.Armee1Token.unit != null && Capitale.Armee1Token.unit.Controller == pj) {
					UniteCombattante unit = Capitale.Armee1Token.unit;
					// The else-if allows either coolies or a levy per turn, never both, and
					// coolies come first.
					if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
						ActionsManager.manager.RecruitCoolies (pj, unit);
					} else if (unit.Soldats && unit.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100) {
						ActionsManager.manager.LeverTroupes (pj, unit);
					}

					// Pay goes only to units at morale 3 or less. Otherwise a unit with qualite
					// below 1 is trained.
					if (unit.Soldats && pj.Energie >= 1 && pj.Argent >= unit.calculatePay() && unit.moral <= 3) {
						ActionsManager.manager.PayTroops (pj, unit);
					} else if (unit.Soldats && unit.qualite < 1 && pj.Energie >= 2) {
						ActionsManager.manager.TrainTroops (pj, unit);
					}
					// The faction's whole Armes pool goes to this one unit whenever its manpower
					// exceeds its guns, and the pool is then zeroed. Machine guns and artillery
					// are likewise emptied into the unit, but only for a loyal (above 50), steady
					// (morale above 2) unit with more than 1000 men.
					if (unit.manpower > unit.guns) {
						unit.guns += pj.faction.Armes;
						pj.faction.Armes = 0;
					}
					if (unit.manpower > 1000 && unit.loyaute > 50 && unit.moral > 2) {
						unit.mitrailleuses += pj.faction.mitrailleuses;
						pj.faction.mitrailleuses = 0;
						unit.artillerie += pj.faction.artillerie;
						pj.faction.artillerie = 0;
					}
				}
			}

			foreach (UniteCombattante unit in ListUnits) {
				// For each army, reclaiming takes precedence. A bandit unit is only converted when
				// it cannot reclaim.
				if (unit.Soldats && unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0) {
					ActionsManager.manager.ReclaimDistrict (pj, unit);
				} else if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
					ActionsManager.manager.TurnIntoRegular (pj, unit);
				}
			}

			// The break after the first PayTroops ends the whole loop. The paid unit and every
			// unit after it get no coolies or levy on that pass. The levy cap here is 8000 men.
			if (GameSetUp.setup.Turn % 5 == 0) {
				foreach (UniteCombattante unit in ListUnits) {
					if (unit.provinceSpots != null && !unit.Paid && unit.loyaute < 60) {
						if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
							ActionsManager.manager.TurnIntoRegular (pj, unit);
						} else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay()) {
							ActionsManager.manager.PayTroops (pj, unit);
							unit.Tresorier = pj;
							break;
						}
					}
					if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
						ActionsManager.manager.RecruitCoolies (pj, unit);
					}
					if (unit.Soldats && unit.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 2 && unit.loyaute > 50) {
						ActionsManager.manager.LeverTroupes (pj, unit);
					}
				}
			}

			// Candidates are Bandits-faction units in either army slot of any district in the
			// current province. At most one is hired, it must cost no more than half its pay, and
			// the character must have fewer than three armies.
			if (GameSetUp.setup.Turn % 7 == 0 || ListUnits.Count <= 0) {
				List<UniteCombattante> Brigands = new List<UniteCombattante> ();
				foreach (ProvinceSpots districtspot in pj.Localisation.ListeDistricts) {
					if (districtspot.Armee1Token.unit != null && districtspot.Armee1Token.unit.faction == Bandits) {
						Brigands.Add (districtspot.Armee1Token.unit);
					}
					if (districtspot.Armee2Token.unit != null && districtspot.Armee2Token.unit.faction == Bandits) {
						Brigands.Add (districtspot.Armee2Token.unit);
					}
				}
				if (ListUnits.Count < 3 && Brigands.Count > 0) {
					foreach (UniteCombattante unit in Brigands) {
						if (pj.Energie >= 2 && pj.Argent >= unit.calculatePay() * 0.5 ) {
							ActionsManager.manager.RecruitBandits (pj, unit);
							break;
						}
					}
				}
			}


			if (ListUnits.Count > 0) {
				// The largest army defaults to an offensive target. That target is replaced by a
				// migration direction only when no enemy stands in an adjacent spot.
				UniteCombattante unit = ListUnits [0];
				Province Region = unit.province;
				ProvinceSpots objectif = ai.GetDestinationOffensifSoldats (unit);
				if (unit.provinceSpots != null && !unit.provinceSpots.TestIfEnemyUnitInAdjacentSpots (unit.faction)) {
					int NorthPriority = 0;
					int SouthPriority = 0;
					int WestPriority = 0;
					int EastPriority = 0;
					// Only unallied districts are counted. A district flagged in several
					// directions adds to each of those counts.
					foreach (ProvinceSpots districtspot in Region.ListeDistricts) {
						if (!districtspot.owner.CheckAlliance (unit.faction)) {
							if (districtspot.locatedSud) {
								SouthPriority++;
							}
							if (districtspot.locatedNord) {
								NorthPriority++;
							}
							if (districtspot.locatedOuest) {
								WestPriority++;
							}
							if (districtspot.locatedEst) {
								EastPriority++;
							}
						}
					}
					// Ties go north, then south, then east, then west. With North 2, South 2 and
					// East 1, north wins. The direction chosen also depends on where the unit
					// stands: north-priority from a southern spot gives "Nord". When the unit's
					// position matches none of the listed cases, the offensive target stays.
					if (NorthPriority > 0 && NorthPriority >= SouthPriority && NorthPriority >= EastPriority && NorthPriority >= WestPriority) {
						if (unit.provinceSpots.locatedSud)
							objectif = ai.GetDestinationMigration (unit, "Nord");
						else if (unit.provinceSpots.locatedOuest)
							objectif = ai.GetDestinationMigration (unit, "NordEst");
						else if (unit.provinceSpots.locatedEst)
							objectif = ai.GetDestinationMigration (unit, "NordOuest");
					} else if (SouthPriority > 0 && SouthPriority >= NorthPriority && SouthPriority >= EastPriority && SouthPriority >= WestPriority) {
						if (unit.provinceSpots.locatedNord)
							objectif = ai.GetDestinationMigration (unit, "Sud");
						else if (unit.provinceSpots.locatedOuest)
							objectif = ai.GetDestinationMigration (unit, "SudEst");
						else if (unit.provinceSpots.locatedEst)
							objectif = ai.GetDestinationMigration (unit, "SudOuest");
					} else if (EastPriority > 0 && EastPriority >= SouthPriority && EastPriority >= NorthPriority && EastPriority >= WestPriority) {
						if (unit.provinceSpots.locatedNord)
							objectif = ai.GetDestinationMigration (unit, "SudEst");
						else if (unit.provinceSpots.locatedOuest)
							objectif = ai.GetDestinationMigration (unit, "Est");
						else if (unit.provinceSpots.locatedSud)
							objectif = ai.GetDestinationMigration (unit, "NordEst");
					} else if (WestPriority > 0 && WestPriority >= SouthPriority && WestPriority >= NorthPriority && WestPriority >= EastPriority) {
						if (unit.provinceSpots.locatedNord)
							objectif = ai.GetDestinationMigration (unit, "SudOuest");
						else if (unit.provinceSpots.locatedEst)
							objectif = ai.GetDestinationMigration (unit, "Ouest");
						else if (unit.provinceSpots.locatedSud)
							objectif = ai.GetDestinationMigration (unit, "NordOuest");
					}
				}
				if (objectif != null && unit != null) {
					// The refusal logic matches the other routines, except that plunder at morale
					// 2 or less is allowed anywhere.
					if (unit.CalculateNoMoveChances () > unit.loyaute) {
						unit.Pinned = true;
						unit.Controller.Energie--;
						if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2) {
							ActionsManager.manager.Plunder(pj, unit);
						}
						if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
							ActionsManager.manager.RecruitCoolies (pj, unit);
						}
						if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
							ActionsManager.manager.RecruitCoolies (pj, unit);
						}
					} else {
						// Before moving, the unit can recruit coolies twice, at 3 and then 2
						// remaining Energie.
						if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3) {
							ActionsManager.manager.RecruitCoolies (pj, unit);
						}
						if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 2) {
							ActionsManager.manager.RecruitCoolies (pj, unit);
						}
						SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, objectif, unit);
					}
				}
				// The second-largest army skips the directional logic and always heads for an
				// offensive target, and only while pj still has Energie.
				if (ListUnits.Count > 1 && pj.Energie > 0) {
					unit = ListUnits [1];
					objectif = ai.GetDestinationOffensifSoldats (unit);
					if (objectif != null && unit != null) {
						if (unit.CalculateNoMoveChances () > unit.loyaute) {
							unit.Pinned = true;
							unit.Controller.Energie--;
							if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2) {
								ActionsManager.manager.Plunder(pj, unit);
							}
							if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
								ActionsManager.manager.RecruitCoolies (pj, unit);
							}
							if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
								ActionsManager.manager.RecruitCoolies (pj, unit);
							}
						} else {
							if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 2) {
								ActionsManager.manager.RecruitCoolies (pj, unit);
							}
							SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, objectif, unit);
						}
					}
				}
			}
		}
	}
}
