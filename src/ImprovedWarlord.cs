/*
 * Runs one turn of automated decisions for a non-player character, pj, through Resolve. It takes
 * the capital and secondary city of pj's faction home province and shuffles pj's armies. Then,
 * only when the capital exists and is not Desert, Steppe, OasisTown or TibetanHighlands, it works
 * through fixed stages in order: province projects, army creation and reinforcement, district
 * reclaiming, bandit hiring, pay and morale, and movement. Each action is requested from
 * ActionsManager.manager with false as the third argument, while destinations come from the ai
 * field. Several stages run only on turns where GameSetUp.setup.Turn is a multiple of 7, 8, 4, 3
 * or 5, and every action is gated on pj's Energie, Argent, Influence or Partisans as read at that
 * moment.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class ImprovedWarlord : MonoBehaviour
{
    /// <summary>
    /// Source of every army destination in the movement stage: each candidate comes from one of its
    /// Get methods, and a null result keeps the army where it is.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Reference compared against each unit's faction when collecting hirable units in the home
    /// province; a unit counts as a bandit in that stage only by this match.
    /// </summary>
    public FactionManager Bandits;

    /// <summary>
    /// Each call acts for a single character and rereads its stats before every step, so the order
    /// of stages decides what gets funded when Energie or Argent run short. If Home is null or on
    /// excluded terrain, the call only looks up the provinces, calls GetMediumSupply and shuffles
    /// the armies.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        //Determining Home Provinces
        ProvinceSpots Home = null;
        // Home stays null when the faction or its home province is missing, and a null Home skips
        // every stage that follows.
        if (pj.faction != null && pj.faction.HomeProvince != null)
        {
            Home = pj.faction.HomeProvince.capitale;
        }
        else
        {          
            // Reached when the faction or its home province is null. The home province is
            // only read here when pj.faction is not null.
            Debug.Log(pj + " est à " + pj.faction + " home province being "+ (pj.faction != null ? pj.faction.HomeProvince : null));
        }

        // SecondHome is optional; when it is null, only the second-city projects and the
        // second-city rules in the movement stage are skipped.
        ProvinceSpots SecondHome = null;
        if (pj.faction != null && pj.faction.HomeProvince != null)
        {
            SecondHome = pj.faction.HomeProvince.villeSecondaire;
        }

        // Manpower threshold for LeverTroupes and RecruitMoreHorsemen. Inside the faction's home
        // province, units are only reinforced while below 50; outside it they are reinforced
        // regardless of size, with infantry capped at 8000.
        int targetManpower = 50;
        // As in the checks above, a null faction skips this.
        if (pj.faction != null && pj.faction.HomeProvince != null)
        {
            pj.faction.HomeProvince.GetMediumSupply();
        }

        // Snapshot used by the later loops, whereas the Influence cost of army creation calls
        // GetListArmies again.
        List<UniteCombattante> listArmies = pj.GetListArmies();
        // Each army gets a random key from 1 to 10, since the int overload of Range excludes its
        // upper bound. OrderBy is stable, so armies with equal keys keep their previous order. The
        // resulting order decides which armies are served first once Energie or Argent run out.
        listArmies = listArmies.OrderBy(item => UnityEngine.Random.Range(1, 11)).ToList();

        // Resolving States Stuff
        if (Home != null && !Home.Desert && !Home.Steppe && !Home.OasisTown && !Home.TibetanHighlands)
        {
            // Projects start only in a capital that pj's faction owns itself; an allied owner is
            // not enough here, unlike in the troop-raising stage. A project starts when its
            // progression is at or below zero. The checks are independent, so several projects can
            // start in one call if Energie and the listed resource still pass each time.
            if (Home.owner == pj.faction)
            {
                bool ActionMade = false;
                if (Home.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
                {
                    ActionsManager.manager.RoadBuilding(pj, Home, false);
                    ActionMade = true;
                }

                if (Home.progression_ReformeJustice <= 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.ReformeJustice(pj, Home, false);
                    ActionMade = true;
                }

                if (Home.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50)
                {
                    ActionsManager.manager.IncreasePoliceForces(pj, Home, false);
                    ActionMade = true;
                }

                if (Home.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Argent >= 75 && pj.Influence >= 25)
                {
                    ActionsManager.manager.ReformePolice(pj, Home, false);
                    ActionMade = true;
                }

                if (Home.progression_AssembleesVillageoises <= 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    ActionsManager.manager.VillageAssembly(pj, Home, false);
                    ActionMade = true;
                }

                // FormerMintuan is tried only once the village assembly progression has reached
                // 100 and the provincial militia progression is still at or below zero.
                if (Home.progression_AssembleesVillageoises >= 100 && Home.progression_MilicesProvinciales <= 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, Home, false);
                    ActionMade = true;
                }

                if (Home.progression_ReviveConfuceanLegacy <= 0 && pj.Energie >= 2 && pj.Influence >= 10 && pj.Partisans >= 10)
                {
                    ActionsManager.manager.ReviveConfucean(pj, Home, false);
                    ActionMade = true;
                }

                // The telegraph depends on roads: it starts only once progression_Routes reaches
                // 100 and its own progression is still at or below zero.
                if (Home.progression_Routes >= 100 && Home.progression_Telegraph <= 0 && pj.Energie >= 2 && pj.Argent >= 10)
                {
                    ActionsManager.manager.Telegraph(pj, Home, false);
                    ActionMade = true;
                }




            }

            // Processing Second Home if there is one

            if (SecondHome != null && !SecondHome.Desert && !SecondHome.Steppe && !SecondHome.OasisTown && !SecondHome.TibetanHighlands)
            {
                // Runs the same projects and prerequisites for the secondary city. These checks
                // come after the capital's, so they only see whatever Energie and resources the
                // capital's projects left.
                if (SecondHome.owner == pj.faction)
                {
                    if (SecondHome.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
                    {
                        ActionsManager.manager.RoadBuilding(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_ReformeJustice <= 0 && pj.Energie >= 2 && pj.Influence >= 25)
                    {
                        ActionsManager.manager.ReformeJustice(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50)
                    {
                        ActionsManager.manager.IncreasePoliceForces(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Argent >= 75 && pj.Influence >= 25)
                    {
                        ActionsManager.manager.ReformePolice(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_AssembleesVillageoises <= 0 && pj.Energie >= 2 && pj.Influence >= 5)
                    {
                        ActionsManager.manager.VillageAssembly(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_AssembleesVillageoises >= 100 && SecondHome.progression_MilicesProvinciales <= 0 && pj.Energie >= 2 && pj.Influence >= 25)
                    {
                        ActionsManager.manager.FormerMintuan(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_ReviveConfuceanLegacy <= 0 && pj.Energie >= 2 && pj.Influence >= 10 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.ReviveConfucean(pj, SecondHome, false);
                    }

                    if (SecondHome.progression_Routes >= 100 && SecondHome.progression_Telegraph <= 0 && pj.Energie >= 2 && pj.Argent >= 10)
                    {
                        ActionsManager.manager.Telegraph(pj, SecondHome, false);
                    }

                }

            }

            //Create new Armies
            if (GameSetUp.setup.Turn % 7 == 0 && Home.owner == pj.faction && Home.Armee1Token.unit == null && pj.Influence >= pj.GetListArmies().Count * 100 + 100 && pj.Energie >= 4 && listArmies.Count <= 3 && pj.Argent >= 500)
            {
                // Reached on every seventh turn under these conditions: the capital is owned, its
                // first army slot is empty, at most three armies exist, Energie is at least 4 and
                // Argent at least 500. Influence must also cover 100 per current army plus 100, so
                // two armies need 300.
                ActionsManager.manager.CreateArmy(pj, Home, false);
            }

            // Raise troops if needed
            if (GameSetUp.setup.Turn % 8 == 0 && Home.owner.CheckAlliance(pj.faction) && Home.Armee1Token.unit != null && Home.Armee1Token.unit.Controller == pj)
            {
                // On every eighth turn, the army in the capital's first slot is reinforced if pj
                // controls it and the capital's owner is allied with pj's faction. Coolies are
                // topped up first, and troops are levied toward targetManpower only when that
                // coolie condition fails. Training for qualite below 1 is checked separately, so
                // it can happen in the same call.
                UniteCombattante unit = Home.Armee1Token.unit;
                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit, false);
                }
                else
                {
                    if (unit.Soldats && unit.manpower < targetManpower && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, unit, false);
                    }
                }

                if (unit.Soldats && unit.qualite < 1 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, unit, false);
                }

            }



            foreach (UniteCombattante liarmy in listArmies)
            {
                // An army reclaims its spot when three things hold: the spot's owner is not allied
                // with the army's faction, no enemy unit is there and the army has manpower left.
                // Energie must be at least 3.
                if (liarmy.provinceSpots != null && !liarmy.provinceSpots.owner.CheckAlliance(liarmy.faction) && !liarmy.provinceSpots.TestIfEnemyUnit(liarmy) && pj.Energie >= 3 && liarmy.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, liarmy, false);
                }
            }

            //Hire Bandits from the home province
            if (GameSetUp.setup.Turn % 4 == 0 && listArmies.Count < 4)
            {
                // On every fourth turn with fewer than four armies, bandit units in either army
                // slot of any home-province district are gathered and sorted largest first. The
                // first one pj can afford is hired, and the break limits this to one unit per
                // call. Affordability is half of calculatePay, so a unit paid 300 needs 150
                // Argent.
                List<UniteCombattante> CageArmies = new List<UniteCombattante>();
                foreach (ProvinceSpots maSpot in pj.faction.HomeProvince.ListeDistricts)
                {
                    if (maSpot.Armee1Token.unit != null && maSpot.Armee1Token.unit.faction == Bandits)
                    {
                        CageArmies.Add(maSpot.Armee1Token.unit);
                    }

                    if (maSpot.Armee2Token.unit != null && maSpot.Armee2Token.unit.faction == Bandits)
                    {
                        CageArmies.Add(maSpot.Armee2Token.unit);
                    }

                }

                CageArmies = CageArmies.OrderByDescending(item => item.manpower).ToList();
                if (CageArmies.Count > 0)
                {
                    foreach (UniteCombattante banditUnit in CageArmies)
                    {
                        if (pj.Energie >= 2 && pj.Argent >= banditUnit.calculatePay() * 0.5)
                        {
                            ActionsManager.manager.RecruitBandits(pj, banditUnit, false,true);
                            break;
                        }
                    }
                }
            }

            //Pay soldiers and turn into soldats

            foreach (UniteCombattante liarmy in listArmies)
            {
                // Serves unpaid armies standing in any province's capital or secondary city.
                // Bandit units that pass the test become regulars; other units are paid, and pj is
                // recorded as their Tresorier. Both paths require Energie of at least 1 and Argent
                // of at least calculatePay.
                if (liarmy.provinceSpots != null && !liarmy.Paid)
                {
                    if (liarmy.provinceSpots == liarmy.provinceSpots.province.capitale || liarmy.provinceSpots == liarmy.provinceSpots.province.villeSecondaire)
                    {
                        if (liarmy.Bandits && pj.Energie >= 1 && pj.Argent >= liarmy.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, liarmy, false);
                            continue;
                        }
                        else
                        {
                            if (pj.Energie >= 1 && pj.Argent >= liarmy.calculatePay())
                            {
                                ActionsManager.manager.PayTroops(pj, liarmy, false);
                                liarmy.Tresorier = pj;
                                continue;
                            }
                        }
                    }
                }


            }




            // Pay soldiers and check morale
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                // On every third turn each army goes through pay, morale and reinforcement in that
                // order. Any coolie, horsemen or levy recruitment ends that army's turn in this
                // loop through continue.
                foreach (UniteCombattante liarmy in listArmies)
                {

                    // Unlike the earlier pass, this one pays armies anywhere on the map, but only
                    // unpaid ones whose loyaute is below 60.
                    if (liarmy.provinceSpots != null && !liarmy.Paid && liarmy.loyaute < 60)
                    {
                        if (liarmy.Bandits && pj.Energie >= 1 && pj.Argent >= liarmy.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, liarmy, false);
                        }
                        else
                        {
                            if (pj.Energie >= 1 && pj.Argent >= liarmy.calculatePay())
                            {
                                ActionsManager.manager.PayTroops(pj, liarmy, false);
                                liarmy.Tresorier = pj;
                            }
                        }

                    }
                    // Low moral (3 or less) outside the home province, on a spot with vitalite
                    // above 30, leads to plundering unless the spot is Hui or Steppe. In those two
                    // cases nothing happens for morale or loyalty, because TaketheSalute for
                    // loyaute 20 or less is only tried when this condition fails.
                    if (liarmy.moral <= 3 && pj.Energie >= 1 && liarmy.provinceSpots != null && liarmy.provinceSpots.province != pj.faction.HomeProvince && liarmy.provinceSpots.vitalite > 30)
                    {
                        if (!liarmy.provinceSpots.Hui && !liarmy.provinceSpots.Steppe)
                        {
                            ActionsManager.manager.Plunder(pj, liarmy, false);
                        }

                    }
                    else
                    {
                        if (liarmy.loyaute <= 20 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TaketheSalute(pj, liarmy, false);
                        }
                    }

                    // Infantry soldiers short of coolies on a spot that is neither Desert nor
                    // Steppe get up to two coolie recruitments. The second needs Energie of at
                    // least 1 after the first, and the horsemen and levy checks are then skipped.
                    if (liarmy.coolies < liarmy.manpower && liarmy.Soldats && liarmy.Cavalry == false && pj.Energie >= 1 && liarmy.provinceSpots != null && !liarmy.provinceSpots.Desert && !liarmy.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, liarmy, false);
                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, liarmy, false);
                        }

                        continue;
                    }

                    // Cavalry only reinforces while standing on Steppe. It recruits horsemen when
                    // it is below targetManpower or outside its faction's home province, provided
                    // Energie is above 0 and Argent is at least 5.
                    if (liarmy.Cavalry && liarmy.provinceSpots != null && liarmy.provinceSpots.Steppe)
                    {
                        if ((liarmy.manpower < targetManpower || liarmy.provinceSpots.province != liarmy.faction.HomeProvince) && pj.Energie > 0 && pj.Argent >= 5)
                        {

                            ActionsManager.manager.RecruitMoreHorsemen(pj, liarmy,false);

                            continue;
                        }
                    }

                    // Infantry levies need manpower of at most 8000, Energie 2, Argent 100 and a
                    // spot that is not Desert. Inside the home province they stop once manpower
                    // reaches 50; elsewhere they continue up to the 8000 cap.
                    if (liarmy.Cavalry == false && liarmy.Soldats && liarmy.manpower <= 8000 && pj.Energie >= 2 && pj.Argent >= 100 && liarmy.provinceSpots != null && !liarmy.provinceSpots.Desert)
                    {
                        if (liarmy.manpower < targetManpower || liarmy.provinceSpots.province != liarmy.faction.HomeProvince)
                        {
                            ActionsManager.manager.LeverTroupes(pj, liarmy, false);
                            continue;
                        }

                    }



                }
            }



            //Movements
            foreach (UniteCombattante liarmy in listArmies)
            {
                if (liarmy.provinceSpots != null)
                {
                    // Destination choice has three layers. The default from
                    // GetDestinationInfiltration is replaced by GetRandomDestination when the
                    // spot's second slot holds a unit of the army's faction, or on every fifth
                    // turn. Fallbacks apply when the result is null, and overrides apply to armies
                    // sitting in the capital or secondary city.
                    ProvinceSpots testPossible = ai.GetDestinationInfiltration(liarmy);

                    if (liarmy.provinceSpots.Armee2Token.unit != null && liarmy.provinceSpots.Armee2Token.unit.faction == liarmy.faction)
                    {
                        testPossible = ai.GetRandomDestination(liarmy);
                    }
                    else
                    {
                        if (GameSetUp.setup.Turn % 5 == 0)
                        {
                            testPossible = ai.GetRandomDestination(liarmy);
                        }
                    }

                    // With no destination, an army heads for the capital if pj's faction does not
                    // own it, otherwise for the secondary city if the faction does not own that.
                    // Failing both, an army larger than its spot can support looks for the
                    // best-supplied neighbour and falls back to an offensive target if it cannot
                    // enter it. An army that fits goes offensive, and a null neighbour leaves it
                    // in place.
                    if (testPossible == null)
                    {
                        if (Home != null && Home.owner != pj.faction)
                        {
                            testPossible = ai.GetSpotTowardCapital(liarmy.provinceSpots, liarmy);
                        }
                        else
                        {
                            if (SecondHome != null && SecondHome.owner != pj.faction)
                            {
                                testPossible = ai.GetSpotTowardSecondaryCity(liarmy.provinceSpots, liarmy);
                            }
                            else
                            {
                                if (liarmy.provinceSpots.GetNumberOfTroopsCanSupport() < liarmy.manpower)
                                {
                                    testPossible = ai.GetBestSuppliedSpotVoisin(liarmy.provinceSpots);
                                    if (testPossible != null && testPossible.testIfUnitCanGoToSpot(liarmy) == false)
                                    {
                                        testPossible = ai.GetDestinationOffensifSoldats(liarmy);
                                    }
                                }
                                else
                                {
                                    testPossible = ai.GetDestinationOffensifSoldats(liarmy);
                                }

                            }
                        }

                    }

                    // Overrides any earlier choice for an army in the capital whose second slot is
                    // empty. The army stays if the capital can support it, so support 60 against
                    // manpower 50 clears the destination. Otherwise it is sent to the
                    // best-supplied neighbour.
                    if (liarmy.provinceSpots == Home && Home != null && liarmy.provinceSpots.Armee2Token.unit == null)
                    {
                        if (Home.GetNumberOfTroopsCanSupport() >= liarmy.manpower)
                        {
                            testPossible = null;
                        }
                        else
                        {
                            testPossible = ai.GetBestSuppliedSpotVoisin(liarmy.provinceSpots);
                        }

                    }

                    // Applies the same hold-or-resupply rule to an army in the secondary city
                    // whose second slot is empty.
                    if (liarmy.provinceSpots == SecondHome && SecondHome != null && liarmy.provinceSpots.Armee2Token.unit == null)
                    {
                        if (SecondHome.GetNumberOfTroopsCanSupport() >= liarmy.manpower)
                        {
                            testPossible = null;
                        }
                        else
                        {
                            testPossible = ai.GetBestSuppliedSpotVoisin(liarmy.provinceSpots);
                        }
                    }

                    // Test if army really want to move and have a destination



                    if (testPossible != null)
                    {
                        // If the no-move chance exceeds loyaute, for example 70 against 50, the
                        // army is Pinned and its Controller loses 1 Energie. A soldier army with
                        // moral 2 or less outside the home province may then plunder. Otherwise
                        // coolies may be topped up once before a moving token is spawned toward
                        // the destination.
                        float noMoveChances = liarmy.CalculateNoMoveChances();
                        if (noMoveChances > liarmy.loyaute)
                        {
                            liarmy.Pinned = true;
                            liarmy.Controller.Energie -= 1;
                            if (liarmy.Soldats && pj.Energie >= 1 && liarmy.moral <= 2 && liarmy.provinceSpots.province != pj.faction.HomeProvince)
                            {
                                ActionsManager.manager.Plunder(pj, liarmy, false);
                            }
                        }
                        else
                        {
                            if (liarmy.coolies < liarmy.manpower && liarmy.Soldats && liarmy.Cavalry == false && pj.Energie >= 1 && liarmy.provinceSpots != null && !liarmy.provinceSpots.Desert && !liarmy.provinceSpots.Steppe)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, liarmy, false);
                            }

                            SpawnUnitsManager.manager.SpawnMovingToken(liarmy.provinceSpots, testPossible, liarmy);
                        }
                    }
                }
            }

        }

    }



}
