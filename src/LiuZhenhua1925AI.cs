/*
 * Runs one turn for a computer-controlled character's armies. It shuffles the character's units,
 * tries to reclaim districts held by non-allied owners, then handles recruitment, pay and movement
 * for each unit in turn. Every action goes through ActionsManager and is gated on the character's
 * Energie and Argent, so units handled earlier can use up what later units would need. Before turn
 * 790 the movement target depends on the province: infantry in Shaanxi or Shanxi migrate east, and
 * units in Henan head toward the capital while Kaifeng's owner is not allied with the faction.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class LiuZhenhua1925AI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Bandits;

    [Space(3)]
    public Province Henan;
    public Province Shaanxi;
    public Province Shanxi;

    [Space(3)]
    public ProvinceSpots Kaifeng;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeUnites = pj.GetListArmies();

        // Each element gets a fresh random key, which shuffles the list so that no unit is always
        // served first when Energie runs short.
        ListeUnites = ListeUnites.OrderBy(item => Random.Range(1, 11)).ToList();

        // With no armies the IA string is switched, but the method still runs; both loops then do
        // nothing on the empty list.
        if (ListeUnites.Count == 0)
        {
            pj.IA = "CivilGovernorCounterInsurgency";
        }


        foreach (UniteCombattante unite in ListeUnites)
        {
            // Reclaims only where the spot's owner is not allied, no enemy unit is present and the
            // unit still has men; the 3-Energie floor is checked again for each unit.
            if (unite.provinceSpots != null && !unite.provinceSpots.owner.CheckAlliance(unite.faction) &&
                !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3 && unite.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unite, false);
            }
        }


        //manage troops
        foreach (UniteCombattante Unite in ListeUnites)
        {
            // Reinforcement runs one turn in five (turns 5, 10, 15...). Infantry short of coolies
            // get up to two coolie recruits, cavalry on steppe recruit horsemen, and other
            // infantry at or below 8000 men levy troops.
            if (GameSetUp.setup.Turn % 5 == 0)
            {
                if (Unite.coolies < Unite.manpower && Unite.Soldats && !Unite.Cavalry &&
                    pj.Energie >= 1 && Unite.provinceSpots != null && !Unite.provinceSpots.Desert && !Unite.provinceSpots.Steppe)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Unite, false);
                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, Unite, false);
                    }
                }

                else if (Unite.Cavalry && Unite.provinceSpots != null && Unite.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, Unite, false);
                }

                else if (!Unite.Cavalry && Unite.Soldats && Unite.manpower <= 8000 &&
                    pj.Energie >= 2 && pj.Argent >= 100 && Unite.provinceSpots != null && !Unite.provinceSpots.Desert)
                {
                    ActionsManager.manager.LeverTroupes(pj, Unite, false);
                }
            }


            // Every other turn, unpaid units with morale below 3 or loyalty below 40 are either
            // made regular (bandit units) or paid, and Tresorier records the character who paid
            // them.
            if (GameSetUp.setup.Turn % 2 == 0 && Unite.provinceSpots != null && !Unite.Paid)
            {
                if (Unite.moral < 3 || Unite.loyaute < 40)
                {
                    if (Unite.Bandits && pj.Energie >= 1 && pj.Argent >= Unite.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, Unite, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= Unite.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Unite, false);
                        Unite.Tresorier = pj;
                    }
                }
            }

            // Units with no spot are skipped for upkeep and movement.
            if (Unite.provinceSpots != null)
            {
                if (Unite.coolies < Unite.manpower && Unite.Soldats && !Unite.Cavalry &&
                    pj.Energie >= 1 && Unite.provinceSpots != null && !Unite.provinceSpots.Desert && !Unite.provinceSpots.Steppe)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Unite, false);
                }


                // Livestock is seized only on steppe or oasis spots, and only while cattle are
                // fewer than men.
                if (Unite.cattle < Unite.manpower && pj.Energie > 0)
                {
                    if (Unite.provinceSpots.Steppe || Unite.provinceSpots.OasisTown)
                    {
                        ActionsManager.manager.SeizeLivestock(pj, Unite, false, false);
                    }
                }


                // The offensive target is the default; the turn-based overrides below may replace
                // it, and a random destination is the fallback when they all give null.
                ProvinceSpots Destination = ai.GetDestinationOffensifSoldats(Unite);

                if (GameSetUp.setup.Turn < 790)
                {
                    if (Unite.provinceSpots.province == Shaanxi || Unite.provinceSpots.province == Shanxi)
                    {
                        if (!Unite.Cavalry)
                        {
                            Destination = ai.GetDestinationMigration(Unite, "Est");
                        }
                    }

                    else if (!Kaifeng.owner.CheckAlliance(pj.faction) && Unite.provinceSpots.province == Henan)
                    {
                        Destination = ai.GetSpotTowardCapital(Unite.provinceSpots, Unite);
                    }
                }

                if (Destination == null)
                {
                    Destination = ai.GetRandomDestination(Unite);
                }

                if (Destination != null)
                {
                    // When the no-move roll beats loyalty, the unit is pinned and its controller
                    // loses one Energie. Low-morale infantry outside Shaanxi then plunder where
                    // they stand.
                    if (Unite.CalculateNoMoveChances() > Unite.loyaute)
                    {
                        Unite.Pinned = true;
                        Unite.Controller.Energie--;

                        if (Unite.Soldats && pj.Energie >= 1 && Unite.moral <= 2 && Unite.provinceSpots.province != Shaanxi)
                        {
                            ActionsManager.manager.Plunder(pj, Unite, false);
                        }
                    }
                    else
                    {
                        // A last coolie top-up is tried before the moving token is spawned.
                        if (Unite.coolies < Unite.manpower && Unite.Soldats && !Unite.Cavalry &&
                        pj.Energie >= 1 && Unite.provinceSpots != null && !Unite.provinceSpots.Desert && !Unite.provinceSpots.Steppe)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Unite, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(Unite.provinceSpots, Destination, Unite);
                    }
                }
            }
        }
    }
}
