/*
 * Gives each bandit army of a leader its turn. An army may reclaim a weak district, then either
 * moves toward an infiltration target or plunders in place when it has nowhere to go or is blocked
 * by the spot's second army slot.
 */
using UnityEngine;

public class BanditLeaderAI : MonoBehaviour
{
    public AIManager ai;
    public void Resolve(PnjManager pj)
    {
        var listauniteCombattante = pj.GetListArmies();

        foreach (UniteCombattante unit in listauniteCombattante)
        {
            // Units without the BanditArmy flag, or not placed on a spot, are left untouched.
            if (unit.BanditArmy && unit.provinceSpots != null)
            {
                // Reclaiming needs a district at 25 vitality or less, owned by a non-ally, with no
                // enemy unit present.
                if (unit.provinceSpots.vitalite <= 25 && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit))
                    ActionsManager.manager.ReclaimDistrict(pj, unit);

                // Plundering replaces moving in two cases: when there is no target, and when this
                // unit sits in the first army slot while the second slot is also occupied.
                ProvinceSpots destination = ai.GetDestinationInfiltration(unit);

                if(destination == null)
                { ActionsManager.manager.Plunder(pj, unit); }
                //fix for occupied footprints
                else if(unit.provinceSpots.Armee2Token.unit != null && unit.provinceSpots.Armee1Token.unit == unit)
                { ActionsManager.manager.Plunder(pj, unit); }
                else
                {  
                    // Reclaiming above does not stop the move, so an army can reclaim and then
                    // leave in the same turn.
                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, destination, unit);
                }
            }
        }
    }
  

}
