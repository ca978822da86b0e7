/*
 * Runs one turn for a character commanding field armies. The armies are shuffled into a random
 * order, may reclaim hostile districts, and at most one economic action is taken from them; each
 * unit may then be paid, resupplied and moved. Henan, Hubei and Shaanxi can override AIManager's
 * default offensive destination, with the Hankow and Xian districts as objectives. Every fourth
 * turn, with fewer than two armies, the character tries to hire the largest affordable Bandits
 * unit in its current province, which ends the turn.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//AI rules for Hu Jingyi 1925
public class HuJingyi1925AI : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Faction matched by reference against units found in district army slots when looking for
    /// bandits to hire.
    /// </summary>
    public FactionManager  Bandits;


    [Space(3)]
    public Province Henan;
    public Province Shaanxi;
    public Province Hubei;

    [Space(3)]
    public ProvinceSpots Hankow;
    public ProvinceSpots Xian;

    //This function is resolving the NPC actions
    public void Resolve(PnjManager pj)
    {
        //Create a list of the player's armies on the map, to purchase and use them if possible.
        List<UniteCombattante> playerArmies = pj.GetListArmies();
        // A random key from 1 to 10 per unit shuffles the order, with ties keeping the list's
        // order, so which unit claims the single economic action varies from turn to turn.
        playerArmies = playerArmies.OrderBy(item => (UnityEngine.Random.Range(1, 11))).ToList();

        //------------------------RETAKE CAPTURED DISTRICTS-------------------
        foreach (var unit in playerArmies)
        {
            // A unit reclaims its district when that district's owner is not allied with the
            // unit's faction and no enemy unit stands there. It needs 3 energy and a non-empty
            // unit.
            if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && unit.provinceSpots.TestIfEnemyUnit(unit) == false && pj.Energie >= 3 && unit.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unit);
            }
        }
        // ------------ ECONOMIC ACTIONS FOR THE ARMIES ------------
        foreach (var unit in playerArmies)
        {
            // Only the first unit standing on a qualifying district acts, and the break limits the
            // whole army list to one economic action per turn.
            if (unit.provinceSpots != null)
            {
                //---------Torn down all the Budust Temples in the province.-------------
                if (unit.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 1000)
                {
                    // Temples come first. If that test fails for any reason, including holding
                    // 1000 money or more, tax collection is tried on districts owned outright by
                    // pj's faction with vitalite above 30.
                    ActionsManager.manager.TornDownBuddistTemple(pj, unit.provinceSpots);
                    break;
                }
                else if (unit.provinceSpots.owner == pj.faction && pj.Energie >= 2 && pj.Partisans >= 10 && unit.provinceSpots.vitalite > 30)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, unit.provinceSpots);
                    break;
                }
            }
        }

        //---------------- PAY AND RESUPPLY ARMIES-------------------------------------
        foreach (var unit in playerArmies)
        {
            //---------------ENGAGE PAY-----------------------------------------------
            if (unit.provinceSpots != null)
            {
                // Only unpaid units with morale under 50 are handled. Bandit units are turned
                // regular instead of paid, and both choices need money of at least calculatePay().
                if (unit.Paid == false && unit.moral < 50)
                {
                    if (unit.Bandits == true && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, unit);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unit);
                        unit.Tresorier = pj;
                    }
                }
            }
            //------------- RESUPPLY MEN-----------
            if (GameSetUp.setup.Turn % 2 == 0 && unit.coolies < unit.manpower && unit.Soldats == true && unit.Cavalry == false && pj.Energie >= 1 && unit.provinceSpots != null && unit.provinceSpots.Desert == false && unit.provinceSpots.Steppe == false)
            {
                // On even turns, foot units (Soldats, not Cavalry) with fewer coolies than
                // manpower recruit coolies, except in desert or steppe districts.
                ActionsManager.manager.RecruitCoolies(pj, unit);
            }

            //______HANDPICK TRUSTED MEN___________________---
            if (GameSetUp.setup.Turn % 3 == 0 && pj.Influence >= 5 && pj.Energie > 0 && pj.Partisans < 15)
            {
                // This is checked per unit, so every third turn with partisans under 15 it can run
                // once for each army while influence and energy last.
                ActionsManager.manager.HandpickTrustedMen(pj, unit);
            }

            //______MOVE THEM TOWARDS SOME TARGETS WHETHER OR NOT IN THEIR HOMETOWN_________--
            if (unit.provinceSpots == null)
            {
                // Units not on a district cannot move, so the rest of the loop is skipped for
                // them.
                continue;
            }
            ProvinceSpots spot = ai.GetDestinationOffensifSoldats(unit);

            // Henan sends units southwest only on even turns. Hubei aims at a secondary city until
            // Hankow's owner is allied, then migrates northwest. Shaanxi aims at the capital until
            // Xian's owner is allied. Any other case keeps the offensive destination.
            if (unit.provinceSpots.province == Henan && GameSetUp.setup.Turn % 2 == 0)
            {
                spot = ai.GetDestinationMigration(unit, "SudOuest");
            }
            else if (unit.provinceSpots.province == Hubei && Hankow.owner.CheckAlliance(pj.faction) == false)
            {
                spot = ai.GetSpotTowardSecondaryCity(unit.provinceSpots, unit);
            }
            else if (unit.provinceSpots.province == Hubei)
            {
                //hankow always heads to the Nord-Ouest
                spot = ai.GetDestinationMigration(unit, "NordOuest");
            }
            else if (unit.provinceSpots.province == Shaanxi && Xian.owner.CheckAlliance(pj.faction) == false)
            {
                spot = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
            }

            if (spot != null)
            {
                // When CalculateNoMoveChances() exceeds the unit's loyalty, the unit is pinned
                // instead of moving. Its Controller, who may not be pj, loses 1 energy, and a unit
                // with morale 2 or less also plunders.
                if (unit.CalculateNoMoveChances() > unit.loyaute)
                {
                    unit.Pinned = true;
                    unit.Controller.Energie -= 1;
                    if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, unit);
                    }
                }

                else
                {
                    // Before moving, coolies are topped up on any turn, not only on even ones.
                    if (unit.coolies < unit.manpower && unit.Soldats == true && unit.Cavalry == false && pj.Energie >= 1 && unit.provinceSpots != null && unit.provinceSpots.Desert == false && unit.provinceSpots.Steppe == false)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, spot, unit);
                }
            }
        }

        //-------------- LOOK FOR LOCAL BANDITS IN THE PROVINCE--------------

        if (GameSetUp.setup.Turn % 4 == 0 && playerArmies.Count < 2)
        {
            // Both army slots of every district in pj's current province are scanned for units of
            // the Bandits faction.
            List<UniteCombattante> BanditsInProvince = new List<UniteCombattante>();
            foreach (var district in pj.Localisation.ListeDistricts)
            {
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
                {
                    BanditsInProvince.Add(district.Armee1Token.unit);
                }
                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Bandits)
                {
                    BanditsInProvince.Add(district.Armee2Token.unit);
                }
            }

            // Largest manpower comes first, so the biggest unit affordable at half its pay is
            // hired. For example, a pay of 400 needs 200 money.
            BanditsInProvince = BanditsInProvince.OrderByDescending(item => item.manpower).ToList();

            if (BanditsInProvince.Count > 0)
            {
                foreach (UniteCombattante unitB in BanditsInProvince)
                {
                    if (pj.Energie >= 2 && pj.Argent >= unitB.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unitB, false, true);
                        // Hiring ends Resolve, so at most one bandit unit is taken per turn.
                        return;
                    }
                }
            }
        }

        //-------------------END OF HU JINYI AI------------------
    }
}
