/*
 * Runs one turn for a character operating in Mongolie. Every third turn, the faction's commissar
 * units get political work. A character with no armies tries to rally Rebels MongolRiders units
 * found in Mongolie's districts. From its largest-first army list, ai.PickArmyInList chooses one
 * army, which may seize livestock, reclaim its district and then move. Finally the character spies
 * on non-allied manned armies in Mongolie while its energy lasts.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class ChoibalsanAI : MonoBehaviour
{
    public AIManager ai;

    public Province Mongolie;

    public FactionManager Rebels;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListArmies = pj.GetListArmies();

        // Sorted by manpower, largest first, before picking, so PickArmyInList sees the biggest
        // army first.
        ListArmies = ListArmies.OrderByDescending(item => item.manpower).ToList();

        UniteCombattante armypicked = ai.PickArmyInList(ListArmies);

        // True on turns divisible by 3, such as turns 3, 6 and 9.
        if(GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante unit in pj.faction.GetListFactionArmies())
            {
                if (unit.Commissars && pj.Energie >= 2)
                {
                    ActionsManager.manager.UnitPoliticalWork(pj, unit);
                }
            }
        }

        if (ListArmies.Count <= 0)
        {
            List<UniteCombattante> armsdispo = new List<UniteCombattante>();
            foreach (ProvinceSpots district in Mongolie.ListeDistricts)
            {
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Rebels && district.Armee1Token.unit.MongolRiders)
                {
                    armsdispo.Add(district.Armee1Token.unit);
                }

                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Rebels && district.Armee2Token.unit.MongolRiders)
                {
                    armsdispo.Add(district.Armee2Token.unit);
                }
            }

            // Each collected unit is tried in turn, with energy, influence and partisans checked
            // again before each rally.
            if (armsdispo.Count > 0)
            {
                foreach (UniteCombattante arm in armsdispo)
                {
                    if (pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.RallyMongolRebels(pj, arm);
                    }
                }
            }
        }

        if (armypicked != null && armypicked.provinceSpots != null)
        {
            if (armypicked.cattle < armypicked.manpower && pj.Energie > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, armypicked, false);
            }

            // Reclaiming needs a district owned by a faction not allied to the army, no enemy unit
            // there, 3 energy and a manned army. In a desert district it happens only on even
            // turns.
            if (armypicked.provinceSpots != null && !armypicked.provinceSpots.owner.CheckAlliance(armypicked.faction) && !armypicked.provinceSpots.TestIfEnemyUnit(armypicked) && pj.Energie >= 3 && armypicked.manpower > 0)
            {
                if (!armypicked.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, armypicked);
                }
            }

            ProvinceSpots pspicked = ai.GetDestinationOffensifSoldats(armypicked);

            // A desert district replaces the offensive destination with a migration toward
            // NordEst.
            if (armypicked.provinceSpots.Desert)
            {
                pspicked = ai.GetDestinationMigration(armypicked, "NordEst");
            }

            if (pspicked != null && armypicked.Pinned == false)
            {
                // When the no-move chance exceeds the army's loyalty, the army is pinned instead
                // of moving and its controller loses one energy. With morale of 4 or less, it may
                // also plunder.
                if (armypicked.CalculateNoMoveChances() > armypicked.loyaute)
                {
                    armypicked.Pinned = true;
                    armypicked.Controller.Energie--;
                    if (pj.Energie >= 1 && armypicked.moral <= 4)
                    {
                        ActionsManager.manager.Plunder(pj, armypicked);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(armypicked.provinceSpots, pspicked, armypicked);
                }
            }
        }

        foreach (UniteCombattante tospyonarmies in ListManager.manager.GetListArmees())
        {
            // Returns from Resolve as soon as energy drops below 2; this loop is the last step
            // anyway.
            if(pj.Energie < 2) { return; }

            if(tospyonarmies.provinceSpots != null && tospyonarmies.provinceSpots.province == Mongolie && tospyonarmies.faction != null && tospyonarmies.manpower > 0 && !tospyonarmies.faction.CheckAlliance(pj.faction))
            {
                ActionsManager.manager.SpyArmy(pj, tospyonarmies);
            }
        }
    }
}
