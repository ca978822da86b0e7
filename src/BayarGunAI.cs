/*
 * Runs one AI turn for a non-player leader operating around Mongolia. Every fifth turn it rallies
 * Mongol rider units of the Rebels faction found in Mongolian districts. When it has no usable
 * army, it hires one Bandits unit found there. Otherwise it applies turn-gated whipping,
 * livestock, reclaiming and movement to the army picked by AIManager. Most of this movement heads
 * for infiltration targets, redirected on every fifth turn when those targets lie in neighbouring
 * provinces.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class BayarGunAI : MonoBehaviour
{
    public AIManager ai;

    public Province Mongolie;
    public Province Heilongjiang;
    public Province Chahaer;
    public Province Suiyuan;

    public ProvinceSpots Urga;
    public FactionManager Bandits;
    public FactionManager Rebels;

    public void Resolve(PnjManager pj)
    {

        List<UniteCombattante> SingleArmies = pj.GetListArmies();
        SingleArmies = SingleArmies.OrderByDescending(item => item.manpower).ToList();
        UniteCombattante ArmyEnemy = ai.PickArmyInList(SingleArmies);

        //RALLY MONGOLS
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            List<UniteCombattante> ListeMongolsAvailable = new List<UniteCombattante>();
            foreach (ProvinceSpots d in Mongolie.ListeDistricts)
            {
                // Both army slots of each district are checked, so a district can contribute two
                // units.
                if (d.Armee1Token.unit != null && d.Armee1Token.unit.faction == Rebels && d.Armee1Token.unit.MongolRiders) { ListeMongolsAvailable.Add(d.Armee1Token.unit); }
                if (d.Armee2Token.unit != null && d.Armee2Token.unit.faction == Rebels && d.Armee2Token.unit.MongolRiders) { ListeMongolsAvailable.Add(d.Armee2Token.unit); }
            }
            if (ListeMongolsAvailable.Count > 0)
            {
                foreach (UniteCombattante MongolR in ListeMongolsAvailable)
                {
                    // Resources are rechecked for each unit, so rallying stops once Energie,
                    // Influence or Partisans fall below 2, 15 or 10.
                    if (pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 10) { ActionsManager.manager.RallyMongolRebels(pj, MongolR); }
                }
            }
        }

        // RECRUIT BANDITS
        if (SingleArmies.Count <= 0 || ArmyEnemy == null)
        {
            // Runs only when the leader has no army or none was picked.
            List<UniteCombattante> ListeBanditAvailable = new List<UniteCombattante>();
            foreach (ProvinceSpots d in Mongolie.ListeDistricts)
            {
                if (d.Armee1Token.unit != null && d.Armee1Token.unit.faction == Bandits) { ListeBanditAvailable.Add(d.Armee1Token.unit); }
                if (d.Armee2Token.unit != null && d.Armee2Token.unit.faction == Bandits) { ListeBanditAvailable.Add(d.Armee2Token.unit); }
            }
            if (ListeBanditAvailable.Count > 0)
            {
                foreach (UniteCombattante banditRecruited in ListeBanditAvailable)
                {
                    // Example: a unit with pay 30 needs Argent of 15 or more. The break means at
                    // most one bandit unit is recruited per turn.
                    if (pj.Energie >= 2 && pj.Argent >= banditRecruited.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, banditRecruited);
                        break;
                    }
                }
            }
        }



        if (ArmyEnemy != null && ArmyEnemy.provinceSpots != null)
        {

            // WHIPE MEN PERIODICALLY
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                {
                    // On turns divisible by 3, whipping runs without resource checks. Horsemen are
                    // recruited only on steppe spots with Energie above zero and at least 5
                    // Argent.
                    ActionsManager.manager.WhipeTheMen(pj, ArmyEnemy);
                    if (ArmyEnemy.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                        ActionsManager.manager.RecruitMoreHorsemen(pj, ArmyEnemy);
                }
            }

            // WHIPE MEN IF LOW LOYALTY
            if (ArmyEnemy.loyaute < 50 && !ArmyEnemy.provinceSpots.MongolBanner)
            {
                ActionsManager.manager.WhipeTheMen(pj, ArmyEnemy);
            }

            // LIVESTOCK MANAGEMENT
            if (ArmyEnemy.cattle < ArmyEnemy.manpower && pj.Energie > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, ArmyEnemy);
            }

            //RECLAIMING BEHAVIOR
            if (ArmyEnemy.provinceSpots != null && !ArmyEnemy.provinceSpots.owner.CheckAlliance(ArmyEnemy.faction) && !ArmyEnemy.provinceSpots.TestIfEnemyUnit(ArmyEnemy) && pj.Energie >= 3 && ArmyEnemy.manpower > 0)
            {
                // Desert spots only allow reclaiming on even turns.
                if (!ArmyEnemy.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0)
                { ActionsManager.manager.ReclaimDistrict(pj, ArmyEnemy); }
            }

            ProvinceSpots destination = ai.GetDestinationInfiltration(ArmyEnemy);
            // On every fifth turn, infiltration targets outside Mongolia are replaced by migration
            // west from Heilongjiang, or north from Chahaer or Suiyuan. Targets in other provinces
            // are kept.
            if (GameSetUp.setup.Turn % 5 == 0 && destination != null && destination.province != Mongolie)
            {
                if (destination.province == Heilongjiang)
                {
                    destination = ai.GetDestinationMigration(ArmyEnemy, "Ouest");
                }
                else if (destination.province == Chahaer || destination.province == Suiyuan)
                {
                    destination = ai.GetDestinationMigration(ArmyEnemy, "Nord");
                }
            }

            // There is no check on Pinned here, so the roll happens every turn a destination
            // exists.
            if (destination != null)
            {
                if (ArmyEnemy.CalculateNoMoveChances() > ArmyEnemy.loyaute)
                {
                    ArmyEnemy.Pinned = true;
                    // Staying put costs the army's controller one Energie.
                    ArmyEnemy.Controller.Energie--;

                    //PLUNDER IN CASE OF BEING PINNED
                    if (ArmyEnemy.Soldats && pj.Energie >= 1 && ArmyEnemy.moral <= 2)
                    {
                        // A pinned soldier army with morale at 2 or less plunders instead of
                        // idling, if at least one Energie remains.
                        ActionsManager.manager.Plunder(pj, ArmyEnemy);
                    }
                }
                else
                {
                    // The move is carried out by spawning a token travelling from the current spot
                    // to the destination.
                    SpawnUnitsManager.manager.SpawnMovingToken(ArmyEnemy.provinceSpots, destination, ArmyEnemy);
                }
            }
        }
    }


}
