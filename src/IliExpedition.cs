/*
 * Runs one turn for an expedition toward Ili. A unit waiting in the Irtych jumpboard's first slot
 * is sent into Ili first, and that move ends the call. Otherwise, one army chosen by the AI
 * manager reclaims its district, seizes livestock and, if not yet at Ili, moves toward an
 * offensive target.
 */
using System.Collections.Generic;
using UnityEngine;

public class IliExpedition : MonoBehaviour
{
    public AIManager ai;
    public ProvinceSpots Ili;
    public ProvinceSpots Tarbaghatay;
    public JumpBoard Irtych;
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeUnit = pj.GetListArmies();
        Province localisation = pj.Localisation;
        UniteCombattante armytopick = ai.PickArmyInList(listeUnit);
        if (Irtych.Armee1Token.unit != null)
        {
            // Entry is allowed when Ili's second slot is empty or its first slot holds a unit of
            // another faction; no movement roll is made for the jumpboard unit.
            if (Ili.Armee2Token.unit == null || (Ili.Armee1Token.unit != null && Ili.Armee1Token.unit.faction != pj.faction))
            {
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Irtych, Ili, Irtych.Armee1Token.unit);
                    return;
                }
            }
        }
        if (armytopick != null)
        {
            if (armytopick.provinceSpots != null)
            {
                if (!armytopick.provinceSpots.owner.CheckAlliance(armytopick.faction) && !armytopick.provinceSpots.TestIfEnemyUnit(armytopick))
                {
                    if (pj.Energie >= 3 && armytopick.manpower > 0)
                    {
                        // In desert districts, the reclaim is attempted only on even turns.
                        if (!armytopick.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0)
                        {
                            ActionsManager.manager.ReclaimDistrict(pj, armytopick);
                        }
                    }
                }
                // Livestock is seized while the army has fewer cattle than manpower and fewer than
                // 10 trucks.
                if (armytopick.cattle < armytopick.manpower && armytopick.trucks < 10)
                {
                    ActionsManager.manager.SeizeLivestock(pj, armytopick);
                }
                if (armytopick.provinceSpots != Ili)
                {
                    ProvinceSpots best = ai.GetDestinationOffensifSoldats(armytopick);
                    if (best != null)
                    {
                        // An army already pinned skips the move; otherwise the no-move roll
                        // against loyalty can pin it and cost its controller one energy.
                        if (!armytopick.Pinned)
                        {
                            if (armytopick.CalculateNoMoveChances() > armytopick.loyaute)
                            {
                                armytopick.Pinned = true;
                                armytopick.Controller.Energie--;
                            }
                            else
                            {
                                SpawnUnitsManager.manager.SpawnMovingToken(armytopick.provinceSpots, best, armytopick);
                            }
                        }
                    }
                }
            }
        }
    }
}
