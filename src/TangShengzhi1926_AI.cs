/*
 * Runs one turn of a computer-controlled faction. Resolve builds a list of the faction's units and
 * shuffles it with a bias toward loyal, well-armed units. It then pushes armies waiting on three
 * jump boards onto their paired province spots and reclaims districts held by non-allied owners.
 * After that it branches on alternateStance, which persists on this component and advances on each
 * call: stance 1 leans on pay, supply and reinforcement, stance 2 sends units to targets, and
 * stances 3 and 4 act on one unit only. Targets come from the shared AIManager, and actions and
 * moves go through the ActionsManager and SpawnUnitsManager singletons.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;
using System.Linq;

public class TangShengzhi1926_AI : MonoBehaviour
{
    /// <summary>
    /// Stance selector read once per Resolve and then advanced at its end. Values 1 and 2 have
    /// their own branches, while 3 and 4 share the single-unit branch. Starting from 2, successive
    /// calls run 2, 3, 4, 1, 2 and so on, unless turns 795 and 796 reset it.
    /// </summary>
    public int alternateStance = 2;
    public AIManager ai;
    /// <summary>
    /// Each jump board is paired with one province spot: Guilin feeds Yongzhou, Shaoguan feeds
    /// Jianghua and Tongren feeds Xiangxi. Resolve tries to move the army tokens on a board onto
    /// its paired spot.
    /// </summary>
    public JumpBoard Guilin;
    public JumpBoard Shaoguan;
    public JumpBoard Tongren;
    public ProvinceSpots Yongzhou;
    public ProvinceSpots Jianghua;
    public ProvinceSpots Xiangxi;

    /// <summary>
    /// pj supplies the units, faction, Energie and Argent spent here. Energie and Argent are
    /// re-read before every action rather than cached, so each guard sees whatever the earlier
    /// steps of this call left.
    /// </summary>
    public void Resolve(PnjManager pj)
    {


         List<UniteCombattante> ListUnits = pj.GetListArmies();

        // From turn 795 on, the list is rebuilt from the global army list. It keeps only this
        // faction's units that have manpower, a spot and a playable province, so units off the map
        // or in unplayable provinces get no orders.
        if(GameSetUp.setup.Turn >= 795)
        {
            ListUnits = new List<UniteCombattante>();
             List<UniteCombattante> ListArmies = ListManager.manager.GetListArmees();

            //this generates the list of units that are present on the map
            foreach (UniteCombattante item in ListArmies)
            {
                if (item.faction == pj.faction && item.manpower > 0)
                {
                    if (item.provinceSpots != null)
                    {
                       if(item.province != null)
                       {
                        if(item.province.playable)
                        {
                            ListUnits.Add(item);
                        }
                       }
                       
                    }

                }



            }
        }

          Province NameGenerator = (pj.Localisation);

        // The sort key is a random 0-99 plus loyalty plus artillery, computed once per unit by
        // OrderByDescending. For example, a unit with loyaute 60 and artillerie 5 scores 65-164
        // and usually, but not always, ranks above one with loyaute 20 and no artillery (20-119).
        // Order matters because the loops spend the shared energy first come, first served, and
        // stances 3 and 4 use only the first entry.
        ListUnits = ListUnits.OrderByDescending(item => UnityEngine.Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();

        // An army on a jump board moves only if the target spot's second slot is free or its first
        // slot holds another faction's unit. If CalculateNoMoveChances exceeds the unit's loyalty,
        // it stays instead: it is marked Pinned and its controller loses one energy.
        if (Guilin.Armee1Token.unit != null)
        {
            if (Yongzhou.Armee2Token.unit == null 
                || (Yongzhou.Armee1Token.unit != null && Yongzhou.Armee1Token.unit.faction != pj.faction))
            {
                if (Guilin.Armee1Token.unit.CalculateNoMoveChances() > Guilin.Armee1Token.unit.loyaute)
                {
                    Guilin.Armee1Token.unit.Pinned = true;
                    Guilin.Armee1Token.unit.Controller.Energie--;



                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Guilin, Yongzhou, Guilin.Armee1Token.unit);
                }


            }
        }

        // Same check for Guilin's second slot, which also targets Yongzhou.
        if (Guilin.Armee2Token.unit != null)
        {
            if (Yongzhou.Armee2Token.unit == null 
                || (Yongzhou.Armee1Token.unit != null && Yongzhou.Armee1Token.unit.faction != pj.faction))
            {
                if (Guilin.Armee2Token.unit.CalculateNoMoveChances() > Guilin.Armee2Token.unit.loyaute)
                {
                    Guilin.Armee2Token.unit.Pinned = true;
                    Guilin.Armee2Token.unit.Controller.Energie--;



                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Guilin, Yongzhou, Guilin.Armee2Token.unit);
                }


            }
        }

        // Shaoguan's first slot, targeting Jianghua under the same occupancy and loyalty rules.
        if (Shaoguan.Armee1Token.unit != null)
        {
            if (Jianghua.Armee2Token.unit == null
                || (Jianghua.Armee1Token.unit != null && Jianghua.Armee1Token.unit.faction != pj.faction))
            {
                if (Shaoguan.Armee1Token.unit.CalculateNoMoveChances() > Shaoguan.Armee1Token.unit.loyaute)
                {
                    Shaoguan.Armee1Token.unit.Pinned = true;
                    Shaoguan.Armee1Token.unit.Controller.Energie--;



                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Shaoguan, Jianghua, Shaoguan.Armee1Token.unit);
                }


            }
        }

        // Shaoguan's second slot, also targeting Jianghua.
        if (Shaoguan.Armee2Token.unit != null)
        {
            if (Jianghua.Armee2Token.unit == null 
                || (Jianghua.Armee1Token.unit != null && Jianghua.Armee1Token.unit.faction != pj.faction))
            {
                if (Shaoguan.Armee2Token.unit.CalculateNoMoveChances() > Shaoguan.Armee2Token.unit.loyaute)
                {
                    Shaoguan.Armee2Token.unit.Pinned = true;
                    Shaoguan.Armee2Token.unit.Controller.Energie--;



                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Shaoguan, Jianghua, Shaoguan.Armee2Token.unit);
                }


            }
        }

        // Tongren's first slot, targeting Xiangxi.
        if (Tongren.Armee1Token.unit != null)
        {
            if (Xiangxi.Armee2Token.unit == null 
                || (Xiangxi.Armee1Token.unit != null && Xiangxi.Armee1Token.unit.faction != pj.faction))
            {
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

        // Tongren's second slot, also targeting Xiangxi.
        if (Tongren.Armee2Token.unit != null)
        {
            if (Xiangxi.Armee2Token.unit == null 
                || (Xiangxi.Armee1Token.unit != null && Xiangxi.Armee1Token.unit.faction != pj.faction))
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



        // The reclaim pass runs before the stance branch, in every stance. A unit whose spot owner
        // is not allied with its faction, and where no enemy unit is present, reclaims the
        // district while pj has at least 3 energy.
        foreach (UniteCombattante item in ListUnits)
        {
            if (item.provinceSpots != null)
            {


                if (!item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item))
                {
                    //-----RECLAIMS

                    if (pj.Energie >= 3)
                    {
                        if (item.manpower > 0)
                        {
                            ActionsManager.manager.ReclaimDistrict(pj, item, false);
                        }



                    }
                }
            }

        }

        // Turns 795 and 796 force stance 2. If Resolve runs once per turn, the increment at the
        // end makes turn 797 start in stance 3.
        if (GameSetUp.setup.Turn == 795 || GameSetUp.setup.Turn == 796)
        {
            alternateStance = 2;
        }

        if (alternateStance == 1)
        {



            // Stance 1, first pass. Soldier units that are unpaid and have morale of 4 or less get
            // paid when one energy and their pay are available. Any soldier unit with fewer
            // coolies than manpower also recruits coolies.
            foreach (UniteCombattante item in ListUnits)
            {

                if (item.Soldats)
                {
                    if (pj.Energie >= 1)
                    {
                        if (pj.Argent >= item.calculatePay())
                        {
                            if (item.moral <= 4)
                            {
                                if (!item.Paid)
                                {
                                    ActionsManager.manager.PayTroops(pj, item, false);
                                }


                            }


                        }
                    }
                }

                if (item.coolies < item.manpower)
                {
                    if (item.Soldats)
                    {
                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }

                    }

                }







            }


            // Second pass: unpinned units on spots that cannot supply their troops try to leave.
            // This energy check reads the unit's controller, not pj. A unit that passes the
            // loyalty roll heads for the best-supplied neighbouring spot.
            foreach (UniteCombattante item in ListUnits)
            {
                if (item.manpower > 0)
                {


                    if (item.provinceSpots != null)
                    {

                        if (!item.Pinned)
                        {
                            if (!item.provinceSpots.SpotCanSupplyCurrentTroops())
                            {
                                if (item.Controller.Energie > 0)
                                {
                                    if (item.CalculateNoMoveChances() > item.loyaute)
                                    {
                                        item.Pinned = true;
                                        item.Controller.Energie--;



                                    }
                                    else
                                    {
                                        // A null neighbour, or one with both army slots filled,
                                        // leaves the unit in place at no cost.
                                        ProvinceSpots destination = ai.GetBestSuppliedSpotVoisin(item.provinceSpots);
                                        if (destination != null)
                                        {
                                            if (destination.Armee1Token.unit == null || destination.Armee2Token.unit == null)
                                            {
                                                SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);

                                            }
                                        }

                                    }


                                }

                            }

                        }








                    }

                }


            }



            // Third pass: soldier units on spots that can supply them are reinforced for 2 energy
            // and 100 money. Any unit with qualite below 2 is trained, whether or not it is a
            // soldier unit.
            foreach (UniteCombattante item in ListUnits)
            {
                if (item.Soldats)
                {



                    if (item.provinceSpots != null && item.provinceSpots.SpotCanSupplyCurrentTroops())
                    {
                        if (pj.Energie >= 2)
                        {
                            if (pj.Argent >= 100)
                            {
                                ActionsManager.manager.LeverTroupes(pj, item, false);
                            }



                        }



                    }

                }
                if (item.qualite < 2)
                {
                    if (pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, item, false);
                    }
                }



            }



        }
        else if (alternateStance == 2)
        {

            // Stance 2 tries to move every unit: an offensive target first, otherwise a migration
            // toward "Nord". The loyalty roll can pin the unit instead, costing its controller one
            // energy. Units with no target do nothing here.
            foreach (UniteCombattante item in ListUnits)
            {
                ProvinceSpots destination = ai.GetDestinationOffensifSoldats(item);
                if (destination == null)
                {
                    destination = ai.GetDestinationMigration(item, "Nord");
                }

                
                    if (destination != null)
                    {
                        if (item.CalculateNoMoveChances() > item.loyaute)
                        {
                            item.Pinned = true;
                            item.Controller.Energie--;



                        }
                        else
                        {
                        if (destination != null)
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);
                        }
                           
                        }


                    }
                
            }


            // Then coolies for every short soldier unit, and reinforcement where the spot supplies
            // the troops. Training happens here only when the spot is missing or cannot supply.
            foreach (UniteCombattante item in ListUnits)
            {

                if (item.coolies < item.manpower)
                {
                    if (item.Soldats)
                    {
                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }

                    }

                }

                if (item.Soldats)
                {



                    if (item.provinceSpots != null && item.provinceSpots.SpotCanSupplyCurrentTroops())
                    {
                        if (pj.Energie >= 2)
                        {
                            if (pj.Argent >= 100)
                            {
                                ActionsManager.manager.LeverTroupes(pj, item, false);
                            }



                        }



                    }
                    else if (item.qualite < 2)
                    {
                        if (pj.Energie >= 2)
                        {
                            ActionsManager.manager.TrainTroops(pj, item, false);
                        }
                    }



                }


            }


        }
        else if (alternateStance >= 3)
        {
            // Stances 3 and 4 act only on the top-ranked unit from the biased shuffle; an empty
            // list skips the branch.
            if (ListUnits.Count > 0)
            {
                UniteCombattante item = ListUnits[0];

                if (item.Soldats)
                {
                    if (pj.Energie >= 1)
                    {
                        if (pj.Argent >= item.calculatePay())
                        {
                            if (item.moral <= 4)
                            {
                                if (!item.Paid)
                                {
                                    ActionsManager.manager.PayTroops(pj, item, false);
                                }


                            }


                        }
                    }
                }

                if (item.coolies < item.manpower)
                {
                    if (item.Soldats)
                    {
                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }

                    }

                }

                // Destination fallbacks, in order: migration toward "Nord", an offensive target, a
                // spot countering an enemy, then migration toward "SudOuest". The first non-null
                // result is used.
                ProvinceSpots destination = ai.GetDestinationMigration(item, "Nord");
                if (destination == null)
                {
                    destination = ai.GetDestinationOffensifSoldats(item);
                }

                if (destination == null)
                {
                    destination = ai.GetDestinationContrerEnemy(item);
                }

                if (destination == null)
                {
                    destination = ai.GetDestinationMigration(item, "SudOuest");
                }

               

                if (destination != null)
                {
                    // A pinned unit gets a consolation action: reinforcement if its spot supplies
                    // it, otherwise training when qualite is below 2. With no destination found,
                    // the unit is neither rolled for, pinned nor reinforced.
                    if (item.CalculateNoMoveChances() > item.loyaute)
                    {
                        item.Pinned = true;
                        item.Controller.Energie--;

                        if (item.Soldats)
                        {



                            if (item.provinceSpots.SpotCanSupplyCurrentTroops())
                            {
                                if (pj.Energie >= 2)
                                {
                                    if (pj.Argent >= 100)
                                    {
                                        ActionsManager.manager.LeverTroupes(pj, item, false);
                                    }



                                }



                            }
                            else if (item.qualite < 2)
                            {
                                if (pj.Energie >= 2)
                                {
                                    ActionsManager.manager.TrainTroops(pj, item, false);
                                }
                            }



                        }


                    }
                    else if (destination != null)
                    {
                        SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);

                    }


                }












            }
        }

        // Runs in every stance. The top-ranked unit gets one more coolie recruitment while energy
        // remains, without the coolies-below-manpower and soldier checks used elsewhere.
        if (ListUnits.Count > 0)
        {
            if (pj.Energie >= 1)
            {
                UniteCombattante item = ListUnits[0];
                ActionsManager.manager.RecruitCoolies(pj, item, false);
            }

        }

        // Advance the stance and wrap 4 back to 1, so the cycle is 1, 2, 3, 4.
        alternateStance++;
        if (alternateStance > 4)
        {
            alternateStance = 1;
        }


    }



    // Update is called once per frame
    void Update()
    {

    }
}
