/*
 * Runs one turn for a computer-controlled character based in Guangxi. Resolve first sends the
 * character to Guangxi if it is elsewhere, then orders its armies and, for each one in turn, tries
 * to reclaim districts, raise troops, pay or regularise units, plunder and tear down temples on
 * some turns, recruit coolies, and move. Movement uses fixed compass directions through AIManager
 * to pull units back from other provinces, while units in Guangxi or Guizhou head for the Guangxi
 * capital or go on the offensive. Every action checks Energie, Argent or Influence as they stand
 * at that moment, so armies earlier in the list get first claim on them. A character with no
 * armies tries instead to recruit Bandits units found in its current province.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using System;
using System.Linq;

public class GuangxiAnabaseAI : MonoBehaviour
{

    /// <summary>
    /// Supplies every destination choice: migration by direction, approach to a capital, offensive
    /// moves and random moves.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// These are compared by reference with a district's owner to pick reclaim targets; Bandits
    /// marks units that can be recruited when the character has no armies.
    /// </summary>
    public FactionManager Communists, TangShengzi, GMDwuhan, Bandits;

    [Space(5)]
    public Province Jiangxi, Jiangsu, Zheijiang, Fujian, Guangdong, Hunan, Hubei, Guangxi, Guizhou;


    public void Resolve(PnjManager pj)
    {
        // The bandit fallback at the end of Resolve scans pj.Localisation, so it reads whatever
        // province that field holds after this call.
        if (pj.Localisation != Guangxi)
        {
            ActionsManager.manager.Voyager(pj, Guangxi);
        }

        List<UniteCombattante> list = pj.GetListArmies();

        // On even turns armies are sorted by loyaute plus artillerie, highest first: a unit with
        // 60 and 10 (70) comes before one with 65 and 0 (65). On odd turns each unit gets a random
        // key from 1 to 10, which shuffles the list. Resources are spent in list order, so the
        // sort decides which armies act first.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            list = list.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            list = list.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
        }

        foreach (UniteCombattante armee in list)
        {
            // A district is reclaimed only when it is not desert, its owner is not allied with the
            // army's faction, and it holds no enemy unit. Each reclaim needs 3 Energie and a unit
            // with men.
            if (armee.provinceSpots != null && !armee.provinceSpots.Desert && !armee.provinceSpots.owner.CheckAlliance(armee.faction))
            {
                if (!armee.provinceSpots.TestIfEnemyUnit(armee))
                {
                    if (pj.Energie >= 3 && armee.manpower > 0)
                    {
                        // Only districts held by Communists, TangShengzi or GMDwuhan, or lying in
                        // Guangxi or Guizhou, are reclaimed; districts of other unallied owners
                        // are left alone.
                        if (armee.provinceSpots.owner == Communists || armee.provinceSpots.province == Guangxi || armee.provinceSpots.province == Guizhou || armee.provinceSpots.owner == TangShengzi || armee.provinceSpots.owner == GMDwuhan)
                        {
                            ActionsManager.manager.ReclaimDistrict(pj, armee);
                        }

                    }
                }
            }

            if (armee.Soldats)
            {
                // Soldier units under 2000 men are topped up if morale is above 2 and loyalty
                // above 40. A later check allows units inside Guangxi to grow to 6000.
                if (armee.manpower < 2000)
                {
                    if (pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 2 && armee.loyaute > 40)
                    {
                        ActionsManager.manager.LeverTroupes(pj, armee);
                    }
                }
            }

            if (armee.provinceSpots != null)
            {
                // Unpaid units with loyalty under 50 or morale of 3 or less are handled only if
                // Argent covers calculatePay(). Bandit units are turned into regulars and all
                // others are paid.
                if (!armee.Paid && (armee.loyaute < 50 || armee.moral <= 3))
                {
                    if (armee.Bandits)
                    {
                        if (pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, armee);
                        }
                    }
                    else
                    {
                        if (pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, armee);
                        }
                    }

                }
            }

            // Every fourth turn this block runs for unpaid units. It applies no Energie check
            // before plunder, and temples are torn down only while Argent is below 500.
            if (!armee.Paid && armee.provinceSpots != null && GameSetUp.setup.Turn%4 == 0) { 
                if(armee.moral < 3) {
                    ActionsManager.manager.Plunder(pj, armee);
                }

                if(!armee.provinceSpots.tornedDownBuddistTemples) {
                    if (pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                    {
                        ActionsManager.manager.TornDownBuddistTemple(pj, armee.provinceSpots);
                    }
                    
                }
            }

           

            // Each soldier unit with fewer coolies than manpower gets one recruitment here for 1
            // Energie. A unit that ends up pinned below gets more chances.
            if (armee.coolies < armee.manpower && armee.Soldats)
            {
                if (pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, armee);
                }
            }

            
            // Pinned units skip movement. North-flagged provinces, Hubei and Hunan send units
            // "Sud"; Jiangsu, Zheijiang and Jiangxi send them "SudOuest"; Fujian and Guangdong
            // send them "Ouest".
            if (armee.provinceSpots != null && !armee.Pinned)
            {
                ProvinceSpots destination = null;

                //Retour a la base de départ
                if (armee.provinceSpots.province.North)
                {
                    destination = ai.GetDestinationMigration(armee, "Sud");
                }
                else if (armee.provinceSpots.province == Hubei)
                {
                    destination = ai.GetDestinationMigration(armee, "Sud");
                }
                else if (armee.provinceSpots.province == Hunan)
                {
                    destination = ai.GetDestinationMigration(armee, "Sud");
                }
                else if (armee.provinceSpots.province == Jiangsu)
                {
                    destination = ai.GetDestinationMigration(armee, "SudOuest");
                }
                else if (armee.provinceSpots.province == Zheijiang)
                {
                    destination = ai.GetDestinationMigration(armee, "SudOuest");
                }
                else if (armee.provinceSpots.province == Fujian)
                {
                    destination = ai.GetDestinationMigration(armee, "Ouest");
                }
                else if (armee.provinceSpots.province == Jiangxi)
                {
                    destination = ai.GetDestinationMigration(armee, "SudOuest");
                }
                else if (armee.provinceSpots.province == Guangdong)
                {
                    destination = ai.GetDestinationMigration(armee, "Ouest");
                }
                else if (armee.provinceSpots.province == Guangxi && !Guangxi.capitale.owner.CheckAlliance(pj.faction))
                {
                    //On se dirige vers la capital pour la reclaim
                    destination = ai.GetSpotTowardCapital(armee.provinceSpots, armee);

                }
                else if (armee.provinceSpots.province == Guangxi || armee.provinceSpots.province == Guizhou)
                {
                    // This branch is reached in Guangxi only once its capital is allied with the
                    // character's faction, because the branch above takes the unallied case.
                    destination = ai.GetDestinationOffensifSoldats(armee);
                }

                // A province not listed above, or a lookup that finds nothing, falls back to a
                // random destination.
                if (destination == null)
                {
                    destination = ai.GetRandomDestination(armee);
                }

                if (destination != null && armee != null)
                {
                    // If CalculateNoMoveChances() exceeds loyaute, the unit refuses to move: a
                    // chance of 55 against loyalty 50 pins it and costs its controller one
                    // Energie. A pinned soldier unit may then plunder at morale 2 or less. It also
                    // gets two coolie checks, and each one runs only if the unit is still short of
                    // coolies and 1 Energie remains.
                    if (armee.CalculateNoMoveChances() > armee.loyaute)
                    {
                        armee.Pinned = true;
                        armee.Controller.Energie--;

                        if (armee.Soldats)
                        {
                            if (pj.Energie >= 1 && armee.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, armee);
                            }

                            if (armee.coolies < armee.manpower)
                            {
                                if (pj.Energie >= 1)
                                {
                                    ActionsManager.manager.RecruitCoolies(pj, armee);
                                }
                            }

                            if (armee.coolies < armee.manpower)
                            {
                                if (pj.Energie >= 1)
                                {
                                    ActionsManager.manager.RecruitCoolies(pj, armee);
                                }
                            }


                        }

                    }
                    else
                    {
                        // A unit that does move recruits coolies only if at least 3 Energie
                        // remain. SpawnMovingToken is then called to start the move.
                        if (armee.coolies < armee.manpower && armee.Soldats)
                        {
                            if (pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, armee);
                            }
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, destination, armee);
                    }
                }
            }

            // Units in Guangxi can be raised up to 6000 men, but the thresholds are stricter than
            // the 2000-man top-up above: morale must be above 3 and loyalty above 50.
            if (armee.provinceSpots != null && armee.provinceSpots.province == Guangxi)
            {

                if (armee.Soldats)
                {
                    if (armee.manpower < 6000)
                    {
                        if (pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 3 && armee.loyaute > 50)
                        {
                            ActionsManager.manager.LeverTroupes(pj, armee);
                        }
                    }
                }
            }
        }

        // With no armies, the character checks both army slots of each district in its current
        // province for Bandits units. Each one found can be recruited for 2 Energie and half its
        // pay, so a unit paid 300 needs 150 Argent. Since the loop has no break, several can be
        // recruited in one turn.
        if (list.Count <= 0)
        {
            List<UniteCombattante> Banditos = new List<UniteCombattante>();

            foreach (var item in pj.Localisation.ListeDistricts)
            {
                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    Banditos.Add(item.Armee1Token.unit);
                }

                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    Banditos.Add(item.Armee2Token.unit);
                }
            }

            if (Banditos.Count > 0)
            {
                foreach (UniteCombattante poolbanditos in Banditos)
                {
                    if (pj.Energie >= 2 && pj.Argent >= poolbanditos.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, poolbanditos);
                    }
                }
            }
        }
    }




}
