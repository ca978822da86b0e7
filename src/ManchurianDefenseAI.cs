/*
 * Runs one turn of decisions for the character `pj` in Manchuria. Every third turn, if the setup's
 * player character belongs to `Communists`, it may crack down on one random striking district and
 * one agitated district. It then either recruits bandit-faction units in `pj`'s province or
 * travels between Jilin and Heilongjiang. Next it walks `pj`'s armies in random order, applying
 * pay, plunder, tax, reclaim and recruitment actions, each gated by thresholds on `Energie`,
 * `Argent`, `Influence` and `Partisans`. Armies on depleted spots then move. `ActualTerminus`
 * keeps its value between calls and makes armored trains shuttle along `Railways`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class ManchurianDefenseAI : MonoBehaviour
{
	public AIManager ai;

	[Space(5)]
	public ProvinceSpots Manzhouli;

	public ProvinceSpots Harbin;

	public ProvinceSpots Mukden;

	public ProvinceSpots JilinCity;

	public ProvinceSpots ActualTerminus;

	[Space(2)]
	public List<ProvinceSpots> Railways;

	[Space(5)]
	public Province Jilin;

	public Province Fengtian;

	public Province Heilongjiang;

	[Space(2)]
	public FactionManager Bandits;

	public FactionManager Communists;

	public void Resolve(PnjManager pj)
	{
		// On the first call with no terminus set, rail patrols head for Manzhouli.
		if (ActualTerminus == null)
		{
			ActualTerminus = Manzhouli;
		}
		if (GameSetUp.setup.PJ.faction == Communists && GameSetUp.setup.Turn % 3 == 0)
		{
			// `list2` collects owned districts on strike with no enemy unit present; `list3`
			// collects owned districts with communist agitation.
			List<ProvinceSpots> list2 = new List<ProvinceSpots>();
			List<ProvinceSpots> list3 = new List<ProvinceSpots>();
			foreach (ProvinceSpots listeDistrict in pj.Localisation.ListeDistricts)
			{
				if (listeDistrict.owner == pj.faction)
				{
					if (listeDistrict.Strike && !listeDistrict.TestIfEnemyUnit(pj.faction))
					{
						list2.Add(listeDistrict);
					}
					if (listeDistrict.CheckIfCommunistAgitation())
					{
						list3.Add(listeDistrict);
					}
				}
			}
			if (list2.Count > 0)
			{
				// Ordering by a random key from 0 to 20 shuffles the list, so `list2[0]` is a
				// random district and at most one strike is cracked down per turn.
				list2 = list2.OrderBy((ProvinceSpots item) => UnityEngine.Random.Range(0, 21)).ToList();
				if (pj.Energie >= 2 && pj.Influence >= 20)
				{
					ActionsManager.manager.CrackDownDistrictStrike(pj, list2[0]);
				}
			}
			if (list3.Count > 0)
			{
				list3 = list3.OrderBy((ProvinceSpots item) => UnityEngine.Random.Range(0, 21)).ToList();
				if (pj.Energie >= 2 && pj.Partisans >= 20)
				{
					ActionsManager.manager.CrackDownRadicalActivists(pj, list3[0]);
				}
			}
		}
		// Both army token slots of every district in `pj`'s province are checked for
		// bandit-faction units.
		List<UniteCombattante> list4 = new List<UniteCombattante>();
		foreach (ProvinceSpots listeDistrict2 in pj.Localisation.ListeDistricts)
		{
			if (listeDistrict2.Armee1Token.unit != null && listeDistrict2.Armee1Token.unit.faction == Bandits)
			{
				list4.Add(listeDistrict2.Armee1Token.unit);
			}
			if (listeDistrict2.Armee2Token.unit != null && listeDistrict2.Armee2Token.unit.faction == Bandits)
			{
				list4.Add(listeDistrict2.Armee2Token.unit);
			}
		}
		if (list4.Count > 0)
		{
			foreach (UniteCombattante item in list4)
			{
				// The test runs again for each unit, so later units are recruited only if `pj` can
				// still afford them. Recruiting needs half the unit's pay: a pay of 300 needs
				// `Argent` of at least 150.
				if (pj.Energie >= 2 && (double)pj.Argent >= (double)item.calculatePay() * 0.5)
				{
					ActionsManager.manager.RecruitBandits(pj, item);
				}
			}
		}
		else
		{
			// With no bandits to recruit, `pj` goes to Jilin, or to Heilongjiang if it is already
			// in Jilin.
			if (pj.Localisation != Jilin)
			{
				ActionsManager.manager.Voyager(pj, Jilin);
			}
			else
			{
				ActionsManager.manager.Voyager(pj, Heilongjiang);
			}
		}
		// `ToList` fixes a randomly ordered snapshot of the armies before any action runs.
		foreach (UniteCombattante pjArmy in pj.GetListArmies().OrderByDescending((UniteCombattante item) => UnityEngine.Random.Range(1, 11)).ToList())
		{
			if ((bool)pjArmy.provinceSpots && !pjArmy.Paid)
			{
				// Unpaid armies with loyalty below 50 or morale of 3 or less get money. Bandit
				// armies are turned into regulars, and the rest are paid, at the same cost test.
				if (pjArmy.loyaute < 50 || pjArmy.moral <= 3)
				{
					if (pjArmy.Bandits && pj.Energie >= 1 && pj.Argent >= pjArmy.calculatePay())
					{
						ActionsManager.manager.TurnIntoRegular(pj, pjArmy);
					}
					else if (pj.Energie >= 1 && pj.Argent >= pjArmy.calculatePay())
					{
						ActionsManager.manager.PayTroops(pj, pjArmy);
					}
				}
			}
			if (!pjArmy.Paid && (bool)pjArmy.provinceSpots)
			{
				if (pjArmy.moral < 3)
				{
					// Plunder at morale below 3 has no resource test.
					ActionsManager.manager.Plunder(pj, pjArmy);
				}
				if (!pjArmy.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
				{
					ActionsManager.manager.TornDownBuddistTemple(pj, pjArmy.provinceSpots);
				}
			}
			if (!pjArmy.Paid && (bool)pjArmy.provinceSpots && pjArmy.provinceSpots.TaxeCollector == pj && pjArmy.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
			{
				ActionsManager.manager.CollectNextyearsTaxes(pj, pjArmy.provinceSpots);
			}
			else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
			{
				ActionsManager.manager.HandpickTrustedMen(pj, pjArmy);
			}
			// The null test on provinceSpots comes before Desert is read, so an army without a spot
			// skips this branch.
			if ((bool)pjArmy.provinceSpots && !pjArmy.provinceSpots.Desert && !pjArmy.provinceSpots.owner.CheckAlliance(pjArmy.faction) && !pjArmy.provinceSpots.TestIfEnemyUnit(pjArmy) && pj.Energie >= 3 && pjArmy.manpower > 0)
			{
				ActionsManager.manager.ReclaimDistrict(pj, pjArmy);
			}
			else if (pj.warlord || pj.bandit)
			{
				if ((bool)pjArmy.provinceSpots && pjArmy.provinceSpots.owner == pj.faction && pjArmy.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
				{
					ActionsManager.manager.CarveOwnDomain(pj, pjArmy);
				}
			}
			// Cavalry is topped up below 2000 men. It needs 100 `Argent`, or only 5 when standing
			// on a steppe spot.
			if (pjArmy.Cavalry && pjArmy.manpower < 2000 && pj.Energie >= 2 && (pj.Argent >= 100 || (pj.Argent >= 5 && (bool)pjArmy.provinceSpots && pjArmy.provinceSpots.Steppe)) && pjArmy.moral > 3 && pjArmy.loyaute > 50)
			{
				ActionsManager.manager.RecruitMoreHorsemen(pj, pjArmy);
			}
			else if (pjArmy.Soldats && !pjArmy.Cavalry && pjArmy.manpower < 12000 && pj.Energie >= 2 && pj.Argent >= 100 && pjArmy.moral > 3 && pjArmy.loyaute > 50)
			{
				// Infantry is topped up below 12000 men.
				ActionsManager.manager.LeverTroupes(pj, pjArmy);
			}
			if (pjArmy.cattle < pjArmy.manpower && pj.Energie > 0 && (bool)pjArmy.provinceSpots && pjArmy.provinceSpots.Steppe)
			{
				ActionsManager.manager.SeizeLivestock(pj, pjArmy);
			}
			if (pjArmy.Soldats && !pjArmy.Cavalry && pjArmy.coolies < pjArmy.manpower && pjArmy.Soldats && pj.Energie >= 1)
			{
				ActionsManager.manager.RecruitCoolies(pj, pjArmy);
			}
			// Only unpaid, unpinned armies on a spot with `vitalite` of 25 or less look for a new
			// destination. The best-supplied spot is the default.
			if ((bool)pjArmy.provinceSpots && pjArmy.provinceSpots.vitalite <= 25 && !pjArmy.Paid && !pjArmy.Pinned)
			{
				ProvinceSpots provinceSpots = ai.GetDestinationBestSupplied(pjArmy);
				// An armored train on a railway spot flips the terminus when it reaches either
				// end. At Manzhouli it turns toward JilinCity and back again. Because
				// `ActualTerminus` is a field, the new direction holds for later armies and turns.
				if (pjArmy.armoredTrain > 0 && Railways.Contains(pjArmy.provinceSpots))
				{
					if (pjArmy.provinceSpots == Manzhouli)
					{
						ActualTerminus = JilinCity;
					}
					else if (pjArmy.provinceSpots == JilinCity)
					{
						ActualTerminus = Manzhouli;
					}
					provinceSpots = ai.GetRailPatrolDestination(pjArmy, ActualTerminus, Railways);
				}
				else if (pjArmy.Cavalry)
				{
					provinceSpots = ai.GetDestinationInfiltration(pjArmy);
					if (provinceSpots == null)
					{
						provinceSpots = ai.GetSpotTowardSecondaryCity(pjArmy.provinceSpots, pjArmy);
					}
				}
				else
				{
					provinceSpots = ai.GetDestinationOffensifSoldats(pjArmy);
				}
				// The `&&` binds the whole group. An army without an armored train falls back
				// toward the capital when it has no destination, would stay where it is, or stands
				// outside the three provinces.
				if ((provinceSpots == null || provinceSpots == pjArmy.provinceSpots || (pjArmy.provinceSpots.province != Jilin && pjArmy.provinceSpots.province != Heilongjiang && pjArmy.provinceSpots.province != Fengtian)) && pjArmy.armoredTrain == 0)
				{
					provinceSpots = ai.GetSpotTowardCapital(pjArmy.provinceSpots, pjArmy);
				}
				if (!(provinceSpots != null) || !(pjArmy != null))
				{
					continue;
				}
				// When the no-move chance exceeds loyalty, the army stays put and its controller
				// loses one `Energie`. It may still plunder, seize livestock and recruit coolies
				// in place.
				if (pjArmy.CalculateNoMoveChances() > pjArmy.loyaute)
				{
					pjArmy.Pinned = true;
					pjArmy.Controller.Energie--;
					if (pjArmy.Soldats && pj.Energie >= 1 && pjArmy.moral <= 2)
					{
						ActionsManager.manager.Plunder(pj, pjArmy);
					}
					if (pjArmy.cattle < pjArmy.manpower && pj.Energie > 0 && pjArmy.provinceSpots.Steppe)
					{
						ActionsManager.manager.SeizeLivestock(pj, pjArmy);
					}
					if (pjArmy.Soldats && !pjArmy.Cavalry && pjArmy.coolies < pjArmy.manpower && pjArmy.Soldats && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, pjArmy);
					}
				}
				else
				{
					// A moving army does at most one of livestock seizure or coolie recruitment
					// before its moving token is spawned.
					if (pjArmy.cattle < pjArmy.manpower && pj.Energie > 0 && pjArmy.provinceSpots.Steppe)
					{
						ActionsManager.manager.SeizeLivestock(pj, pjArmy);
					}
					else if (pjArmy.Soldats && !pjArmy.Cavalry && pjArmy.coolies < pjArmy.manpower && pjArmy.Soldats && pj.Energie >= 1)
					{
						ActionsManager.manager.RecruitCoolies(pj, pjArmy);
					}
					SpawnUnitsManager.manager.SpawnMovingToken(pjArmy.provinceSpots, provinceSpots, pjArmy);
				}
			}
		}
	}
}
