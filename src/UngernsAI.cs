/*
 * Plays one turn for a character: it picks one of its armies, tries to rally rebel Mongol rider
 * units on every fifth turn, then runs upkeep actions for the picked army and moves it. Turn
 * cycles come from GameSetUp.setup.Turn modulo 2, 3 or 5. The character's Energie, Argent,
 * Influence and Partisans are read again before each action. The destination is chosen through a
 * chain of steps, where a later step replaces an earlier choice.
 */
using System.Collections.Generic;
using System.Linq;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class UngernsAI : MonoBehaviour
{
    public AIManager ai;

    public Province Mongolie;
    public Province Heilongjiang;
    public Province Chahaer;
    public Province Suiyuan;

    public ProvinceSpots Urga;
    public ProvinceSpots Kovd;
    public ProvinceSpots Kathkia;

    public FactionManager Rebels;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> lArmies = pj.GetListArmies();

        Province spot = pj.Localisation;
        // The list is sorted by manpower, largest first, before PickArmyInList chooses from it.
        lArmies = lArmies.OrderByDescending(item => item.manpower).ToList();
        UniteCombattante unit = ai.PickArmyInList(lArmies);

        // Every fifth turn (5, 10, 15...), both army slots of each Mongolie district are checked
        // for Rebels units flagged MongolRiders.
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            List<UniteCombattante> lRebelBanners = new List<UniteCombattante>();
            foreach (ProvinceSpots sp2 in Mongolie.ListeDistricts)
            {
                if (sp2.Armee1Token.unit != null && sp2.Armee1Token.unit.faction == Rebels && sp2.Armee1Token.unit.MongolRiders)
                {
                    lRebelBanners.Add(sp2.Armee1Token.unit);
                }
                if (sp2.Armee2Token.unit != null && sp2.Armee2Token.unit.faction == Rebels && sp2.Armee2Token.unit.MongolRiders)
                {
                    lRebelBanners.Add(sp2.Armee2Token.unit);
                }
            }
            if (lRebelBanners.Count > 0)
            {
                foreach (UniteCombattante unit4 in lRebelBanners)
                {
                    // The costs are checked again for each unit, so how many units get rallied
                    // depends on the values left after each call.
                    if (pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.RallyMongolRebels(pj, unit4, false);
                    }
                }
            }
        }



        // Without a picked army placed on a spot, only the rally step above runs.
        if (unit != null && unit.provinceSpots != null)
        {
            // For example, on turn 9 an army of 1500 on a MongolBanner spot recruits if pj has
            // Energie above 0 and Argent of at least 5.
            if (GameSetUp.setup.Turn % 3 == 0 && unit.manpower < 2000 && unit.provinceSpots.MongolBanner && pj.Energie > 0 && pj.Argent >= 5)
            {
                ActionsManager.manager.RecruitMoreHorsemen(pj, unit, false);
            }

            if (GameSetUp.setup.Turn % 2 == 0 && unit.cattle < unit.manpower && pj.Energie > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, unit, false, false);
            }

            if (unit.moral <= 3)
            {
                ActionsManager.manager.WhipeTheMen(pj, unit, false);
            }

            // A district is reclaimed only if its owner is not allied with the unit and holds no
            // enemy unit; on desert spots this happens only on even turns.
            if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0)
            {
                if (!unit.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0)
                {
                  ActionsManager.manager.ReclaimDistrict(pj, unit, false);
                }
            }

            ProvinceSpots destination = ai.GetDestinationInfiltration(unit);

            if (unit.provinceSpots.Desert)
            {
                destination = ai.GetDestinationMigration(unit, "NordEst");
            }
            // Every fifth turn, a destination outside Mongolie is redirected: west when it lies in
            // Heilongjiang, north when it lies in Chahaer or Suiyuan.
            if (GameSetUp.setup.Turn % 5 == 0 && destination != null && destination.province != Mongolie)
            {
                if (destination.province == Heilongjiang)
                {
                    destination = ai.GetDestinationMigration(unit, "Ouest");
                }
                else if (destination.province == Chahaer || destination.province == Suiyuan)
                {
                    destination = ai.GetDestinationMigration(unit, "Nord");
                }
            }

            // While Urga's owner is not allied with pj's faction, the step toward the capital
            // replaces every earlier choice.
            if (!Urga.owner.CheckAlliance(pj.faction))
            {
                destination = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
            }

            if (destination == null)
            {
                destination = ai.GetSpotTowardSecondaryCity(unit.provinceSpots, unit);
            }

            // Before turn 360, an army under 1000 headed for Urga is sent to infiltrate instead
            // and tries to grow.
            if (destination == Urga && unit.manpower < 1000 && GameSetUp.setup.Turn < 360)
            {

                destination = ai.GetDestinationInfiltration(unit);
                if (unit.provinceSpots.MongolBanner && pj.Energie > 0 && pj.Argent >= 5)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, unit, false);
                }
                if (pj.Energie > 0)
                {
                    ActionsManager.manager.SeizeLivestock(pj, unit, false, false);
                }
            }

            if (destination != null && !unit.Pinned)
            {
                // A failed move roll pins the unit and costs its Controller one Energie, which may
                // not be pj.
                if (unit.CalculateNoMoveChances() > unit.loyaute)
                {
                    unit.Pinned = true;
                    unit.Controller.Energie--;
                    if (pj.Energie >= 1 && unit.moral <= 4)
                    {
                        ActionsManager.manager.WhipeTheMen(pj, unit, false);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, destination, unit);
                }
            }
            else if (unit.provinceSpots.MongolBanner && pj.Energie > 0 && pj.Argent >= 5)
            {
                ActionsManager.manager.RecruitMoreHorsemen(pj, unit, false);
            }

            if (pj.Energie > 0 && unit.manpower > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, unit, false, false);
            }
        }
    }
}
