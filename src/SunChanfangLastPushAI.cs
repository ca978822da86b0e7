/*
 * Runs one turn of a warlord's final-phase AI that keeps armies patrolling a railway line toward
 * Shanghai. Armies are handled in armored-train order on even turns and in random order on odd
 * turns. Each one may reclaim its district, raise troops (borrowing from the richest faction
 * member when short of money), hire coolies and get paid. It then moves to a rail patrol spot, or
 * to a random one.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SunChanfangLastPushAI : MonoBehaviour
{
    public AIManager ai;

    [Space(5)]
    public List<ProvinceSpots> RailwaysPatrol;
    public ProvinceSpots Shanghai;

    public void Resolve(PnjManager pj)
    {
        var myarmies = pj.GetListArmies();
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            myarmies = myarmies.OrderByDescending(item => item.armoredTrain).ToList();
        }
        else myarmies = myarmies.OrderByDescending(item => Random.Range(1,11)).ToList();

        foreach (var item in myarmies)
        {
            if(item.provinceSpots != null && item.provinceSpots.owner != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3)
            {
                ActionsManager.manager.ReclaimDistrict(pj, item, false);
            }

            if(item.manpower <= 10000 && item.Controller == pj && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, item, false);
            }
            else if(item.manpower < 5000 && pj.Argent < 100)
            {
                var richestmember = pj.faction.GetRichestFactionCharacter();
                if (richestmember != null && richestmember != pj)
                {
                    // The richest other member gives 20% of their money, rounded down, so 57 money
                    // moves 11. The levy is then retried if this lifts pj to 100.
                    int transfer = (int)Mathf.Floor(richestmember.Argent * 0.2f);

                    pj.Argent += transfer;
                    richestmember.Argent -= transfer;
                }

                if (item.Controller == pj && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, item, false);
                }
            }

            if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, item, false);
            }

            if(item.provinceSpots != null && !item.Paid)
            {
                // Only unpaid armies below 50 loyalty, or at morale 3 or lower, are paid.
                if(item.loyaute < 50 || item.moral <= 3)
                {
                    if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);
                    }
                }
            }

            ProvinceSpots destination = ai.GetRailPatrolDestination(item, Shanghai, RailwaysPatrol);


            if (destination == null)
            {
                destination = ai.GetRandomDestination(item);
            }

            if (destination != null)
            {
                if (item.CalculateNoMoveChances() > item.loyaute)
                {
                    item.Pinned = true;
                    item.Controller.Energie--;
                    // A pinned soldier army at morale 2 or lower plunders instead of marching.
                    if (item.Soldats && pj.Energie >= 1 && item.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, item, false);
                    }

                }
                else
                {
                    // Hiring coolies before a march needs 3 energy here, more than the 1 asked
                    // earlier in the loop.
                    if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, item, false);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);
                }
            }
        }
    }

}
