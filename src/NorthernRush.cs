/*
 * Runs one AI character's turn as a push north. Armies are sorted by manpower, largest first.
 * Every soldier unit may reclaim its district, and on turns divisible by 4 or 5 all units handle
 * pay, coolies and levies. Only the two largest units move. The first migrates north, north-west
 * or north-east by a roll, unless its province capital is unallied. The second seeks an offensive
 * target. Each mover is either pinned and acts locally, or is sent on with SpawnMovingToken.
 */
using System;
using JetBrains.Annotations;
using System.Linq;
using UnityEngine;
using Photon.Pun;
using TMPro;
using UnityEngine.UI;

[UsedImplicitly]
public class NorthernRush : MonoBehaviour
{
    #region Ressources Handling

    public AIManager ai;
    #endregion

    public void Resolve(PnjManager pj)
    {
        var list = pj.GetListArmies();
        // Largest manpower first, so list[0] and list[1] below are the two biggest armies.
        list = list.OrderByDescending<UniteCombattante, int>(item => item.manpower).ToList();
        foreach (var unit in list)
        {
            //Gains de provinces
            if (unit.Soldats && unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0)
            {
                // Unlike the other loops, only Soldats units reclaim.
                ActionsManager.manager.ReclaimDistrict(pj, unit);
            }
        }
        // Runs on turns 4, 5, 8, 10, 12, 15, 16, 20 and so on.
        if (GameSetUp.setup.Turn % 4 == 0 || GameSetUp.setup.Turn % 5 == 0)
        {
            foreach (var unit in list)
            {
                if (unit.provinceSpots != null && !unit.Paid && unit.loyaute < 60)
                {
                    if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, unit);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unit);
                        unit.Tresorier = pj;
                    }
                }
                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                }
                // The levy cap here is 6000 men.
                if (unit.Soldats && unit.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit);
                }
            }
        }

        //Mouvement
        if (list.Count > 0)
        {
            var unit = list[0];
            var destination = ai.GetDestinationMigration(unit, "Nord");
            // Roll from 1 to 30: 1 to 9 goes north-west (30%), 10 to 19 north-east (a third), and
            // 20 to 30 north (11 in 30).
            var randselect = UnityEngine.Random.Range(1, 31);
            if (randselect < 10)
            {
                destination = ai.GetDestinationMigration(unit, "NordOuest");
            }
            else if (randselect < 20)
            {
                destination = ai.GetDestinationMigration(unit, "NordEst");
            }
            else
                destination = ai.GetDestinationMigration(unit, "Nord");
            ProvinceSpots capitale = null;
            // Finds the first district flagged as capital of the unit's own province.
            foreach (var place in unit.province.ListeDistricts)
            {
                if (place.CapitaleProvince)
                {
                    capitale = place; break;
                }
            }
            if (capitale != null)
            {
                // An unallied capital overrides the rolled direction; if no capital is flagged,
                // the roll stands.
                if (!capitale.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
                }
            }
            if (destination == null)
            {
                // Offensive target only when the migration and capital searches yield nothing.
                destination = ai.GetDestinationOffensifSoldats(unit);
            }


            if (destination != null && unit != null)
            {
                // Pinned when the no-move chance exceeds loyalty. For example, 55 against 40 pins
                // the unit and costs its controller one Energie.
                if (unit.CalculateNoMoveChances() > unit.loyaute)
                {
                    unit.Pinned = true; unit.Controller.Energie--;
                    //Mutinerie de mauvaise humeur
                    if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, unit);
                    }
                    //Recruteur de coolies
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                    // Re-checked after the first recruitment, so a pinned unit may recruit twice.
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                }
                else
                {
                    //Recruteur de coolies
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, destination, unit);
                }
            }
            // The second largest unit moves only if pj still has Energie after the first unit's
            // turn.
            if (list.Count > 1 && pj.Energie > 0)
            {
                var unitaire = list[1];
                var destination2 = ai.GetDestinationOffensifSoldats(unitaire);
                if (destination2 != null && unitaire != null)
                {
                    if (unitaire.CalculateNoMoveChances() > unitaire.loyaute)
                    {
                        unitaire.Pinned = true; unitaire.Controller.Energie--;
                        //Mutinerie de mauvaise humeur
                        if (unitaire.Soldats && pj.Energie >= 1 && unitaire.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, unitaire);
                        }
                        //Recruteur de coolies
                        if (unitaire.coolies < unitaire.manpower && unitaire.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unitaire);
                        }
                        if (unitaire.coolies < unitaire.manpower && unitaire.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unitaire);
                        }
                    }
                    else
                    {
                        //Recruteur de coolies
                        if (unitaire.coolies < unitaire.manpower && unitaire.Soldats && pj.Energie >= 2)
                        {
                            // Here the moving unit needs only 2 Energie to recruit coolies,
                            // against 3 for the first unit.
                            ActionsManager.manager.RecruitCoolies(pj, unitaire);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(unitaire.provinceSpots, destination2, unitaire);
                    }
                }
            }
        }
    }

}
