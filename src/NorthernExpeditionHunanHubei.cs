/*
 * Runs one AI character's armies for a single turn. Each unit is ranked, may reclaim its district,
 * and on turns divisible by 3 or 5 handles pay, levies, coolies and the faction's stored weapons.
 * It then picks a destination: a northward migration by default, replaced according to the unit's
 * province, the turn number and a 1 to 10 roll. For Hunan and Hubei, the choice also depends on
 * whether the Changsha, Wuchan and Hankow spots are allied. A unit is then either pinned and acts
 * where it stands, or is sent off with SpawnMovingToken. The ranking decides which unit receives
 * the faction's weapon stock.
 */
using System;
using JetBrains.Annotations;
using System.Linq;
using UnityEngine;
using Photon.Pun;
using TMPro;
using UnityEngine.UI;

[UsedImplicitly]
public class NorthernExpeditionHunanHubei : MonoBehaviour
{
    #region Ressources Handling

    public AIManager ai;
    /// <summary>
    /// Key city spots. Changsha decides how Hunan units behave, and Wuchan and Hankow decide how
    /// Hubei units behave, each by whether its owner is allied to pj.faction.
    /// </summary>
    public ProvinceSpots Changsha; public ProvinceSpots Hankow; public ProvinceSpots Wuchan;
    /// <summary>
    /// Compared by reference with unit.province to choose the movement branch; a unit in none of
    /// these provinces keeps the default northward migration.
    /// </summary>
    public Province Hunan; public Province Jiangxi; public Province Guangxi; public Province Guizhou;
    public Province Hubei;
    #endregion

    public void Resolve(PnjManager pj)
    {
        var list = pj.GetListArmies();
        //Order
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Even turns: highest loyalty plus artillery goes first. For example, loyalty 70 with
            // 5 artillery (75) ranks above loyalty 60 with 10 (70).
            list = list.OrderByDescending<UniteCombattante, int>(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            // Odd turns: each unit gets one random key from 1 to 10, since the int upper bound is
            // exclusive. The result is a shuffle in which ties keep their list order.
            list = list.OrderByDescending<UniteCombattante, int>(item => UnityEngine.Random.Range(1, 11)).ToList();
        }
        foreach (var unit in list)
        {
            //Gains de provinces
            if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0)
            {
                // Only when the unit stands on a spot owned by an unallied faction, no enemy unit
                // is present, and the unit still has men.
                ActionsManager.manager.ReclaimDistrict(pj, unit);
            }
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                // Every third turn, unpaid units below 60 loyalty are handled: bandit units are
                // made regular, and others are paid with pj recorded as their Tresorier.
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
                // Levy only for soldier units under 10000 men that have moral above 3 and loyalty
                // above 50.
                if (unit.Soldats && unit.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit);
                }
                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                }
            }
            if (GameSetUp.setup.Turn % 5 == 0)
            {
                if (unit.manpower > unit.guns)
                {
                    // The whole faction stock goes to the first unit in the sorted order that has
                    // more men than guns. Armes is then zeroed, so later units add nothing this
                    // turn.
                    unit.guns += pj.faction.Armes; pj.faction.Armes = 0;
                }
                if (unit.manpower > 1000 && unit.loyaute > 50 && unit.moral > 2)
                {
                    // Machine guns and artillery follow the same first-taker rule, but only for
                    // units over 1000 men with loyalty above 50 and moral above 2.
                    unit.mitrailleuses += pj.faction.mitrailleuses; pj.faction.mitrailleuses = 0;
                    unit.artillerie += pj.faction.artillerie; pj.faction.artillerie = 0;
                }
            }
            //Mouvement
            ProvinceSpots destination = ai.GetDestinationMigration(unit, "Nord");
            // One roll from 1 to 10 per unit: rand <= 5 gives a 50% split and rand <= 7 a 70% one.
            var rand = UnityEngine.Random.Range(1, 11);
            if (unit.province == Hunan)
            {
                // Hunan: attack every fourth turn. Otherwise head for the capital while Changsha
                // is unallied, and once it is allied, fan out north-east or north-west.
                if (GameSetUp.setup.Turn % 4 == 0)
                {
                    destination = ai.GetDestinationOffensifSoldats(unit);
                }
                else if (!Changsha.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
                }
                else
                {
                    if (rand <= 5)
                    {
                        destination = ai.GetDestinationMigration(unit, "NordEst");
                    }
                        
                    else
                        destination = ai.GetDestinationMigration(unit, "NordOuest");
                }
            }
            else if (unit.province == Jiangxi)
            {
                if (rand <= 5)
                {
                    destination = ai.GetDestinationMigration(unit, "NordOuest");
                }
                else
                    destination = ai.GetDestinationMigration(unit, "Ouest");
            }
            else if (unit.province == Guangxi)
            {
                // In Guangxi the remaining 30% keep the default northward migration.
                if (rand <= 7)
                {
                    destination = ai.GetDestinationMigration(unit, "NordEst");
                }
            }
            else if (unit.province == Guizhou)
            {
                if (rand <= 7)
                {
                    destination = ai.GetDestinationMigration(unit, "Est");
                }
                else
                    destination = ai.GetDestinationMigration(unit, "SudEst");
            }
            else if (unit.province == Hubei)
            {
                // Hubei: take Wuchan first, then Hankow, and look for an offensive target only
                // once both are allied.
                if (!Wuchan.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
                }
                else if (!Hankow.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardSecondaryCity(unit.provinceSpots, unit);
                }
                else
                    destination = ai.GetDestinationOffensifSoldats(unit);
            }
            if (destination != null && unit != null)
            {
                // A unit whose no-move chance exceeds its loyalty stays put, and its controller
                // loses one Energie. For example, a chance of 55 against loyalty 40 pins the unit.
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
                    // Coolies and Energie are re-read after the first recruitment, so a pinned
                    // unit may recruit twice.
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
                        // A moving unit needs at least 3 Energie to recruit coolies before
                        // leaving, against 1 when pinned.
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, destination, unit);
                }
            }

        }
    }

}
