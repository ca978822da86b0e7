/*
 * Drives one turn of a faction AI whose movement is built around two provinces and two key spots,
 * Changsha and Hankow. On turns divisible by 3, Resolve first pays unpaid armies across the whole
 * faction that are disloyal or demoralised, least loyal first, and records this manager as their
 * Tresorier. It then takes its own units in random order. Each unit in turn reclaims, is
 * reinforced, is paid, recruits coolies and picks a move whose target depends on its province and
 * on whether the key spots are allied. Energy, money, partisans and influence on the manager guard
 * every action, so units earlier in the shuffle get first claim on them.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;
using System.Linq;

public class TangShengzhi1927AI : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Compared by reference with each unit's spot province to choose the movement rules in
    /// Resolve.
    /// </summary>
    public Province Hubei;
    public Province Hunan;
    public ProvinceSpots Changsha;
    public ProvinceSpots Hankow;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListUnits = pj.GetListArmies();
        // A random key from 1 to 10 gives a coarse shuffle. OrderByDescending is stable, so units
        // with equal keys keep their original relative order.
        ListUnits = ListUnits.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
        List<UniteCombattante> ListArmies = pj.faction.GetListFactionArmies();
        // The faction-wide list is sorted by ascending loyalty, so the payroll pass pays the least
        // loyal armies before the money runs out.
        ListArmies = ListArmies.OrderBy(item => item.loyaute).ToList();


        // The payroll pass pays armies with loyalty under 50 or morale of 3 or less, if one energy
        // and their pay are available. Tresorier is set right after the payment to record this
        // manager as the payer.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante item in ListArmies)
            {
                if (item.provinceSpots != null)
                {
                    if(!item.Paid)
                    {
                        
                        if(item.loyaute < 50 || item.moral <= 3)
                        {
                            if (pj.Energie >= 1)
                            {
                                if (pj.Argent >= item.calculatePay())
                                {

                                    ActionsManager.manager.PayTroops(pj, item, false);

                                    
                                    item.Tresorier = pj;
                                    



                                }
                            }
                        }
                        
                    }

                }









            }

        }








        foreach (UniteCombattante item in ListUnits)
        {
            if (item.provinceSpots != null)
            {
                // Desert spots are never reclaimed. Other spots are reclaimed when the owner is
                // not allied, no enemy is present, 3 energy remains and the unit has manpower.
                if(!item.provinceSpots.Desert)
                {
                    if (!item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item))
                    {
                        //-----RECLAIMS

                        if( pj.Energie >= 3)
                        {
                        if (item.manpower > 0)
                        {
                            ActionsManager.manager.ReclaimDistrict(pj, item, false);
                        }

                        }



                        
                    }
                }
                
            }

            // Small soldier units, under 2000 men, with morale above 3 and loyalty above 50 are
            // reinforced for 2 energy and 100 money.
            if (item.Soldats)
            {
                if(item.manpower < 2000)
                {
                    if(pj.Energie >= 2)
                    {
                        if (pj.Argent >= 100)
                        {
                            if (item.moral > 3)
                            {
                                if (item.loyaute > 50)
                                {
                                    ActionsManager.manager.LeverTroupes(pj, item, false);
                                }


                            }


                        }

                    }

                }

                

                
             }




            // Per-unit pay uses the same loyalty and morale thresholds as the payroll pass, but
            // does not set Tresorier.
            if (item.provinceSpots != null)
            {
                if(!item.Paid)
                {
                    
                    if(item.loyaute < 50 || item.moral <= 3)
                    {
                        if (pj.Energie >= 1)
                        {
                            if (pj.Argent >= item.calculatePay())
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


            if (item.provinceSpots != null)
            {
                if (!item.Pinned)
                {
                    ProvinceSpots destination = ai.GetDestinationBestSupplied(item);

                    // In Hubei the unit holds at Hankow. Elsewhere in Hubei it heads south while
                    // Changsha is not allied, otherwise toward the secondary city while Hankow is
                    // not allied, otherwise it attacks. In Hunan it heads for the capital until
                    // Changsha is allied, then holds at Changsha or attacks. Outside both
                    // provinces it attacks.
                    if (item.provinceSpots.province == Hubei)
                    {
                        if (item.provinceSpots == Hankow)
                        {
                            destination = null;

                        }
                        else if (!Changsha.owner.CheckAlliance(pj.faction))
                        {
                            destination = ai.GetDestinationMigration(item, "Sud");

                        }
                        else if (!Hankow.owner.CheckAlliance(pj.faction))
                        {
                            destination = ai.GetSpotTowardSecondaryCity(item.provinceSpots, item);
                        }
                        else
                        {
                            destination = ai.GetDestinationOffensifSoldats(item);
                        }
                    }
                    else if (item.provinceSpots.province == Hunan)
                    {
                        if (!Changsha.owner.CheckAlliance(pj.faction))
                        {
                            destination = ai.GetSpotTowardCapital(item.provinceSpots, item);

                        }
                        else if (item.provinceSpots == Changsha)
                        {
                            destination = null;

                        }
                        else
                        {
                            destination = ai.GetDestinationOffensifSoldats(item);
                        }
                    }
                    else
                    {
                        destination = ai.GetDestinationOffensifSoldats(item);
                    }





                    // A null destination means the unit holds: no loyalty roll and no cost.
                    if (destination != null)
                    {
                        if (item != null)
                        {
                            // When the loyalty roll pins the unit, its controller loses one energy
                            // and a unit with morale under 3 plunders. The manager then collects
                            // next year's taxes from the spot if it is the spot's TaxeCollector,
                            // the unit is unpaid, vitalite is above 25, energy is at least 2 and
                            // partisans are at least 15. Otherwise, with 15 partisans or fewer, it
                            // hand-picks trusted men if it has energy and 5 influence.
                            if (item.CalculateNoMoveChances() > item.loyaute)
                            {
                                item.Pinned = true;
                                item.Controller.Energie--;

                                if (item.moral < 3)
                                {
                                    ActionsManager.manager.Plunder(pj, item, false);

                                }

                                

                                if (!item.Paid && item.provinceSpots != null && item.provinceSpots.TaxeCollector == pj
                                    && item.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                                {
                                    ActionsManager.manager.CollectNextyearsTaxes(pj, item.provinceSpots, false);
                                }
                                else if (pj.Partisans <= 15)
                                {
                                    if(pj.Energie > 0)
                                    {
                                        if (pj.Influence >= 5)
                                    {

                                        ActionsManager.manager.HandpickTrustedMen(pj, item, false);
                                    }

                                    }

                                    

                                }



                            }
                            else

                            {
                                // A moving soldier unit short of coolies recruits them first, but
                                // only while 3 energy remains; then the move token is spawned.
                                if(pj.Energie >= 3)
                                {
                                    if (item.coolies < item.manpower)
                            {
                                if (item.Soldats)
                                {


                                    
                                    ActionsManager.manager.RecruitCoolies(pj, item, false);
                                    

                                }
                            }
                                }

                                



                                SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);
                            }

                        }

                    }
                }




            }

            // Second reinforcement check with a higher cap of 10000, run for every unit after its
            // move. A unit under 2000 that was reinforced earlier can be reinforced again here if
            // energy and money remain.
            if (item.manpower < 10000)
                {
                    if (pj.Energie >= 2)
                    { 
                        if (item.Soldats)
                        {
                            if (pj.Argent >= 100)
                            {
                                            if (item.moral > 3)
                        {
                            
                        

                            

                            if (item.loyaute > 50)
                            {


                            ActionsManager.manager.LeverTroupes(pj, item, false);

                            }

            }
                            }
                    }
                }
            }
        }
    }
}
