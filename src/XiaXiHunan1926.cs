/*
 * Works one randomly chosen district of the character's current province per call, with a rotating
 * set of actions: peasant organizing, worker and union organizing, and army work plus Northern
 * Expedition promotion. The private counter typeAction persists on the component between calls,
 * picks the set and advances after every call, even when the province has no districts. Each
 * action is gated on pj's Energie, Partisans, Influence or Argent and on flags the district
 * already has. Later steps therefore build on earlier ones over turns: association before training
 * and schools, union before pickets, pickets before strike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using TMPro;


public class XiaXiHunan1926 : MonoBehaviour
{
	/// <summary>
	/// Starts at 1 and cycles 1, 2, 3, 0. Because the army block is the else of the value-2 test,
	/// value 1 runs both the peasant and the army blocks, values 3 and 0 run only the army block,
	/// and value 2 runs only the worker block.
	/// </summary>
	private int typeAction = 1;

	public void Resolve(PnjManager pj)
	{
		List<ProvinceSpots> listDistricts = pj.Localisation.ListeDistricts;
		ProvinceSpots districtspot = null;
		// Sorting on a random key from 0 to 99 and taking the first entry picks one district at
		// random.
		listDistricts = listDistricts.OrderBy (item => UnityEngine.Random.Range (0, 100)).ToList ();
		if (listDistricts.Count > 0) {
			districtspot = listDistricts [0];
			// A revolt is taken over only when the district's first army slot holds a rebel
			// peasant unit of the faction named factionPeasantRebels and peasant relations with
			// pj's faction are 90 or higher.
			if (districtspot.Armee1Token.unit != null && districtspot.PeasantsRelationsFactions [pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && districtspot.Armee1Token.unit.Peasants && districtspot.Armee1Token.unit.Rebels && districtspot.Armee1Token.unit.faction.nom == "factionPeasantRebels") {
				ActionsManager.manager.TakeOverRevolt (pj, districtspot.Armee1Token.unit);
			}
			if (typeAction == 1) {
				if (!districtspot.peasantAssociation && pj.Energie >= 4 && pj.Influence >= 5) {
					ActionsManager.manager.PeasantAssociation (pj, districtspot);
				}
				// Propaganda targets only the middle band of 20 to 50 relations, not districts
				// that are already won over or hostile.
				if (districtspot.PeasantsRelationsFactions [pj.faction] >= 20 && districtspot.PeasantsRelationsFactions [pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5) {
					ActionsManager.manager.PropagandaToMasses (pj, districtspot);
				}
				if (districtspot.peasantAssociation && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans < 10) {
					ActionsManager.manager.PeasantTrainingInstitute (pj, districtspot);
				}
				if (districtspot.peasantAssociation && !districtspot.peasantconciliation && pj.Energie >= 2 && pj.Partisans >= 5) {
					ActionsManager.manager.ConciliationBoard (pj, districtspot);
				}
				if (districtspot.peasantAssociation && !districtspot.peasantruralschool && pj.Energie >= 2 && pj.Partisans >= 5) {
					ActionsManager.manager.ruralSchool (pj, districtspot);
				}
				if (districtspot.peasantAssociation && pj.Energie >= 3 && pj.Partisans >= 10) {
					ActionsManager.manager.PeasantAssociationShowOfForce (pj, districtspot);
				}
				if (pj.Partisans <= 25 && pj.Energie >= 3) {
					ActionsManager.manager.RecruitCCPActivists (pj, districtspot);
				}
			}
			if (typeAction == 2) {
				if (!districtspot.CCPcell && pj.Energie >= 3) {
					ActionsManager.manager.CreateDistrictPartyCell (pj, districtspot);
				}
				if (!districtspot.WorkersSchools && pj.Energie >= 3 && pj.Argent >= 5 && pj.Partisans >= 5) {
					ActionsManager.manager.CreateDistrictWorkersSchool (pj, districtspot);
				}
				if (districtspot.WorkersRelationsFactions [pj.faction] >= 20 && districtspot.WorkersRelationsFactions [pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5) {
					ActionsManager.manager.PropagandaToMasses (pj, districtspot);
				}
				if (!districtspot.CCPunion && pj.Energie >= 3 && pj.Partisans >= 15 && pj.Influence >= 10) {
					ActionsManager.manager.CreateDistrictUnions (pj, districtspot);
				}
				if (districtspot.CCPunion && !districtspot.StrikePickets && pj.Energie >= 1 && pj.Partisans >= 25) {
					ActionsManager.manager.DistrictPickets (pj, districtspot);
				}
				if (districtspot.CCPunion && districtspot.StrikePickets && !districtspot.Strike && pj.Energie >= 4 && pj.Partisans >= 15 && pj.Influence >= 15) {
					ActionsManager.manager.DistrictStrike (pj, districtspot);
				}
				// Pickets are mobilized only when both army slots of the district are empty.
				if (districtspot.Strike && districtspot.StrikePickets && pj.Energie >= 1 && pj.Influence >= 20 && districtspot.Armee1Token.unit == null && districtspot.Armee2Token.unit == null) {
					ActionsManager.manager.MobilizePickets (pj, districtspot);
				}
				if (pj.Partisans <= 25 && pj.Energie >= 3) {
					ActionsManager.manager.RecruitCCPActivists (pj, districtspot);
				}
			} else {
				List<UniteCombattante> ListeUnitesArmees = pj.GetListArmies();
				if (ListeUnitesArmees.Count > 0) {
					foreach (UniteCombattante unit in ListeUnitesArmees) {
						// Unlike the other army loops, this one does not require unit.Soldats. Any
						// of pj's armies standing on an unallied district with no enemy present
						// may reclaim it.
						if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower  > 0) {
							ActionsManager.manager.ReclaimDistrict (pj, unit);
						}
					}
				}
				if (!districtspot.NorthernExpeditionPromoted && pj.Energie >= 4) {
					ActionsManager.manager.PromoteNorthernExpedition (pj, districtspot);
				}
				if (pj.Partisans <= 25 && pj.Energie >= 3) {
					ActionsManager.manager.RecruitCCPActivists (pj, districtspot);
				}
				// The thresholds at 25 Partisans make this the counterpart of the recruitment step
				// above: at most one of the two can apply in a call.
				if (pj.Partisans > 25 && pj.Energie >= 1) {
					ActionsManager.manager.SentYoungsToRussia (pj, districtspot);
				}
			}
		}
		typeAction++;
		if (typeAction > 3) {
			typeAction = 0;
		}
	}

	private void Update()
	{
	}
}
