/*
 * Runs a turn for a character whose armies must fend for themselves. Resolve orders the armies,
 * then for each one pays or converts it, squeezes its spot for resources while unpaid, reclaims or
 * carves out territory, recruits coolies, moves it off exhausted spots, and finally raises and
 * trains troops. Each step is gated on the character's Energie, Argent, Influence or Partisans.
 * The unit's Paid flag decides whether the foraging, tax and moving steps run. When the character
 * has no armies left, its IA is set to ComebackInHomeProvinceAI.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class GiantArmySurvivalAI : MonoBehaviour 
{

	public AIManager ai;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listArmees = pj.GetListArmies();

        // Ordre de tirage au sort
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Even turns order armies by loyaute plus artillerie, highest first. Odd turns give
            // each army a random key from 1 to 10, so the order in which armies spend the shared
            // Energie and Argent is left to chance.
            listArmees = listArmees.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            listArmees = listArmees.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }

        foreach (UniteCombattante unitChargee in listArmees)
        {
            //On paie ses troupes.
            if (unitChargee.provinceSpots != null && !unitChargee.Paid)
            {
                // Pay is needed when loyalty is below 50 or moral is 3 or less. Bandits are
                // converted to regulars instead of paid; both need 1 Energie and Argent covering
                // calculatePay().
                if (unitChargee.loyaute < 50 || unitChargee.moral <= 3)
                {
                    if (unitChargee.Bandits)//Si ce sont des bandits, on les dissout en unité régulière
                    {
                        if (pj.Energie >= 1 && pj.Argent >= unitChargee.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, unitChargee, false);
                        }
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unitChargee.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unitChargee, false);
                    }
                }
            }


            // The following steps up to the starvation move re-check Paid. A unit whose Paid flag
            // is set by then skips plundering, temple demolition, tax collection and the move.
            if (!unitChargee.Paid && unitChargee.provinceSpots != null)
            {
                if (unitChargee.moral < 3)
                {
                    // This plunder is gated only on moral below 3, with no Energie check.
                    ActionsManager.manager.Plunder(pj, unitChargee, false);
                }

                // Temples are torn down once per spot, and only while the character holds less
                // than 500 Argent.
                if (!unitChargee.provinceSpots.tornedDownBuddistTemples
                    && pj.Energie >= 2
                    && pj.Influence >= 20
                    && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, unitChargee.provinceSpots, false);
                }
            }

            // Advance taxes need this character to be the spot's tax collector, vitalite above 25,
            // 2 Energie and 15 Partisans. If any of these fails, trusted men are picked instead
            // when Partisans are 15 or fewer.
            if (!unitChargee.Paid && unitChargee.provinceSpots != null && unitChargee.provinceSpots.TaxeCollector == pj && unitChargee.provinceSpots.vitalite > 25
                && pj.Energie >= 2 && pj.Partisans >= 15)
            {
                ActionsManager.manager.CollectNextyearsTaxes(pj, unitChargee.provinceSpots, false);
            }


            else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
            {
                ActionsManager.manager.HandpickTrustedMen(pj, unitChargee, false);
            }


            // Desert spots are never reclaimed. When reclaiming fails, a warlord or bandit
            // character can carve a domain on a spot its faction owns but whose taxes it does not
            // collect.
            if (unitChargee.provinceSpots != null && !unitChargee.provinceSpots.Desert && !unitChargee.provinceSpots.owner.CheckAlliance(unitChargee.faction) 
                && !unitChargee.provinceSpots.TestIfEnemyUnit(unitChargee) && pj.Energie >= 3
                && unitChargee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unitChargee, false);
            }
            else if (pj.warlord || pj.bandit)
            {
                if (unitChargee.provinceSpots != null && unitChargee.provinceSpots.owner == pj.faction && unitChargee.provinceSpots.TaxeCollector != pj
                    && pj.Energie >= 2 && pj.Influence > 10)
                {
                    ActionsManager.manager.CarveOwnDomain(pj, unitChargee, false);
                }
            }


            // Soldier units with fewer coolies than manpower are topped up on every turn.
            if (unitChargee.coolies < unitChargee.manpower && unitChargee.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, unitChargee, false);
            }

            // A spot at vitalite 25 or less pushes an unpaid, unpinned unit to move.
            if (unitChargee.provinceSpots != null && unitChargee.provinceSpots.vitalite <= 25 && !unitChargee.Paid && !unitChargee.Pinned)
            {
                ProvinceSpots jasagTarget = ai.GetDestinationBestSupplied(unitChargee);

                if (jasagTarget == null)
                {
                    // The random fallback is rejected at vitalite 10 or less, or if it is Desert
                    // or Steppe. A random spot at vitalite 8 leaves the unit where it is.
                    jasagTarget = ai.GetRandomDestination(unitChargee);

                    if (jasagTarget != null)
                    {
                        if (jasagTarget.vitalite <= 10 || jasagTarget.Desert || jasagTarget.Steppe)
                        {
                            jasagTarget = null;
                        }
                    }
                }

                if (jasagTarget != null && unitChargee != null)
                {
                    // A no-move chance above loyaute pins the unit and spends 1 of its
                    // Controller's Energie. The pinned unit may then plunder at moral 2 or less
                    // and recruit coolies up to twice.
                    if (unitChargee.CalculateNoMoveChances() > unitChargee.loyaute)
                    {
                        unitChargee.Pinned = true;
                        unitChargee.Controller.Energie--;
                        if (unitChargee.Soldats && pj.Energie >= 1 && unitChargee.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, unitChargee, false);
                        }

                        if (unitChargee.coolies < unitChargee.manpower && unitChargee.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unitChargee, false);
                        }
						
                        if (unitChargee.coolies < unitChargee.manpower && unitChargee.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unitChargee, false);
                        }
                    }
                    else
                    {
                        // A unit about to move recruits coolies only while 3 Energie remain.
                        if (unitChargee.coolies < unitChargee.manpower && unitChargee.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unitChargee, false);
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(unitChargee.provinceSpots, jasagTarget, unitChargee);
                    }
                }
            }

            // Raising troops is reserved for soldier units under 20000 manpower with moral above 3
            // and loyalty above 50, costing at least 2 Energie and 100 Argent.
            if (unitChargee.Soldats && unitChargee.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && unitChargee.moral > 3 && unitChargee.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, unitChargee, false);
            }
            // Unlike raising, training does not require Soldats.
            if (unitChargee.qualite < 2 && pj.Energie >= 2)
            {
                ActionsManager.manager.TrainTroops(pj, unitChargee, false);
            }
        }
        // Checked after the loop: an empty army list hands the character over to
        // ComebackInHomeProvinceAI.
        if (listArmees.Count <= 0)
        {
            pj.IA = "ComebackInHomeProvinceAI";
        }
    }

}
