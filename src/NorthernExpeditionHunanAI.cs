/*
 * Runs one turn for a computer-controlled character leading Hunan armies north. Each army in turn
 * may retake its district, tear down temples for money, recruit, get saluted or paid, and then
 * move to a destination AIManager picks from rules keyed on its province, one railway line and who
 * owns Whuchan and Hankow. Every action draws on the character's shared Energie and Argent, so the
 * order of the army list decides which armies get them. After the loop, a second pass tops up
 * small armies and a character short of money may take a tenth of the richest faction member's
 * Argent. A character with no armies hires bandits on even turns or has its IA set to
 * ZhangFakuiBuildUpAI on odd ones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NorthernExpeditionHunanAI : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Railway line patrolled toward ActualTerminus by armies standing on it in Guangdong, and by
    /// Hunan armies on a railway district.
    /// </summary>
    public List<ProvinceSpots> Railways;
    public Province Hunan;
    public Province Hubei;
    public Province Guangdong;
    public Province Guangxi;
    public Province Jiangxi;
    public ProvinceSpots ActualTerminus;
    public FactionManager Bandits;
    /// <summary>
    /// Cities whose owner, when not allied to the faction, sends Hubei armies toward the capital
    /// first and the secondary city second.
    /// </summary>
    public ProvinceSpots Whuchan;
    public ProvinceSpots Hankow;

    public void Resolve(PnjManager pj)
    {
        //get all the members of the faction
        List<UniteCombattante> AllArmies = pj.GetListArmies();
        //order them by loyalty and artillery, or randomly
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Even turns put the most loyal and best-armed armies first, so they spend the shared
            // Energie and Argent first.
            AllArmies = AllArmies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            // Odd turns shuffle the order with a random key from 1 to 10.
            AllArmies = AllArmies.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }
        //for all of them, check
        foreach (UniteCombattante army in AllArmies)
        {
            // Retakes the army's district when its owner is not allied and no enemy unit is there,
            // never in a desert district; needs 3 Energie and men in the army.
            if (army.provinceSpots != null && !(army.provinceSpots.Desert) && !(army.provinceSpots.owner.CheckAlliance(army.faction)) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, army);

            //tear down temples to raise funds
            if (!(army.Paid) && army.provinceSpots != null)
            {
                // An unpaid army lets a character under 500 Argent, with 2 Energie and 20
                // Influence, tear down the district's Buddhist temples, only where
                // tornedDownBuddistTemples is not yet set.
                if (!(army.provinceSpots.tornedDownBuddistTemples) && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, army.provinceSpots);
                }
            }

            //raise troops if huge short of soldiers
            if (army.Soldats && army.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100)
            {
                // Armies under 10000 men recruit when 100 Argent and 2 Energie are available.
                ActionsManager.manager.LeverTroupes(pj, army);
            }

            // This test is separate from recruitment, so one army can both recruit and get
            // TaketheSalute if 4 Energie remain.
            if (army.moral <= 4 && pj.Energie >= 2)
            {
                ActionsManager.manager.TaketheSalute(pj, army);
            }
            if (army.provinceSpots != null && !(army.Paid))
            {
                // Payment can happen on every turn, only for unpaid armies with loyalty under 50
                // or morale 3 or less. Bandit units are turned into regulars and others are paid
                // at calculatePay's cost.
                if (army.loyaute < 50 || army.moral <= 3)
                {
                    if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        ActionsManager.manager.TurnIntoRegular(pj, army);
                    else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        ActionsManager.manager.PayTroops(pj, army);
                }
            }

            // Coolies are topped up whenever they are fewer than the army's men.
            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, army);
            }
            //if army and not pinned
            if (army.provinceSpots != null && !(army.Pinned))
            {
                // The best-supplied spot stays as the destination only if no branch below replaces
                // it. Branches are tested in order, so bandit units infiltrate wherever they are.
                ProvinceSpots destination = ai.GetDestinationBestSupplied(army);

                if (army.Bandits)
                {
                    destination = ai.GetDestinationInfiltration(army);
                }
                else if (army.provinceSpots.province == Hubei && !(Whuchan.owner.CheckAlliance(pj.faction)))
                {
                    destination = ai.GetSpotTowardCapital(army.provinceSpots, army);
                }
                else if (army.provinceSpots.province == Hubei && !(Hankow.owner.CheckAlliance(pj.faction)))
                {
                    destination = ai.GetSpotTowardSecondaryCity(army.provinceSpots, army);
                }
                else if (Railways.Contains(army.provinceSpots) && army.provinceSpots.province == Guangdong)
                {
                    destination = ai.GetRailPatrolDestination(army, ActualTerminus, Railways);
                }
                else if (army.provinceSpots.province == Guangdong)
                {
                    destination = ai.GetDestinationMigration(army, "NordOuest");
                }
                else if (army.provinceSpots.province == Jiangxi)
                {
                    // Jiangxi armies try west first, then northwest if no westward spot is
                    // returned.
                    destination = ai.GetDestinationMigration(army, "Ouest");
                    if (destination == null)
                        destination = ai.GetDestinationMigration(army, "NordOuest");
                }
                else if (army.provinceSpots.province == Guangxi)
                {
                    destination = ai.GetDestinationMigration(army, "NordEst");
                }
                else if (!army.provinceSpots.Railways && army.provinceSpots.province == Hunan)
                {
                    // A Hunan army off the railway heads for the nearest railway district, and
                    // once on it the next branch patrols toward ActualTerminus.
                    destination = ai.GetDestinationNearestRailway(army, "");
                }
                else if (army.provinceSpots.Railways && army.provinceSpots.province == Hunan)
                {
                    destination = ai.GetRailPatrolDestination(army, ActualTerminus, Railways);
                }
                else
                {
                    // Roll 0 to 10 has 11 values: 0-3 (4 of 11) go on the offensive, 4-6 (3 of 11)
                    // seek supply, and 7-10 (4 of 11) migrate north.
                    int RDM = Random.Range(0, 11);
                    //split between offence, being supplied and migrating to the north
                    if (RDM <= 3)
                        destination = ai.GetDestinationOffensifSoldats(army);
                    else if (RDM <= 6)
                        destination = ai.GetDestinationBestSupplied(army);
                    else
                        destination = ai.GetDestinationMigration(army, "Nord");
                }
                //do other alternatives if first try fails
                if(destination == null)
                {
                    // First fallback when the chosen rule found nothing: migrate northeast.
                    destination = ai.GetDestinationMigration(army, "NordEst");
                }
                //if still null, pick a random destination, avoiding barren ones
                if (destination == null)
                {
                    // Last fallback: a random spot, dropped if its vitalite is 10 or less or it is
                    // desert or steppe, in which case the army does not move this turn.
                    destination = ai.GetRandomDestination(army);
                    if (destination != null)
                    {
                        if (destination.vitalite <= 10 || destination.Desert || destination.Steppe)
                        {
                            destination = null;
                        }
                    }
                }
                //move units
                if (destination != null && army != null)
                {
                    //if the unit is going to get pinned by moving, pin it and remove a energie of the player to avoid moving again
                    if (army.CalculateNoMoveChances() > army.loyaute)
                    {
                        // When the chance of not moving exceeds loyalty, the army is pinned this
                        // turn and its Controller loses one Energie instead of the army moving.
                        army.Pinned = true;
                        army.Controller.Energie--;
                        //recruit coolies if pinned anyway
                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }

                        // A pinned army with morale 4 or less gets TaketheSalute if 2 Energie
                        // remain.
                        if (army.moral <= 4 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TaketheSalute(pj, army);
                        }

                        //recruit coolies after pinned
                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }
                    }
                    //else go for the green
                    else
                    {
                        //recruit coolies before moving out
                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
                        {
                            // Coolies before moving out need 3 Energie, against 1 when pinned.
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }

                        // Moving is done by spawning a token from the current spot to the
                        // destination.
                        SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, destination, army);
                    }
                }
            }
            // After moving, an army under 20000 men with morale above 3 and loyalty above 50 may
            // recruit again.
            if (army.Soldats && army.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, army);
            }
        }
        foreach (UniteCombattante army in AllArmies)
        {
            // Second pass over every army with the looser test, without morale or loyalty limits,
            // spending whatever Energie and Argent are left.
            if (army.Soldats && army.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, army);
            }
        }
        //check if any unit needs to be paid
        bool unpaid = false;
        // Stops at the first unpaid army; an empty list leaves unpaid false.
        foreach (UniteCombattante item in AllArmies)
        {
            if (!item.Paid)
            {
                unpaid = true;
                break;
            }
        }

        if (pj.Argent < 100)
        {
            //if broke, then we might be losing the civil war, and it might be already over
            //take a tenth of the money of the richest character of the faction
            if (unpaid || pj.GetNumberOfSoldiers() < 20000)
            {
                PnjManager tje = pj.faction.GetRichestFactionCharacter();
                if (tje != null && tje != pj)
                {
                    // Rounded-down tenth of the richest character's money: 2575 Argent gives 257,
                    // and anything under 10 gives 0. The check against pj stops a character from
                    // taking from itself.
                    int teik = (int)Mathf.Floor(tje.Argent * 0.1f);
                    pj.Argent += teik;
                    tje.Argent -= teik;
                }
            }
        }
        //if no units on field
        if (AllArmies.Count <= 0 && GameSetUp.setup.Turn % 2 == 0)
        {
            //buy all the bandits on the map
            List<UniteCombattante> AllBandits = new List<UniteCombattante>();
            // Reached only on even turns with no armies. It gathers bandit units from both army
            // slots of every district in the current province.
            foreach (ProvinceSpots pi in pj.Localisation.ListeDistricts)
            {
                if (pi.Armee1Token.unit != null && pi.Armee1Token.unit.faction == Bandits)
                {
                    AllBandits.Add(pi.Armee1Token.unit);
                }
                if (pi.Armee2Token.unit != null && pi.Armee2Token.unit.faction == Bandits)
                {
                    AllBandits.Add(pi.Armee2Token.unit);
                }
            }
            //then buy those that can be afforded
            if (AllBandits.Count > 0)
            {
                foreach (UniteCombattante armyB in AllBandits)
                {
                    // Every affordable bandit unit is hired, each at half its calculatePay, for as
                    // long as 2 Energie and enough Argent remain.
                    if (pj.Energie >= 2 && pj.Argent >= armyB.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, armyB);
                    }
                }
            }
        }
        else if (AllArmies.Count <= 0)
        {
            // Reached only on odd turns with no armies, since even turns take the bandit branch
            // above.
            pj.IA = "ZhangFakuiBuildUpAI";
        }
    }
}
