/*
 * Runs one AI character's turn in a campaign scenario. Its armies are ordered by loyalty plus
 * artillery on even turns and randomly on odd turns. Each army then goes through a fixed sequence
 * of ActionsManager calls gated on the character's energy and money and the unit's morale and
 * loyalty, ending with a move whose direction depends on the army's province. Actions spend the
 * character's shared resources, so armies earlier in the order get first use of them. With no
 * armies at all, the character tries to recruit Bandits-faction units found in its own location's
 * districts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class CampagnAgainstTangShengzhiAI : MonoBehaviour
{
    public AIManager ai;
    public Province Anhui;
    public Province Jiangsu;
    public Province Henan;
    public Province Shandong;
    public Province Jiangxi;
    public Province Hunan;
    public Province Hubei;
    public FactionManager Bandits;

    


    public void Resolve(PnjManager pj)
    {

        List<UniteCombattante> listArmy = pj.GetListArmies();

        // Example: turn 12 sorts by loyaute + artillerie, highest first; on turn 13 every army
        // gets a random key from 1 to 10, because the integer Random.Range excludes its maximum.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            listArmy = listArmy.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            listArmy = listArmy.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
        }



        foreach (UniteCombattante u in listArmy)
        {
            // A district is reclaimed only if it is not desert, its owner is not allied, no enemy
            // unit stands there, and the character has 3 energy.
            if (u.provinceSpots != null && !u.provinceSpots.Desert && !u.provinceSpots.owner.CheckAlliance(u.faction) && !u.provinceSpots.TestIfEnemyUnit(u) && pj.Energie >= 3 && u.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, u, false);
            }

            // Raising here covers armies under 2000 men; the later check allows raising up to
            // 15000 with stricter morale and loyalty limits, so one army can be raised twice in a
            // pass.
            if (u.Soldats && u.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && u.moral > 2 && u.loyaute > 40)
            {
                ActionsManager.manager.LeverTroupes(pj, u, false);
            }

            // Unpaid armies with loyalty under 50 or morale 3 or less are paid; bandit units are
            // turned into regulars instead, and both cost calculatePay in money.
            if (u.provinceSpots != null && !u.Paid)
            {
                if (u.loyaute < 50 || u.moral <= 3)
                {
                    if (u.Bandits && pj.Energie >= 1 && pj.Argent >= u.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, u, false);

                    }
                    else
                    {
                        if (pj.Energie >= 1 && pj.Argent >= u.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, u, false);

                        }
                    }
                }

            }

            // Armies that are still unpaid after the step above can plunder when morale is under
            // 3, and can tear down their district's temples when money is below 500.
            if (!u.Paid && u.provinceSpots != null)
            {
                if (u.moral < 3)
                {
                    ActionsManager.manager.Plunder(pj, u, false);
                }

                if(!u.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, u.provinceSpots, false);
                }
            }

            if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, u, false);

            }

            if (u.provinceSpots != null && !u.Pinned)
            {
                // The default offensive destination is replaced by a migration direction string
                // for Jiangsu, Henan, Anhui, Jiangxi and Hunan; armies in other provinces keep the
                // offensive target.
                ProvinceSpots destination = ai.GetDestinationOffensifSoldats(u);

                if (u.provinceSpots.province == Jiangsu)
                {
                    destination = ai.GetDestinationMigration(u, "Ouest");
                }
                else if (u.provinceSpots.province == Henan)
                {
                    destination = ai.GetDestinationMigration(u, "Sud");
                }
                else if (u.provinceSpots.province == Anhui)
                {
                    destination = ai.GetDestinationMigration(u, "Est");
                }
                else if (u.provinceSpots.province == Jiangxi)
                {
                    destination = ai.GetDestinationMigration(u, "NordOuest");
                }
                else if (u.provinceSpots.province == Hunan)
                {
                    destination = ai.GetDestinationMigration(u, "Nord");
                }

                // A random destination is the fallback when neither lookup finds a spot.
                if (destination == null)
                {
                    destination = ai.GetRandomDestination(u);

                }

                if (destination != null && u != null)
                {
                    // The army is pinned for the turn and costs its controller one energy when the
                    // no-move chance beats its loyalty. Example: chance 60 and loyalty 45 pin it;
                    // otherwise a moving token is spawned toward the destination.
                    if (u.CalculateNoMoveChances() > u.loyaute)
                    {
                        u.Pinned = true;
                        u.Controller.Energie--;

                        if (u.Soldats && pj.Energie >= 1 && u.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, u, false);
                        }



                        if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, u, false);

                        }
                        



                        if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, u, false);

                        }
                    }
                    else
                    {
                        // Before moving, coolies are recruited only while the character has at
                        // least 3 energy, not 1.
                        if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, u, false);

                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(u.provinceSpots, destination, u);
                    }

                }

            }

            if (u.Soldats && u.manpower < 15000 && pj.Energie >= 2 && pj.Argent >= 100 && u.moral > 3 && u.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, u, false);
            }



            // Training happens only on even turns and only for armies of quality below 2.
            if (u.qualite < 2 && pj.Energie >= 2 && GameSetUp.setup.Turn % 2 == 0)
            {
                ActionsManager.manager.TrainTroops(pj, u, false);
            }

        }

        // With no armies, both army tokens of every district in the character's location are
        // scanned for units of the Bandits faction.
        if (listArmy.Count <= 0)
        {
            List<UniteCombattante> listeBandits = new List<UniteCombattante>();

            foreach (ProvinceSpots destrict in pj.Localisation.ListeDistricts)
            {
                if (destrict.Armee1Token.unit != null && destrict.Armee1Token.unit.faction == Bandits)
                {
                    listeBandits.Add(destrict.Armee1Token.unit);
                }

                if (destrict.Armee2Token.unit != null && destrict.Armee2Token.unit.faction == Bandits)
                {
                    listeBandits.Add(destrict.Armee2Token.unit);
                }

            }

            if (listeBandits.Count > 0)
            {
                foreach (UniteCombattante bandit in listeBandits)
                {
                    // Each bandit unit is recruited while energy is at least 2 and money covers
                    // half its pay.
                    if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, bandit, false, false);
                    }
                }
            }
        }
    }

    
}
