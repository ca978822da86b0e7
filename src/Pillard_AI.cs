/*
 * Runs one AI turn for a character's armies. It adds coolies, pins or moves armies that stand in
 * provinces with low vitalite, and otherwise trains or plunders. Every action goes through
 * ActionsManager or SpawnUnitsManager and spends Energie.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pillard_AI : MonoBehaviour
{
    public AIManager ai;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The list walked below comes from pj.GetListArmies(). Armies are handled in order, so Energie
    /// spent on one army leaves less for the armies after it.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListActivearmies = new List<UniteCombattante>();

        foreach (var item in ListManager.manager.GetListActiveArmees())
        {
            if (item.Controller == this && item.Controller != null)
            {
                if (item.manpower > 0 && !item.Pinned)
                {
                    ListActivearmies.Add(item);
                }
            }
        }
        ListActivearmies = new List<UniteCombattante>();
        ListActivearmies = pj.GetListArmies();
        foreach (var item in ListActivearmies)
        {
            // Energie is checked right before each call, so an action only runs while enough
            // points are left at that moment.
            if ((item.coolies < item.manpower) && (item.Soldats) && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, item, false);
            }
            // An unpaid, unpinned army in a province with vitalite at 25 or less looks for the
            // best supplied destination.
            if (item.provinceSpots.vitalite <= 25 && !item.Paid && !item.Pinned)
            {
                ProvinceSpots destination = ai.GetDestinationBestSupplied(item);
                if (destination != null && item != null)
                {
                    // When CalculateNoMoveChances exceeds loyaute, the army stays. It is pinned
                    // and its Controller loses 1 Energie. It then plunders if moral is 2 or lower,
                    // and adds coolies up to two more times.
                    if (item.CalculateNoMoveChances() > item.loyaute)
                    {
                        item.Pinned = true;
                       item.Controller.Energie --;
                        if (item.Soldats && pj.Energie >= 1 && item.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, item, false);
                        }
                        if ((item.coolies < item.manpower) && (item.Soldats) && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }
                        if ((item.coolies < item.manpower) && (item.Soldats) && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }
                    }
                    else
                    {
                        // An army that moves recruits coolies only with at least 3 Energie, then a
                        // moving token is spawned from its province to the destination.
                        if ((item.coolies < item.manpower) && (item.Soldats) && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);
                    }

                }
                else
                {
                    // With no destination, an army whose qualite is below 2 trains up to twice,
                    // and each time needs 2 Energie.
                    if ((item.qualite < 2) && (pj.Energie >= 2))
                    {
                        ActionsManager.manager.TrainTroops(pj, item, false);
                    }
                    if ((item.qualite < 2) && (pj.Energie >= 2))
                    {
                        ActionsManager.manager.TrainTroops(pj, item, false);
                    }
                }

            }
            else if (item.Paid == false && pj.Energie > 0 && item.moral <= 3)
            {
                // Reached for armies outside the low-vitalite case: an unpaid army with moral at 3
                // or lower plunders while any Energie is left.
                ActionsManager.manager.Plunder(pj, item, false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
