/*
 * Runs one AI turn for the armies of a given character. Armies are first ordered, and each may
 * reclaim its current district. Each then gets a destination chosen by the province it stands in,
 * with fallbacks through AIManager. Finally each army either stays pinned or spawns a moving token
 * toward that destination. The character's energy gates reclaiming and coolie recruitment.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MukdenJapaneseExpeditionAI : MonoBehaviour
{
    public AIManager ai;
    public ProvinceSpots Mukden;
    public Province Jehol, Zhili, Jilin, Fengtien;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeArmy = pj.GetListArmies();
        // On even turns the strongest armies act first. On odd turns each army gets a random key
        // from 1 to 9, since the integer upper bound is exclusive, and the stable sort keeps list
        // order among equal keys, so the shuffle is coarse.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            ListeArmy = ListeArmy.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            ListeArmy = ListeArmy.OrderByDescending(item => Random.Range(1, 10)).ToList();
        }

        Debug.Log("<color=purple><b>MUDKEN X ARMIES </b></color>=" + ListeArmy.Count);

        foreach (UniteCombattante gouv in ListeArmy)
        {
            // Reclaiming needs a soldier unit in a district owned by a non-ally with no enemy
            // present, at least 3 energy and positive manpower.
            if (gouv.Soldats && gouv.provinceSpots != null && gouv.provinceSpots.owner.CheckAlliance(gouv.faction) == false && gouv.provinceSpots.TestIfEnemyUnit(gouv) == false  && pj.Energie >= 3 && gouv.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, gouv);
            }

            if (gouv.provinceSpots != null && gouv.manpower > 0)
            {
                // The offensive destination is the default, kept for the Mukden spot and for
                // provinces not listed below.
                ProvinceSpots destination = ai.GetDestinationOffensifSoldats(gouv);
                if (gouv.provinceSpots == Mukden)
                {
                    ai.GetDestinationOffensifSoldats(gouv);
                }
                else if (gouv.province == Fengtien && gouv.provinceSpots != Mukden)
                {
                    destination = ai.GetSpotTowardCapital(gouv.provinceSpots, gouv);
                }
                else if (gouv.province == Jehol)
                {
                    destination = ai.GetDestinationMigration(gouv, "Est");
                }
                else if (gouv.province == Zhili)
                {
                    destination = ai.GetDestinationMigration(gouv, "NordEst");
                }
                else if (gouv.province == Jilin)
                {
                    destination = ai.GetDestinationMigration(gouv, "Sud");
                }

                // If every rule yields nothing, a random destination is tried; if that is also
                // null, the army does nothing further.
                if (destination == null)
                {
                    destination = ai.GetRandomDestination(gouv);
                }
                Debug.Log("MUDKEN DESTINATION =" + destination);
                if (destination != null && gouv != null)
                {
                    // When the no-move chance beats loyalty the army stays pinned, its controller
                    // loses 1 energy, and up to two coolie recruitments run, each needing at least
                    // 1 energy.
                    if (gouv.CalculateNoMoveChances() > gouv.loyaute)
                    {
                        gouv.Pinned = true;

                        gouv.Controller.Energie -= 1;
                        if (gouv.coolies < gouv.manpower && gouv.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, gouv);
                        }
                        if (gouv.coolies < gouv.manpower && gouv.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, gouv);
                        }
                    }
                    else
                    {
                        // A moving army recruits coolies at most once and only with 3 or more
                        // energy.
                        if (gouv.coolies < gouv.manpower && gouv.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, gouv);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(gouv.provinceSpots, destination, gouv);
                    }
                }
            }
        }
    }
}
