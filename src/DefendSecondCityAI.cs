/*
 * Steers each of pj's armies toward its province's villeSecondaire and, once there, toward an
 * offensive target. On even turns armies act in order of loyaute plus artillerie, highest first;
 * on odd turns the order is random. Order matters because all armies draw on the same Energie and
 * Argent of pj. For each army placed on a spot, the loop reclaims ground, pays or regularizes
 * wavering troops, adds coolies and levies. It then moves the army or pins it, and finally trains
 * it.
 */
using System.Collections.Generic;
using Photon.Pun;
using System.Linq;
using UnityEngine;

public class DefendSecondCityAI : MonoBehaviour
{
    public AIManager ai;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeArmies = pj.GetListArmies();
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            listeArmies = listeArmies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            // A random key per item makes the descending sort a shuffle.
            listeArmies = listeArmies.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }
        foreach (UniteCombattante armee in listeArmies)
        {
            if (armee.provinceSpots != null)
            {
                // The target city is taken from the army's current province, so it changes as the
                // army crosses provinces.
                ProvinceSpots districtCentreoperatif = armee.provinceSpots.province.villeSecondaire;

                // Desert spots are never reclaimed; other spots are reclaimed when not owned by an
                // ally and free of enemy units.
                if (!armee.provinceSpots.Desert && armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction) && !armee.provinceSpots.TestIfEnemyUnit(armee) && pj.Energie >= 3 && armee.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, armee);                   
                }

                if (armee.provinceSpots != null && !armee.Paid)
                {
                    if (armee.loyaute < 50 || armee.moral <= 3)
                    {
                        // Bandits are turned into regulars instead of paid; both options require
                        // Argent at least calculatePay().
                        if (armee.Bandits && pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, armee);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, armee);
                        }
                    }
                }

                if (armee.coolies < armee.manpower && armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, armee);
                }

                // Levies stop at 8000 manpower and need a steady army (moral above 3, loyaute
                // above 50) plus 100 Argent.
                if (armee.Soldats && armee.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 3 && armee.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, armee);
                }

                ProvinceSpots positionCible = ai.GetDestinationBestSupplied(armee);
                // Away from the secondary city the army steps toward it; standing on it, it looks
                // for an offensive destination.
                if (armee.provinceSpots != districtCentreoperatif)
                {
                     positionCible = ai.GetSpotTowardSecondaryCity(armee.provinceSpots, armee);
                }
                else
                {
                    positionCible = ai.GetDestinationOffensifSoldats(armee);
                }

                if (positionCible != null)
                {
                    // When CalculateNoMoveChances() exceeds loyaute the order fails; for example,
                    // a roll of 60 against loyaute 50 pins the army and costs its Controller, not
                    // necessarily pj, one Energie, and the turn goes to coolies and morale
                    // instead.
                    if (armee.CalculateNoMoveChances() > armee.loyaute)
                    {
                        armee.Pinned = true;
                        armee.Controller.Energie--;
                        if (armee.coolies < armee.manpower && armee.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, armee);
                        }
                        if (armee.moral <= 4 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TaketheSalute(pj, armee);
                        }
                        if (armee.coolies < armee.manpower && armee.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, armee);
                        }
                    }
                    else
                    {
                        // Before a move, coolies need 3 Energie rather than 1, so moving armies
                        // recruit only when more Energie is left.
                        if (armee.coolies < armee.manpower && armee.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, armee);
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, positionCible, armee);
                    }
                }

                // Training applies to any army with qualite below 2, whether it moved or not.
                if (armee.qualite < 2 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, armee);
                }
            }
        }
    }
}
