/*
 * Runs one turn for a computer-controlled faction around the Mongolie province, spending its
 * Energie, Argent, Influence and Partisans through ActionsManager calls. Every fifth turn it
 * rallies rebel Mongol rider units found in Mongolie's districts. When it has no army to act with,
 * or is rich but has fewer than two armies, it recruits at most one bandit gang there. A picked
 * army then gets upkeep actions on turn cycles and is either moved toward a destination from
 * AIManager or pinned in place. Each action is gated on the resources left by the calls before it,
 * so the order of the steps matters.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;


public class JaLamaRebelAI : MonoBehaviour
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
        List<UniteCombattante> armees = pj.GetListArmies();
        // The list is ordered largest manpower first before PickArmyInList sees it and before the
        // Count checks below use it.
        armees = armees.OrderByDescending(item => item.manpower).ToList();

        UniteCombattante ArmyToMove = ai.PickArmyInList(armees);

        // This is true on turns 5, 10, 15 and so on, and also on turn 0.
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            List<UniteCombattante> newarmees = new List<UniteCombattante>();

            foreach (ProvinceSpots spot in Mongolie.ListeDistricts)
            {
                // Each district has two army slots, so both tokens are checked, and an empty slot
                // has a null unit.
                if(spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Rebels && spot.Armee1Token.unit.MongolRiders)
                {
                    newarmees.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Rebels && spot.Armee2Token.unit.MongolRiders)
                {
                    newarmees.Add(spot.Armee2Token.unit);
                }
            }

            if(newarmees.Count>0)
            {
                foreach (UniteCombattante unit in newarmees)
                {
                    // The thresholds are checked again for each unit, so a later unit is skipped
                    // once the values left by earlier calls fall below 2 Energie, 15 Influence or
                    // 10 Partisans.
                    if(pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.RallyMongolRebels(pj, unit, false);
                    }
                }
            }
        }

        // Recruiting also runs when an army was picked, if Argent is above 100 with only one army.
        // For example, 150 Argent and one army triggers it.
        if (armees.Count <= 0 || ArmyToMove == null || ((pj.Argent > 100 && armees.Count < 2)))
        {
            List<UniteCombattante> banditgangs = new List<UniteCombattante>();

            foreach (ProvinceSpots spot in Mongolie.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    banditgangs.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    banditgangs.Add(spot.Armee2Token.unit);
                }
            }

            if (banditgangs.Count > 0)
            {
                foreach (UniteCombattante unit in banditgangs)
                {
                    // A gang needs Argent of at least half its pay, so a pay of 80 needs 40. The
                    // break stops the loop after the first recruitment.
                    if ( pj.Energie >= 2 && pj.Argent >= unit.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unit, false, false);
                        break;
                    }
                }
            }
        }

        if (ArmyToMove != null && ArmyToMove.provinceSpots != null)
        {
            // On every third turn the army worships and, in a Steppe district, may also recruit
            // horsemen.
            if(GameSetUp.setup.Turn % 3 == 0)
            {
                ActionsManager.manager.WorshipTerrorGods(pj, ArmyToMove, false);

                if(ArmyToMove.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, ArmyToMove, false);
                }
            }

            // This is a second chance to worship, for loyalty under 50 outside a MongolBanner
            // district. On turns divisible by 3 the army can worship twice.
            if(ArmyToMove.loyaute < 50 && !ArmyToMove.provinceSpots.MongolBanner)
            {
                ActionsManager.manager.WorshipTerrorGods(pj, ArmyToMove, false);
            }
            if(ArmyToMove.cattle < ArmyToMove.manpower && pj.Energie > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, ArmyToMove, false, false);
            }

            // A district is reclaimed only if its owner is not allied with the army's faction, it
            // holds no enemy unit, at least 3 Energie remain and the army has men.
            if (ArmyToMove.provinceSpots != null && !ArmyToMove.provinceSpots.owner.CheckAlliance(ArmyToMove.faction) && !ArmyToMove.provinceSpots.TestIfEnemyUnit(ArmyToMove) && pj.Energie >= 3 && ArmyToMove.manpower > 0)
            {
                // Desert districts are reclaimed only on even turns. Other districts are reclaimed
                // on any turn.
                if (!ArmyToMove.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, ArmyToMove, false);
                }
            }
            // Infiltration is the default target. On even turns with more than one army, the
            // offensive target replaces it.
            ProvinceSpots spottomove = ai.GetDestinationInfiltration(ArmyToMove);
            
            if (armees.Count > 1 && GameSetUp.setup.Turn % 2 == 0)
            {
                spottomove = ai.GetDestinationOffensifSoldats(ArmyToMove);
            }
            // Every fifth turn, a target outside Mongolie is swapped for a migration: westward
            // when it lies in Heilongjiang, northward when it lies in Chahaer or Suiyuan. A null
            // migration result means no move this turn.
            if(GameSetUp.setup.Turn % 5 == 0 && spottomove != null && spottomove.province != Mongolie)
            {
                if(spottomove.province == Heilongjiang)
                {
                    spottomove = ai.GetDestinationMigration(ArmyToMove, "Ouest");
                }

                else if(spottomove.province == Chahaer || spottomove.province == Suiyuan)
                {
                    spottomove = ai.GetDestinationMigration(ArmyToMove, "Nord");
                }
            }
            if (spottomove != null)
            {
                // The army stays put when its no-move chance beats its loyalty. For example, a
                // chance of 60 against a loyalty of 45 pins it and costs its controller one
                // Energie.
                if(ArmyToMove.CalculateNoMoveChances() > ArmyToMove.loyaute)
                {
                    ArmyToMove.Pinned = true;
                    ArmyToMove.Controller.Energie--;
                    if(ArmyToMove.Soldats && pj.Energie >= 1 && ArmyToMove.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, ArmyToMove, false);
                        return;
                    }                        
                }

                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(ArmyToMove.provinceSpots, spottomove, ArmyToMove);
                    return;
                }
            }

        }

        else
        {
            // With no usable army, the riders are rallied here on any turn. On turns that are
            // multiples of 5 this runs after the earlier rally loop, so both can happen.
            List<UniteCombattante> newarmees = new List<UniteCombattante>();

            foreach (ProvinceSpots spot in Mongolie.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Rebels && spot.Armee1Token.unit.MongolRiders)
                {
                    newarmees.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Rebels && spot.Armee2Token.unit.MongolRiders)
                {
                    newarmees.Add(spot.Armee2Token.unit);
                }
            }

            if (newarmees.Count > 0)
            {
                foreach (UniteCombattante unit in newarmees)
                {
                    if (pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.RallyMongolRebels(pj, unit, false);
                    }
                }
            }
        }
        
    }
}
