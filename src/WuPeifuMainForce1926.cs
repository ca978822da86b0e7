/*
 * Runs a turn for a character whose armies patrol a fixed railway list. Armies are ranked by
 * loyaute plus artillerie on even turns and randomly on odd ones. Each army may pay or plunder,
 * tear down temples, reclaim or carve out a domain, recruit, collect taxes, and then move: to the
 * nearest railway, along Railways toward ActualTerminus, or toward the capital. After the loop, a
 * character short of money takes a tenth of the richest faction member's Argent. With no armies
 * left, it switches pj.IA to the WuPeifuComeBackAI name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WuPeifuMainForce1926 : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Spots treated as the patrol line; an army on a railway spot outside this list keeps its
    /// best-supplied target.
    /// </summary>
    public List<ProvinceSpots> Railways;
    /// <summary>
    /// Kept between calls and shared by all armies; null until first set, then Xian or Baoding.
    /// </summary>
    public ProvinceSpots ActualTerminus;
    public ProvinceSpots Baoding;
    public ProvinceSpots Xian;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> Armees = pj.GetListArmies();
        
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Even turns put the most loyal and best-gunned armies first, so they act while
            // Energie lasts; odd turns shuffle with a key from 1 to 10 per army.
            Armees = Armees.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            Armees = Armees.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }

        foreach (UniteCombattante Armee in Armees)
        {
            if (Armee.Paid == false && Armee.provinceSpots != null)
            {
                // Unpaid armies are paid only at moral 3 or below. Without the money or Energie,
                // moral below 3 plunders instead, so moral exactly 3 with no payment does nothing.
                if (pj.Energie >= 1 && pj.Argent >= Armee.calculatePay() && Armee.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, Armee);
                }
                else if (Armee.moral < 3)
                {
                    ActionsManager.manager.Plunder(pj, Armee);
                }

                // Runs only for an unpaid army, on a spot not already torn down, and only while
                // Argent is under 500.
                if (Armee.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, Armee.provinceSpots);
                }
            }

            if (Armee.provinceSpots != null)
            {
                bool Capital = Armee.provinceSpots.province.villeSecondaire;

                // Reclaim takes precedence. Carving a domain runs only when reclaim is not
                // possible, pj is a warlord or bandit, and the spot is owned by pj's faction but
                // has another TaxeCollector.
                if (Armee.provinceSpots.Desert == false && Armee.provinceSpots != null && Armee.provinceSpots.owner.CheckAlliance(Armee.faction) == false && Armee.provinceSpots.TestIfEnemyUnit(Armee) == false && pj.Energie >= 3 && Armee.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, Armee);
                }
                else if (pj.warlord || pj.bandit)
                {
                    if (Armee.provinceSpots != null && Armee.provinceSpots.owner == pj.faction && Armee.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                    {
                        ActionsManager.manager.CarveOwnDomain(pj, Armee);
                    }
                }

                if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Armee);
                }
                
                // Levying needs manpower under 8000, moral above 3 and loyaute above 50; the
                // coolie recruitment just before may already have spent Energie.
                if (Armee.Soldats && Armee.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && Armee.moral > 3 && Armee.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, Armee);
                }

                // Next year's taxes are collected only on an unpaid army's spot where pj is
                // TaxeCollector, vitalite is above 25 and Partisans is at least 15. Otherwise,
                // with 15 or fewer Partisans, trusted men are handpicked; at exactly 15 the first
                // branch wins if its other tests pass.
                if (Armee.Paid == false && Armee.provinceSpots != null && Armee.provinceSpots.TaxeCollector == pj && Armee.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, Armee.provinceSpots);
                }
                else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, Armee);
                }

                // Default target, replaced by a railway target when one applies and by a move
                // toward the capital if the result is null.
                ProvinceSpots DestinationEncerclement = ai.GetDestinationBestSupplied(Armee);

                // The terminus flips at each end of the line, so an army on the railway runs back
                // and forth; anywhere else it keeps its current terminus, starting with Xian.
                if (Armee.provinceSpots == Baoding)
                {
                    ActualTerminus = Xian;
                }
                else if (Armee.provinceSpots == Xian)
                {
                    ActualTerminus = Baoding;
                }
                else if (ActualTerminus == null)
                {
                    ActualTerminus = Xian;
                }

                // Off-rail armies head to the nearest railway; armies on a listed railway spot
                // patrol toward ActualTerminus.
                if (Armee.provinceSpots.Railways == false)
                {
                    DestinationEncerclement = ai.GetDestinationNearestRailway(Armee);
                }
                else if (Armee.provinceSpots.Railways == true && Railways.Contains(Armee.provinceSpots))
                {
                    DestinationEncerclement = ai.GetRailPatrolDestination(Armee, ActualTerminus, Railways);
                }

                if (DestinationEncerclement == null)
                {
                    DestinationEncerclement = ai.GetSpotTowardCapital(Armee.provinceSpots, Armee);
                }

                if (DestinationEncerclement != null)
                {
                    // A pinned army spends its turn recruiting coolies up to twice and taking the
                    // salute at moral 4 or below. A moving army recruits coolies only while
                    // Energie is at least 3.
                    if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                    {
                       Armee.Pinned = true;

                        Armee.Controller.Energie--;

                        if (Armee.coolies < Armee.manpower && Armee.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Armee);
                        }

                        if (Armee.moral <= 4 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TaketheSalute(pj, Armee);
                        }

                        if (Armee.coolies < Armee.manpower && Armee.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Armee);
                        }
                    }
                    else
                    {
                        if (Armee.coolies < Armee.manpower && Armee.Soldats == true && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Armee);
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, DestinationEncerclement, Armee);
                    }
                }

                // Training applies to any army with qualite under 2, whether it moved or not.
                if (Armee.qualite < 2 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, Armee);
                }
            }
        }

        bool TroupesNonPayees = false;

        foreach (UniteCombattante Armee in Armees)
        {
            if (Armee.Paid == false)
            {
                TroupesNonPayees = true;
            }
        }

        // Example: pj has Argent 50 and the richest member has 730; Part is floor(73.0) = 73, so
        // pj ends with 123 and the other with 657. Nothing moves when pj is itself the richest.
        if (pj.Argent < 100)
        {
            if (TroupesNonPayees || pj.GetNumberOfSoldiers() < 8000)
            {
                PnjManager pj2 = pj.faction.GetRichestFactionCharacter();

                if (pj2 != null && pj2 != pj)
                {
                    int Part = Mathf.FloorToInt(pj2.Argent * 0.1f);
                    pj.Argent += Part;
                    pj2.Argent -= Part;
                }
            }
        }

        // Armees was read before the loop, so this tests the armies held at the start of the turn.
        if (Armees.Count <= 0)
        {
            pj.IA = "WuPeifuComeBackAI";
        }
    }
}
