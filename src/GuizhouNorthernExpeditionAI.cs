/*
 * Runs one turn for a character whose units leave the Tongren jump board for Xiangxi and then push
 * on. Resolve moves each of Tongren's two unit slots to Xiangxi when Xiangxi's second slot is
 * empty or its first holds a unit of another faction, unless the unit refuses to move. It then has
 * armies reclaim districts and moves each one toward the enemy, at random on every third turn, or
 * toward the capital. From a set turn on, each call reassigns the character's AI script.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using System;

public class GuizhouNorthernExpeditionAI : MonoBehaviour
{

    public AIManager ai;

    public JumpBoard Tongren;

    public ProvinceSpots Xiangxi;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> list = pj.GetListArmies();


        if (Tongren.Armee1Token.unit != null)
        {
            if (Xiangxi.Armee2Token.unit == null || (Xiangxi.Armee1Token.unit != null && Xiangxi.Armee1Token.unit.faction != pj.faction))
            {
                // The usual refusal check applies: if CalculateNoMoveChances() exceeds loyaute,
                // the unit is pinned and its controller loses one Energie. Otherwise it is
                // launched from the jump board into Xiangxi.
                if (Tongren.Armee1Token.unit.CalculateNoMoveChances() > Tongren.Armee1Token.unit.loyaute)
                {
                    Tongren.Armee1Token.unit.Pinned = true;
                    Tongren.Armee1Token.unit.Controller.Energie--;
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Tongren, Xiangxi, Tongren.Armee1Token.unit);
                }
            }
        }

        if (Tongren.Armee2Token.unit != null)
        {
            if (Xiangxi.Armee2Token.unit == null || (Xiangxi.Armee1Token.unit != null && Xiangxi.Armee1Token.unit.faction != pj.faction))
            {
                if (Tongren.Armee2Token.unit.CalculateNoMoveChances() > Tongren.Armee2Token.unit.loyaute)
                {
                    Tongren.Armee2Token.unit.Pinned = true;
                    Tongren.Armee2Token.unit.Controller.Energie--;
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Tongren, Xiangxi, Tongren.Armee2Token.unit);
                }
            }
        }

        foreach (UniteCombattante armee in list)
        {
            if(armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction))
            {
                if (!armee.provinceSpots.TestIfEnemyUnit(armee))
                {
                    if (pj.Energie >= 3 && armee.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, armee);
                    }
                }
            }
        }
        

        //On va vers l'ennemi d'abord
        foreach (UniteCombattante armee in list)
        {

            // On every third turn the offensive choice is replaced by a random destination. The
            // capital approach is used only when the chosen method returns nothing.
            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(armee);

            if (GameSetUp.setup.Turn % 3 == 0)
            {
                destination = ai.GetRandomDestination(armee);
            }

            if (destination == null)
            {
                destination = ai.GetSpotTowardCapital(armee.provinceSpots, armee);
            }

            if (destination != null)
            {
                // A unit refuses to move when its no-move chance exceeds its loyalty. It is then
                // pinned and costs its controller one Energie.
                if (armee.CalculateNoMoveChances() > armee.loyaute)
                {
                    armee.Pinned = true;
                    armee.Controller.Energie--;
                }
                else if (destination != null)
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, destination, armee);
                }
            }
        }


        // A roll from 1 to 10 decides the new script: 1 to 4 gives GuerillaBanditWarlord (40%), 5
        // to 8 gives SneakaWayNorthAI (40%) and 9 or 10 gives GiantArmySurvivalAI (20%).
        if (GameSetUp.setup.Turn >= 805 )
        {
            int roll = UnityEngine.Random.Range(1, 11);

            if (roll <= 4)
            {
                pj.IA = "GuerillaBanditWarlord";
            } else if (roll <= 8)
            {
                pj.IA = "SneakaWayNorthAI";
            }
            else
            {
                pj.IA = "GiantArmySurvivalAI";
            }
        }

    }
}
