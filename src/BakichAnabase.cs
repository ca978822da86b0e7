/*
 * Runs one AI turn for a single non-player leader. Resolve takes the leader's armies sorted by
 * manpower and lets AIManager pick one. It then applies a fixed sequence of actions to that army,
 * each gated by turn number, terrain flags and the leader's Energie: reclaiming, raiding,
 * livestock, coolies, whipping, moving, and recruiting White Russians. The movement target is
 * chosen from province-specific rules with fallbacks. All actions go through the shared
 * ActionsManager and SpawnUnitsManager singletons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BakichAnabase : MonoBehaviour
{
    public AIManager ai;

    /// <summary>
    /// Scene references compared against the army's current province and spot owners to choose
    /// where the army heads.
    /// </summary>
    public Province Mongolie;
    public Province Xinjiang;
    public ProvinceSpots Urga;
    public ProvinceSpots Kovd;
    public ProvinceSpots Urumqi;
    public void Resolve(PnjManager pj)
    {

        // The list is passed to PickArmyInList sorted by manpower, largest first.
        List<UniteCombattante> SingleArmies = pj.GetListArmies();
        var playerfaction = pj.Localisation;
        SingleArmies = SingleArmies.OrderByDescending(item => item.manpower).ToList();
        UniteCombattante ArmyEnemy = ai.PickArmyInList(SingleArmies);

        // Every later step reads provinceSpots, so the whole turn is skipped when no army was
        // picked or the picked one is not on the map.
        if (ArmyEnemy != null && ArmyEnemy.provinceSpots != null)
        {
            // SOLDIERS BEHAVIOR
            if (ArmyEnemy.provinceSpots != null && !ArmyEnemy.provinceSpots.owner.CheckAlliance(ArmyEnemy.faction) && !ArmyEnemy.provinceSpots.TestIfEnemyUnit(ArmyEnemy) && pj.Energie >= 3 && ArmyEnemy.manpower > 0)
            {
                // In a desert spot, reclaiming is only tried on even turns; elsewhere it is tried
                // on any turn that passes the outer checks.
                if (!ArmyEnemy.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0)
                { ActionsManager.manager.ReclaimDistrict(pj, ArmyEnemy); }
            }

            // RAIDING RED BASE
            if (GameSetUp.setup.Turn % 3 == 0 && ArmyEnemy.provinceSpots.WhiteRaidBase && GameSetUp.setup.Turn <= 361)
            {
                // Example: turns 3, 6, ..., 360 qualify on a raid base; from turn 363 onward the
                // Turn <= 361 check stops raids.
                ActionsManager.manager.RaidRedTerritory(pj, ArmyEnemy);
            }

            // LIVESTOCK MANAGEMENT
            if (GameSetUp.setup.Turn % 2 == 0 && ArmyEnemy.cattle < ArmyEnemy.manpower && pj.Energie > 0)
            {
                // This seizure can run again later in the same turn through the steppe collection
                // step, if Energie is still above zero.
                if (ArmyEnemy.provinceSpots.Steppe || ArmyEnemy.provinceSpots.OasisTown)
                { ActionsManager.manager.SeizeLivestock(pj, ArmyEnemy); }
            }

            // COOLIES MANAGEMENT
            if (GameSetUp.setup.Turn % 2 == 0 && ArmyEnemy.coolies < ArmyEnemy.manpower && ArmyEnemy.Soldats && pj.Energie >= 1 && !ArmyEnemy.provinceSpots.Desert && !ArmyEnemy.provinceSpots.Steppe)
            {
                    // Coolies are only topped up outside deserts and steppes, on even turns, for
                    // soldier armies holding fewer coolies than manpower.
                    ActionsManager.manager.RecruitCoolies(pj, ArmyEnemy);
            }

            // WHIPE MEN IF LOW MORAL
            if (ArmyEnemy.moral <= 4)
            {
                // No Energie check here, unlike the whipping done after a failed move.
                ActionsManager.manager.WhipeTheMen(pj, ArmyEnemy);
            }

            // MOVING BEHAVIOR
            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(ArmyEnemy);
            // Each branch below overrides the default offensive target. Desert always migrates
            // south-west, and Xinjiang heads to the capital only while Urumqi is held by a
            // non-ally.
            if (ArmyEnemy.provinceSpots.Desert)
            {
                destination = ai.GetDestinationMigration(ArmyEnemy, "SudOuest");
            }
            else if(ArmyEnemy.provinceSpots.province == Xinjiang)
            {
                if (Urumqi.owner != null && !Urumqi.owner.CheckAlliance(pj.faction))
                    destination = ai.GetSpotTowardCapital(ArmyEnemy.provinceSpots, ArmyEnemy);
            }
            else if (ArmyEnemy.provinceSpots.province == Mongolie)
            {
                // In Mongolia, Kovd is targeted first. Urga is targeted only once Kovd's owner is
                // allied with the leader's faction. If both are allied, the offensive target
                // stays.
                if (!Kovd.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardSecondaryCity(ArmyEnemy.provinceSpots, ArmyEnemy);
                }
                else if (!Urga.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardCapital(ArmyEnemy.provinceSpots, ArmyEnemy);
                }
            }
            // Infiltration is the fallback whenever the chosen rule returned no spot.
            if (destination == null)
            {
                destination = ai.GetDestinationInfiltration(ArmyEnemy);
            }

            // An army already pinned neither moves nor rolls again this turn.
            if (destination != null && !ArmyEnemy.Pinned)
            {
                // When the no-move chance exceeds loyalty, the army stays put and the controller
                // pays one Energie for it.
                if (ArmyEnemy.CalculateNoMoveChances() > ArmyEnemy.loyaute)
                {
                    ArmyEnemy.Pinned = true;
                    ArmyEnemy.Controller.Energie--;

                    //WHIPE MEN IN CASE OF BEING PINNED
                    if (pj.Energie >= 1 && ArmyEnemy.moral <= 4)
                    {
                        ActionsManager.manager.WhipeTheMen(pj, ArmyEnemy);
                    }
                    if (ArmyEnemy.provinceSpots.WhiteRussians && pj.Energie > 0)
                    {
                        ActionsManager.manager.RecruitWhiteRussians(pj, ArmyEnemy);
                    }
                }
                else
                {
                    // Movement happens by spawning a moving token from the current spot to the
                    // destination.
                    SpawnUnitsManager.manager.SpawnMovingToken(ArmyEnemy.provinceSpots, destination, ArmyEnemy);
                }
            }
            

            // COLLECT LIVESTOCK IN STEPPES
            if (pj.Energie > 0 && ArmyEnemy.manpower > 0)
            {
                // Runs after movement, but only the current spot is checked, so it may still be
                // the origin spot.
                if (ArmyEnemy.provinceSpots.Steppe || ArmyEnemy.provinceSpots.OasisTown)
                { ActionsManager.manager.SeizeLivestock(pj, ArmyEnemy); }
            }

            // COLLECT WHITERUSSIANS SUPPORT IN KOVD
            if (ArmyEnemy.provinceSpots.WhiteRussians && pj.Energie > 0)
            {
                // Can run a second time in the same turn if the pinned branch above already
                // recruited here.
                ActionsManager.manager.RecruitWhiteRussians(pj, ArmyEnemy);
            }
        }
    }


}
