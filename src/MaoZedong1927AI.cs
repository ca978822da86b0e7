/*
 * Runs one turn of decisions for the character `pj` in Hunan and Jiangxi. Every fifth turn it
 * picks one random district owned by `pj`'s faction in `pj`'s province. There it tries a sequence
 * of peasant-movement actions, each gated by peasant relations and by `pj`'s `Energie`,
 * `Partisans` and `Influence`. Each army, taken in random order, may then reclaim its district,
 * get political work, recruit, or convert from militia, and is sent toward a destination inside
 * the two provinces. When `pj` had no armies at the start of the turn, a new value is assigned to
 * `pj.IA`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class MaoZedong1927AI : MonoBehaviour
{
	public AIManager ai;

	public Province Hunan;

	public Province Jiangxi;

	public void Resolve(PnjManager pj)
	{
		List<UniteCombattante> listArmies = pj.GetListArmies();
		// Ordering by a random key from 1 to 10 gives a rough shuffle of the armies.
		listArmies = listArmies.OrderByDescending((UniteCombattante item) => UnityEngine.Random.Range(1, 11)).ToList();
		if (GameSetUp.setup.Turn % 5 == 0)
		{
			List<ProvinceSpots> list = new List<ProvinceSpots>();
			foreach (ProvinceSpots listeDistrict in pj.Localisation.ListeDistricts)
			{
				if (listeDistrict.owner == pj.faction)
				{
					list.Add(listeDistrict);
				}
			}
			if (list.Count > 0)
			{
				ProvinceSpots provinceSpots = null;
				// Ordering by a random key makes `list[0]` a random owned district.
				list = list.OrderBy((ProvinceSpots item) => UnityEngine.Random.Range(0, 100)).ToList();
				provinceSpots = list[0];
				// A revolt is taken over only when the district's first token holds a peasant
				// rebel unit of faction "factionPeasantRebels" and peasant relations with `pj`'s
				// faction are at least 90.
				if (provinceSpots.Armee1Token.unit != null && provinceSpots.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && provinceSpots.Armee1Token.unit.Peasants && provinceSpots.Armee1Token.unit.Rebels && provinceSpots.Armee1Token.unit.faction.nom == "factionPeasantRebels")
				{
					ActionsManager.manager.TakeOverRevolt(pj, provinceSpots.Armee1Token.unit);
				}
				// Both steps below need `killLandlords`. Punishing landlords needs self-defence
				// corps already present, and it runs after the corps step in the same pass.
				if (pj.faction.killLandlords)
				{
					if (provinceSpots.peasantAssociation && !provinceSpots.PeasantSelfDefence && provinceSpots.PeasantsRelationsFactions[pj.faction] >= 75 && pj.Energie >= 4 && pj.Partisans >= 25)
					{
						ActionsManager.manager.PeasantSelfDefenceCorps(pj, provinceSpots);
					}
					if (provinceSpots.peasantAssociation && provinceSpots.PeasantSelfDefence && !provinceSpots.LandlordsPurged && pj.Energie >= 1 && pj.Partisans >= 25)
					{
						ActionsManager.manager.PunishLandlords(pj, provinceSpots);
					}
				}
				if (!provinceSpots.peasantAssociation && pj.Energie >= 4 && pj.Influence >= 5)
				{
					ActionsManager.manager.PeasantAssociation(pj, provinceSpots);
				}
				// Propaganda applies only while relations are between 20 and 50 inclusive.
				if (provinceSpots.PeasantsRelationsFactions[pj.faction] >= 20 && provinceSpots.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
				{
					ActionsManager.manager.PropagandaToMasses(pj, provinceSpots);
				}
				if (provinceSpots.peasantAssociation && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans < 10)
				{
					ActionsManager.manager.PeasantTrainingInstitute(pj, provinceSpots);
				}
				if (provinceSpots.peasantAssociation && !provinceSpots.peasantconciliation && pj.Energie >= 2 && pj.Partisans >= 5)
				{
					ActionsManager.manager.ConciliationBoard(pj, provinceSpots);
				}
				if (provinceSpots.peasantAssociation && !provinceSpots.peasantruralschool && pj.Energie >= 2 && pj.Partisans >= 5)
				{
					ActionsManager.manager.ruralSchool(pj, provinceSpots);
				}
				if (provinceSpots.peasantAssociation && pj.Energie >= 3 && pj.Partisans >= 10)
				{
					ActionsManager.manager.PeasantAssociationShowOfForce(pj, provinceSpots);
				}
				if (pj.Partisans <= 25 && pj.Energie >= 3)
				{
					ActionsManager.manager.RecruitCCPActivists(pj, provinceSpots);
				}
				if (provinceSpots.peasantAssociation && !provinceSpots.PeasantSelfDefence && provinceSpots.PeasantsRelationsFactions[pj.faction] < 75 && pj.Energie > 2 && pj.Partisans >= 5)
				{
					ActionsManager.manager.PropagandaToMasses(pj, provinceSpots);
				}
				// The branches split at 25 `Partisans`: at or below it activists are recruited,
				// and above it `SentYoungsToRussia` is called.
				if (pj.Partisans <= 25 && pj.Energie >= 3)
				{
					ActionsManager.manager.RecruitCCPActivists(pj, provinceSpots);
				}
				else if (pj.Partisans > 25 && pj.Energie >= 1)
				{
					ActionsManager.manager.SentYoungsToRussia(pj, provinceSpots);
				}
			}
		}
		foreach (UniteCombattante item in listArmies)
		{
			if ((bool)item.provinceSpots && !item.provinceSpots.Desert && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
			{
				ActionsManager.manager.ReclaimDistrict(pj, item);
			}
			if (item.RedGuards && item.moral <= 3 && pj.Energie >= 2)
			{
				ActionsManager.manager.UnitPoliticalWork(pj, item);
			}
			// Red Guards recruit only on every third turn and while at or below 8000 men.
			if (item.RedGuards && item.manpower <= 8000 && GameSetUp.setup.Turn % 3 == 0 && pj.Energie >= 2 && pj.Influence >= 5)
			{
				ActionsManager.manager.RedGuardsRecruit(pj, item);
			}
			if (!item.RedGuards && item.Milice && pj.Energie >= 4 && pj.Partisans >= 10)
			{
				ActionsManager.manager.ConvertToRedGuards(pj, item);
			}
			// Armies without a spot or already pinned do not move.
			if (!(item.provinceSpots != null) || item.Pinned)
			{
				continue;
			}
			ProvinceSpots provinceSpots2 = ai.GetDestinationInfiltration(item);
			if (provinceSpots2 == null)
			{
				provinceSpots2 = ai.GetRandomDestination(item);
			}
			// A destination outside Hunan and Jiangxi is replaced by a step toward the capital. A
			// null destination is left as it is and skipped below.
			if (provinceSpots2 != null && provinceSpots2.province != Hunan && provinceSpots2.province != Jiangxi)
			{
				provinceSpots2 = ai.GetSpotTowardCapital(item.provinceSpots, item);
			}
			if (!(provinceSpots2 != null) || !(item != null))
			{
				continue;
			}
			// An army that fails the move check is pinned instead and costs its controller one
			// `Energie`.
			if (item.CalculateNoMoveChances() > item.loyaute)
			{
				item.Pinned = true;
				item.Controller.Energie--;
			}
			else
			{
				SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, provinceSpots2, item);
			}
		}
		// `listArmies` was taken at the start of the turn, so this tests the army count before any
		// of this turn's actions.
		if (listArmies.Count <= 0)
		{
			pj.IA = "Hunan1927peasantleaderAI";
		}
	}
}
