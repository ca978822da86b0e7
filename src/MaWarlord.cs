/*
 * Runs one turn of AI decisions for a single PnjManager character. It takes the character's
 * armies, has AIManager pick a main army, and spends the character's Energie and Argent on a fixed
 * sequence of ActionsManager calls. Each army first tries ReclaimDistrict, and the picked army may
 * then be reinforced. With at most one army, or no pick, the character tries to recruit a Bandits
 * unit found in Sichuan. Every third turn each army is checked for pay, plunder or salute, and
 * coolies or reinforcements. Last, the picked army gets a destination, redirected by province on
 * some turns, and either moves through a spawned moving token or is pinned.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
/// <summary>
/// The provinces, district spots and faction below are set in the inspector and are only compared
/// by reference against unit and destination fields inside Resolve.
/// </summary>
public class MaWarlord : MonoBehaviour
{
    public AIManager ai;
    [Space(5)]
    public FactionManager Bandits;
    [Space(5)]
    public Province Sichuan;
    public Province Suiyuan;
    public Province Shaanxi;
    public Province Xinjiang;
    public Province Mongolie;
    public Province Qinghai;
    public Province Gansu;
    [Space(5)]
    public ProvinceSpots Lanzhou;
    public ProvinceSpots Xian;
    public void Resolve(PnjManager pj)
    {
        // This list is reused by every later step; the_army below may be null, and each block that
        // uses it checks for that first.
        List<UniteCombattante> LISTE_UNITES = pj.GetListArmies();
        UniteCombattante the_army = ai.PickArmyInList(LISTE_UNITES);
        foreach (UniteCombattante unite in LISTE_UNITES)
        {
            // Reclaim only when the unit stands on a district whose owner isn't allied to the
            // unit's faction, with no enemy unit there and men left; the 3-Energie test is
            // rechecked on each iteration.
            if (unite.provinceSpots != null && !unite.provinceSpots.owner.CheckAlliance(unite.faction) && !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3 && unite.manpower >0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unite, false);
            }
        }

        if (the_army != null)
        {
            // Cavalry under 600 men on steppe tops up horsemen, needing any Energie and 5 Argent.
            if (the_army.Cavalry && the_army.manpower < 600 && the_army.provinceSpots != null && the_army.provinceSpots.Steppe && pj.Energie >0 && pj.Argent >= 5)
            {
                ActionsManager.manager.RecruitMoreHorsemen(pj, the_army);
            }
            // Infantry levy for non-cavalry Soldats under 1000 men outside desert, needing 2
            // Energie and 100 Argent; because this block needs Cavalry false and the one above
            // needs it true, at most one of them fires.
            if (the_army != null && the_army.manpower < 1000 && the_army.Soldats == true && the_army.Cavalry == false && the_army.provinceSpots != null && !the_army.provinceSpots.Desert && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, the_army);
            }
        }


        // With one army or fewer, or no picked army, look for a Bandits unit in either army slot
        // of every Sichuan district.
        if (LISTE_UNITES.Count <= 1 || the_army==null)
        {
            List<UniteCombattante> liste_bandits = new List<UniteCombattante>();
            foreach (ProvinceSpots districts in Sichuan.ListeDistricts)
            {
                if (districts.Armee1Token.unit != null && districts.Armee1Token.unit.faction == Bandits)
                {
                    liste_bandits.Add(districts.Armee1Token.unit);
                }
                if (districts.Armee2Token.unit != null && districts.Armee2Token.unit.faction == Bandits)
                {
                    liste_bandits.Add(districts.Armee2Token.unit);
                }
            }
            if (liste_bandits.Count > 0)
            {
                foreach (UniteCombattante unite in liste_bandits)
                {
                    // Recruiting costs half of calculatePay as a threshold, so a unit paid 300
                    // needs 150 Argent; the break stops after the first affordable unit.
                    if (pj.Energie >= 2 && pj.Argent >= unite.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unite);
                        break;
                    }
                }
            }
        }
        // Upkeep for every army on turns divisible by 3, such as turn 3, 6 or 9.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante unite in LISTE_UNITES)
            {
                // Unpaid units with loyaute under 60: Bandits units go through TurnIntoRegular and
                // the loop goes on, while other units are paid, the character is set as their
                // Tresorier, and the loop stops, so units after it get none of the checks below.
                if (unite.provinceSpots != null && !unite.Paid && unite.loyaute < 60)
                {
                    if (unite.Bandits && pj.Energie >= 1 && pj.Argent >= unite.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, unite);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unite.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unite);
                        unite.Tresorier = pj;
                        break;
                    }

                }

                // Units with moral 3 or less, outside the faction's home province and on a spot
                // with vitalite above 30, plunder unless the spot is Hui or Steppe; the else
                // branch runs only when this outer test fails, not when Hui or Steppe blocks the
                // plunder.
                if (unite.moral <= 3 && pj.Energie >= 1 && unite.provinceSpots != null && unite.provinceSpots.province != pj.faction.HomeProvince && unite.provinceSpots.vitalite > 30)
                {
                    if (!unite.provinceSpots.Hui && !unite.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.Plunder(pj, unite);
                    }
                }
                else if (unite.loyaute <= 20 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TaketheSalute(pj, unite);
                }
                // Infantry with fewer coolies than men, off desert and steppe, recruits coolies
                // twice if Energie still allows the second call; otherwise cavalry on steppe tops
                // up horsemen, and other infantry up to 5000 men levies troops.
                if (unite.coolies < unite.manpower && unite.Soldats == true && unite.Cavalry == false && pj.Energie >= 1 && unite.provinceSpots != null && !unite.provinceSpots.Desert && !unite.provinceSpots.Steppe)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unite);
                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unite);
                    }
                }
                else if (unite.Cavalry && unite.provinceSpots != null && unite.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >=5)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, unite);
                }
                else if (unite.Cavalry == false && unite.Soldats && unite.manpower <= 5000 && pj.Energie >= 2 && pj.Argent >= 100 && unite.provinceSpots != null && !unite.provinceSpots.Desert)
                {
                    ActionsManager.manager.LeverTroupes(pj, unite);
                }


            }
        }
        if (the_army != null && the_army.provinceSpots != null)
        {
            // Livestock is seized only while cattle is below manpower and the army is on a steppe
            // or oasis-town spot.
            if(the_army.cattle < the_army.manpower && pj.Energie > 0)
            {
                if(the_army.provinceSpots.Steppe || the_army.provinceSpots.OasisTown)
                {
                    ActionsManager.manager.SeizeLivestock(pj, the_army);
                }
            }
            // The default target is infiltration; on turns divisible by 5 with more than one army
            // it switches to an offensive target, and on turn 15 the redirect rules below also
            // apply.
            ProvinceSpots FinalDestination = ai.GetDestinationInfiltration(the_army);
            if (LISTE_UNITES.Count > 1 && GameSetUp.setup.Turn % 5 == 0)
            {
                FinalDestination = ai.GetDestinationOffensifSoldats(the_army);
            }
            // On turns divisible by 3 the destination's province picks a migration direction; the
            // Gansu case tests the army's own province, not the destination's, and is reached only
            // when the destination is in none of the four provinces tested before it.
            if (GameSetUp.setup.Turn % 3 == 0 && FinalDestination != null)
            {
                if (FinalDestination.province == Xinjiang)
                {
                    FinalDestination = ai.GetDestinationMigration(the_army, "SudEst");
                }
                else if (FinalDestination.province == Suiyuan)
                {
                    FinalDestination = ai.GetDestinationMigration(the_army, "Ouest");
                }
                else if (FinalDestination.province == Qinghai)
                {
                    FinalDestination = ai.GetDestinationMigration(the_army, "Est");
                }
                else if (FinalDestination.province == Sichuan)
                {
                    FinalDestination = ai.GetDestinationMigration(the_army, "NordEst");
                }
                else if(the_army.provinceSpots.province == Gansu && Lanzhou.owner != null && !Lanzhou.owner.CheckAlliance(pj.faction))
                {
                    FinalDestination = ai.GetSpotTowardCapital(the_army.provinceSpots, the_army);
                }
                else if(FinalDestination.province == Shaanxi)
                {
                    if(the_army.provinceSpots.province == Shaanxi && Xian.owner !=null && !Xian.owner.CheckAlliance(pj.faction))
                    {
                        FinalDestination = ai.GetSpotTowardCapital(the_army.provinceSpots, the_army);
                    }
                    else
                    {
                        FinalDestination = ai.GetDestinationMigration(the_army, "NordOuest");
                    }
                }
                else if(FinalDestination.province == Mongolie)
                {
                    FinalDestination = ai.GetDestinationMigration(the_army, "SudOuest");
                }

            }
            // A desert destination is replaced by a SudOuest migration target, and the new target
            // is not checked for desert again.
            if (FinalDestination != null && FinalDestination.Desert)
            {
                FinalDestination = ai.GetDestinationMigration(the_army, "SudOuest");
            }
            if (FinalDestination != null)
            {
                // Fall back when the destination holds more than twice the army's men in enemies,
                // so 1000 men avoid a spot with 2001 or more, or when moral is 1 or less:
                // infiltration first, then a random spot.
                if(FinalDestination.NumberOfEnemyMenOnSPot(pj.faction) > the_army.manpower * 2 || the_army.moral <= 1)
                {
                    FinalDestination = ai.GetDestinationInfiltration(the_army);
                    if(FinalDestination == null)
                    {
                        FinalDestination = ai.GetRandomDestination(the_army);
                    }
                }
            }
            if (FinalDestination != null)
            {
                // When CalculateNoMoveChances exceeds loyaute the army stays: it is pinned, its
                // Controller loses one Energie, and low-moral soldiers plunder before Resolve
                // returns; otherwise a moving token is spawned from the current spot.
                if (the_army.CalculateNoMoveChances() > the_army.loyaute)
                {
                    the_army.Pinned = true;
                    the_army.Controller.Energie--;
                    if (the_army.Soldats && pj.Energie >= 1 && the_army.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, the_army);
                        return;
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(the_army.provinceSpots, FinalDestination, the_army);
                }
            }

        }
    }
}
