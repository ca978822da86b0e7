/*
 * Runs one AI turn for pj's faction. It first scans the districts of the province pj is in,
 * sending drought relief and collecting lists of owned, striking and agitated districts and of
 * bandit armies. It then pays, reclaims with, converts and reinforces pj's armies, runs
 * crackdowns, bandit bribes and district development, and finally moves the largest one or two
 * armies. Actions fire on turn counters: every 3rd, 4th and 7th turn, and every 6th turn for
 * livestock. Each step re-checks pj.Energie, pj.Argent and pj.Influence, so later steps see
 * whatever values earlier calls left.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class YanXishanGovernorAI : MonoBehaviour
{
	/// <summary>
	/// Supplies the offensive, migration and toward-capital destinations used when steering armies.
	/// </summary>
	public AIManager ai;
	/// <summary>
	/// Used only as the key into each district's PeasantsRelationsFactions when ranking agitated
	/// districts.
	/// </summary>
	public FactionManager Communists;
	/// <summary>
	/// Matched against district army tokens to find bandit armies, and never accepted as the owner
	/// of a district bandits are paid to move into.
	/// </summary>
	public FactionManager Bandits;
	/// <summary>
	/// Like Bandits, never accepted as the owner of a bandit bribe destination.
	/// </summary>
	public FactionManager Rebels;
	/// <summary>
	/// Home province for the largest army: a destination outside it, or none at all, is replaced by
	/// a step toward the capital.
	/// </summary>
	public Province Shanxi;

	/// <summary>
	/// Expects pj.Localisation to be set, since its districts drive every district-based step. The
	/// lists built in the first scan are consumed by the later steps.
	/// </summary>
	public void Resolve(PnjManager pj)
	{
		// Every district in the province owned by pj's faction; the every-3rd-turn development
		// step picks one of them at random.
		List<ProvinceSpots> provSpotList = new List<ProvinceSpots>();

		List<ProvinceSpots> taxCollectorProvSpotList = new List<ProvinceSpots>();

		List<ProvinceSpots> strikeProvSpot = new List<ProvinceSpots>();

		List<ProvinceSpots> commProvinceSpotList = new List<ProvinceSpots>();

		// Filled from every district in the province, owned or not, but only from each district's
		// first army slot.
		List<UniteCombattante> banditArmeeList = new List<UniteCombattante>();

		Province prov = pj.Localisation;

		foreach(ProvinceSpots ps in prov.ListeDistricts)
		{
			if(ps.owner == pj.faction)
			{
				provSpotList.Add(ps);

				if(ps.TaxeCollector == pj)
				{
					taxCollectorProvSpotList.Add(ps);

					// Relief goes only where pj is the tax collector, the drought countdown is
					// still running, and pj has at least 10 Argent.
					if(ps.droughCountDown > 0 && pj.Energie > 0 && pj.Argent >= 10)
					{
						ActionsManager.manager.SendReliefs(pj, ps, false);
					}
				}
				// A strike is queued for a crackdown only while no enemy unit stands in the
				// district.
				if(ps.Strike && !ps.TestIfEnemyUnit(pj.faction))
				{
					strikeProvSpot.Add(ps);
				}
				if(ps.CheckIfCommunistAgitation())
				{
					commProvinceSpotList.Add(ps);
				}
			}
			// Runs for all districts, so bandits in districts pj does not own are also collected.
			if (ps.Armee1Token.unit != null && ps.Armee1Token.unit.faction == Bandits) 
			{
				banditArmeeList.Add(ps.Armee1Token.unit);
			}
		}


		List<UniteCombattante> armies = pj.GetListArmies();
		// Sorted by manpower, largest first, so the pay loop favours big armies and armies[0] and
		// armies[1] at the end are the two largest.
		armies = armies.OrderByDescending(item => item.manpower).ToList();
		foreach(UniteCombattante uc in armies)
		{
			// Only armies of pj's faction standing on a district of pj's current province can be
			// paid here.
			if(uc.province == prov && uc.faction == pj.faction && uc.provinceSpots != null)
			{
				if(!uc.Paid && uc.loyaute < 60 && pj.Energie >= 1 && pj.Argent >= uc.calculatePay())
				{
					ActionsManager.manager.PayTroops(pj, uc, false);
					uc.Tresorier = pj;

					// At most one army is paid per pass of this loop.
					break;
				}
			}
		}

		foreach(UniteCombattante uc in armies)
		{
			// This loop covers all of pj's armies in any province. Regular soldiers retake a
			// district whose owner is not allied with them and that holds no enemy, needing 3
			// Energie; otherwise bandit units are turned into regulars if pj can afford their pay.
			if(uc.Soldats && uc.provinceSpots != null && !uc.provinceSpots.owner.CheckAlliance(uc.faction) && !uc.provinceSpots.TestIfEnemyUnit(uc) && pj.Energie >= 3 && uc.manpower > 0)
			{
				ActionsManager.manager.ReclaimDistrict(pj, uc, false);
			}
			else if(uc.Bandits && pj.Energie >= 1 && pj.Argent >= uc.calculatePay())
			{
				ActionsManager.manager.TurnIntoRegular(pj, uc, false);
			}
		}

		// Every third turn, e.g. turns 3, 6, 9, each army with a district gets pay or conversion,
		// coolies and recruitment.
		if(GameSetUp.setup.Turn%3 == 0)
		{
			foreach(UniteCombattante uc1 in armies)
			{
				if(uc1.provinceSpots != null)
				{
					if(!uc1.Paid && uc1.loyaute < 60)
					{
						if(uc1.Bandits && pj.Energie >= 1 && pj.Argent >= uc1.calculatePay())
						{
							ActionsManager.manager.TurnIntoRegular(pj, uc1, false);
						}

						else if(pj.Energie >= 1 && pj.Argent >= uc1.calculatePay())
						{
							ActionsManager.manager.PayTroops(pj, uc1, false);
							uc1.Tresorier = pj;

							// This break leaves the whole loop, so after the first army paid here
							// no later army gets livestock, coolies or recruitment this turn. A
							// bandit conversion above does not stop the loop.
							break;
						}
					}
				}
				// On turns that are multiples of both 2 and 3, such as 6 or 12, livestock is
				// seized as well. Armies without a district are skipped in this step.
				if(GameSetUp.setup.Turn%2 == 0)
				{
					if(uc1.cattle < uc1.manpower && pj.Energie > 0)
					{
						if (uc1.provinceSpots != null && (uc1.provinceSpots.Steppe || uc1.provinceSpots.OasisTown)) 
						{
							ActionsManager.manager.SeizeLivestock(pj, uc1, false, false);					
						}
					}
				}
				// Coolies are topped up only for infantry (soldiers, not cavalry) whose coolies
				// are fewer than its manpower.
				if(uc1.coolies < uc1.manpower && !uc1.Cavalry && uc1.Soldats && pj.Energie >= 1)
				{
					ActionsManager.manager.RecruitCoolies(pj, uc1, false);
				}
				// Infantry under 5000 men is raised only while moral is above 2 and loyalty above
				// 50. Cavalry under 1000 on steppe needs just 5 Argent; otherwise cavalry under
				// 3000 anywhere needs 100. For example, 800 horsemen off steppe with 50 Argent get
				// nothing.
				if(uc1.Soldats && !uc1.Cavalry && uc1.manpower < 5000 && pj.Energie >= 2 && pj.Argent >= 100 && uc1.moral > 2 && uc1.loyaute > 50)
				{
					ActionsManager.manager.LeverTroupes(pj, uc1, false);
				}

				else if(uc1.Cavalry && uc1.manpower < 1000 && uc1.provinceSpots != null && uc1.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
				{
					ActionsManager.manager.RecruitMoreHorsemen(pj, uc1, false);
				}

				else if(uc1.Cavalry && uc1.manpower < 3000 && uc1.provinceSpots != null && pj.Energie > 0 && pj.Argent >= 100)
				{
					ActionsManager.manager.RecruitMoreHorsemen(pj, uc1, false);
				}
			}
		}
		if(strikeProvSpot.Count > 0)
		{
			// Only the striking district with the highest base commerce tax revenue is cracked
			// down on, at most once per turn.
			strikeProvSpot = strikeProvSpot.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();

			if(pj.Energie >= 2 && pj.Influence >= 20)
			{
				ActionsManager.manager.CrackDownDistrictStrike(pj, strikeProvSpot[0], false);
			}
		}
		if(commProvinceSpotList.Count > 0)
		{
			if(GameSetUp.setup.Turn%4 == 0)
			{
				// Every fourth turn, the district whose peasants are most favourable to the
				// Communists is targeted; the lookup assumes each district has an entry for that
				// faction.
				commProvinceSpotList = commProvinceSpotList.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();

				if(pj.Energie >= 2 && pj.Partisans >= 20)
				{
					ActionsManager.manager.CrackDownRadicalActivists(pj, commProvinceSpotList[0], false);
				}
			}
		}

		if(banditArmeeList.Count > 0)
		{
			// Every seventh turn each bandit army is bribed toward one neighbour. Directions are
			// tried north, east, west, then south, and the first neighbour that exists, is not
			// held by Bandits or Rebels, is not allied with pj and lies in a playable province is
			// used.
			if(GameSetUp.setup.Turn%7 == 0)
			{
				foreach(UniteCombattante bandit in banditArmeeList)
				{
					if(pj.Energie > 0 && pj.Argent >= 10)
					{
						if(bandit.provinceSpots.Nord != null && bandit.provinceSpots.Nord.owner != Bandits && bandit.provinceSpots.Nord.owner != Rebels && !bandit.provinceSpots.Nord.owner.CheckAlliance(pj.faction) && bandit.provinceSpots.Nord.province.playable)
						{
							ActionsManager.manager.PayBanditsToMoveNorth(pj, bandit, false);
						}

						else if(bandit.provinceSpots.Est != null && bandit.provinceSpots.Est.owner != Bandits && bandit.provinceSpots.Est.owner != Rebels && !bandit.provinceSpots.Est.owner.CheckAlliance(pj.faction) && bandit.provinceSpots.Est.province.playable)
						{
							ActionsManager.manager.PayBanditsToMoveEst(pj, bandit, false);
						}

						else if(bandit.provinceSpots.Ouest != null && bandit.provinceSpots.Ouest.owner != Bandits && bandit.provinceSpots.Ouest.owner != Rebels && !bandit.provinceSpots.Ouest.owner.CheckAlliance(pj.faction) && bandit.provinceSpots.Ouest.province.playable)
						{
							ActionsManager.manager.PayBanditsToMoveWest(pj, bandit, false);
						}

						else if(bandit.provinceSpots.Sud != null && bandit.provinceSpots.Sud.owner != Bandits && bandit.provinceSpots.Sud.owner != Rebels && !bandit.provinceSpots.Sud.owner.CheckAlliance(pj.faction) && bandit.provinceSpots.Sud.province.playable)
						{
							ActionsManager.manager.PayBanditsToMoveSouth(pj, bandit, false);
						}
					}
				}
			}
		}
		if(provSpotList.Count > 0)
		{
			if(GameSetUp.setup.Turn%3 == 0)
			{
				// Sorting by a random key per district shuffles the list, so provSpotList[0] is
				// one owned district chosen at random.
				provSpotList = provSpotList.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();

				ProvinceSpots selectedProvSpot = provSpotList[0];

				// A road is started only if the district has none and no road work has begun.
				if(!selectedProvSpot.Roads && (selectedProvSpot.progression_Routes == 0 && pj.Energie >= 2))
				{
					ActionsManager.manager.RoadBuilding(pj, selectedProvSpot, false);
				}

				if(selectedProvSpot.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15)
				{
					ActionsManager.manager.FormationPaysans(pj, selectedProvSpot, false);
				} 

				// At most one project of this chain runs per turn: the chamber of commerce first,
				// then a bank or uniform measures once the chamber reaches 100, then militia,
				// police reform and police forces.
				if(selectedProvSpot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
				{
					ActionsManager.manager.DistrictChamberCommerce(pj, selectedProvSpot, false);
				}

				else if(selectedProvSpot.progression_SystemBancaireProvincial <= 0 && selectedProvSpot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
				{
					ActionsManager.manager.DistrictBankSystem(pj, selectedProvSpot, false);
				}

				else if(selectedProvSpot.progression_PoidsEtMesures <= 0 && selectedProvSpot.progression_ChambresCommercesDistrict >= 100  && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
				{
					ActionsManager.manager.UniformisationMesures(pj, selectedProvSpot, false);
				}

				else if(selectedProvSpot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
				{
					ActionsManager.manager.FormerMintuan(pj, selectedProvSpot, false);
				}

				else if(selectedProvSpot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
				{
					ActionsManager.manager.ReformePolice(pj, selectedProvSpot, false);
				}

				else if(selectedProvSpot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500)
				{
					ActionsManager.manager.IncreasePoliceForces(pj, selectedProvSpot, false);
				}

				// Schooling is independent of the chain above. Girls' vocational schools need
				// primary schooling at 100 and no progress of their own.
				if(selectedProvSpot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10)
				{
					ActionsManager.manager.PrimarySchooling(pj, selectedProvSpot, false);
				}

				else if(selectedProvSpot.progression_PrimarySchooling >= 100 && selectedProvSpot.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5)
				{
					ActionsManager.manager.GirlsVocationalSchools(pj, selectedProvSpot, false);
				}
			}
		}

			// Armies here are pj's armies from any province, still ordered by manpower, so the
			// largest army is steered first.
			if(armies.Count > 0)
			{
				UniteCombattante armee = armies[0];

				// Switches prov to the army's own province, so the district counts below describe
				// where the army stands.
				prov = armee.province;

				// Default destination, kept if no steering branch below applies.
				ProvinceSpots destin = ai.GetDestinationOffensifSoldats(armee);

				// If armies[0] stands on no district, it gets no steering and does not move.
				if(armee.provinceSpots != null && !armee.provinceSpots.TestIfEnemyUnitInAdjacentSpots(armee.faction)) 
				{
					// Counts districts in the army's province whose owner is not allied with the
					// army, per direction flag. A district flagged in two directions counts toward
					// both.
					int nordCount_ = 0;
					int sudCount_ = 0;
					int ouestCount_ = 0;
					int estCount_ = 0;
					foreach (ProvinceSpots ps in prov.ListeDistricts) 
					{
						if(!ps.owner.CheckAlliance(armee.faction))
						{
							if (ps.locatedSud) 
							{
								sudCount_++;
							}
							if (ps.locatedNord) 
							{
								nordCount_++;
							}
							if(ps.locatedOuest) 
							{
								ouestCount_++;
							}
							if (ps.locatedEst ) 
							{
								estCount_++;
							}
						}
					}

					// au nord c est le plus grand -> envoi au nord
					if(nordCount_ > 0 && nordCount_ >= sudCount_ && nordCount_ >= estCount_ && nordCount_ >= ouestCount_)
					{
						// on est au sud
						if(armee.provinceSpots.locatedSud)
						{
							// Ties go to the first direction tested (north, then south, east,
							// west), e.g. north 2 and south 2 picks north. An army already flagged
							// in the winning direction matches no branch and keeps the offensive
							// destination.
							destin = ai.GetDestinationMigration(armee, "Nord");
						}
						// on est au ouest
						else if(armee.provinceSpots.locatedOuest)
						{
							destin = ai.GetDestinationMigration(armee, "NordEst");
						}
						// on est au est
						else if(armee.provinceSpots.locatedEst)
						{
							destin = ai.GetDestinationMigration(armee, "NordOuest");
						}
					}
					// au sud c est le plus grand -> envoi au sud
					else if(sudCount_ > 0 && sudCount_  >= nordCount_ && sudCount_ >= estCount_ && sudCount_ >= ouestCount_)
					{
						// on est au nord
						if(armee.provinceSpots.locatedNord)
						{
							destin = ai.GetDestinationMigration(armee, "Sud");
						}

						// on est au ouest
						else if(armee.provinceSpots.locatedOuest)
						{
							destin = ai.GetDestinationMigration(armee, "SudEst");
						}
						// on est au est
						else if(armee.provinceSpots.locatedEst)
						{
							destin = ai.GetDestinationMigration(armee, "SudOuest");
						}
					}
					// a l est c est le plus grand -> envoi a l est
					else if(estCount_ > 0 && estCount_ >= sudCount_ && estCount_ >= nordCount_ && estCount_ >= ouestCount_)
					{
						// on est au nord
						if(armee.provinceSpots.locatedNord)
						{
							destin = ai.GetDestinationMigration(armee, "SudEst");
						}

						// on est au ouest
						else if(armee.provinceSpots.locatedOuest)
						{
							destin = ai.GetDestinationMigration(armee, "Est");
						}

						// on est au sud
						else if(armee.provinceSpots.locatedSud)
						{
							destin = ai.GetDestinationMigration(armee, "NordEst");
						}
					}
					// a l ouest c est le plus grand -> envoi a l ouest
					else if(ouestCount_ > 0 && ouestCount_ >= sudCount_ && ouestCount_ >= estCount_ && ouestCount_ >= nordCount_)
					{
						// on est au nord
						if(armee.provinceSpots.locatedNord)
						{
							destin = ai.GetDestinationMigration(armee, "SudOuest");
						}

						// on est a l'est
						else if(armee.provinceSpots.locatedEst)
						{
							destin = ai.GetDestinationMigration(armee, "Ouest");
						}

						// on est au sud
						else if(armee.provinceSpots.locatedSud)
						{
							destin = ai.GetDestinationMigration(armee, "NordOuest");
						}
					}
				} 

				// Any destination outside Shanxi, or none, is replaced with a step toward the
				// capital from the army's district.
				if(armee.provinceSpots != null && (destin == null || destin.province != Shanxi))
				{
					destin = ai.GetSpotTowardCapital(armee.provinceSpots, armee);
				}

				if(destin != null && armee != null && armee.provinceSpots != null)
				{
					// If the no-move chance beats loyalty the army stays put: e.g. chance 70
					// against loyalty 60 pins it and costs its controller 1 Energie.
					int calculateMove_ = armee.CalculateNoMoveChances();

					if(calculateMove_ > armee.loyaute)
					{
						armee.Pinned = true;
						armee.Controller.Energie--;

						if(armee.Soldats && pj.Energie >= 1 && armee.moral <= 2)
						{
							ActionsManager.manager.Plunder(pj, armee, false);
						}

						// While pinned, coolies may be recruited twice if the first call leaves
						// them still below manpower.
						if(armee.coolies < armee.manpower && !armee.Cavalry && armee.Soldats && pj.Energie >= 1)
						{
							ActionsManager.manager.RecruitCoolies(pj, armee, false);
						}

						if(armee.coolies < armee.manpower && !armee.Cavalry && armee.Soldats && pj.Energie >= 1)
						{
							ActionsManager.manager.RecruitCoolies(pj, armee, false);
						}
					}
					else
					{
						// Before moving, coolies are recruited up to twice: the first needs 3
						// Energie, the second 2.
						if(armee.coolies < armee.manpower && armee.Soldats && !armee.Cavalry && pj.Energie >= 3)
						{
							ActionsManager.manager.RecruitCoolies(pj, armee, false);
						}

						if(armee.coolies < armee.manpower && !armee.Cavalry && armee.Soldats && pj.Energie >= 2)
						{
							ActionsManager.manager.RecruitCoolies(pj, armee, false);
						}

						// Sends the army from its current district toward the chosen destination.
						SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, destin, armee);
					}
				}

				// The second-largest army uses only its offensive destination, without direction
				// steering or the Shanxi override.
				if(armies.Count > 1 && pj.Energie > 0)
				{
					armee = armies[1];

					destin = ai.GetDestinationOffensifSoldats(armee);

					if(destin != null && armee != null)
					{
						int calculateMove_ = armee.CalculateNoMoveChances();

						if(calculateMove_ > armee.loyaute)
						{
							armee.Pinned = true;
							armee.Controller.Energie--;

							if(armee.Soldats && pj.Energie >= 1 && armee.moral <= 2)
							{
								ActionsManager.manager.Plunder(pj, armee, false);
							}

							if(armee.coolies < armee.manpower && !armee.Cavalry && armee.Soldats && pj.Energie >= 1)
							{
								ActionsManager.manager.RecruitCoolies(pj, armee, false);
							}

							if(armee.coolies < armee.manpower && !armee.Cavalry && armee.Soldats && pj.Energie >= 1)
							{
								ActionsManager.manager.RecruitCoolies(pj, armee, false);
							}
						}
						else
						{
							if(armee.coolies < armee.manpower && !armee.Cavalry && armee.Soldats && pj.Energie >= 2)
							{
								ActionsManager.manager.RecruitCoolies(pj, armee, false);
							}

							SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, destin, armee);
						}
					}
				}

			}
	}
}
