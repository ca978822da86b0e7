/*
 * Decides one character's treasury actions each time Resolve is called. On turns divisible by 5 it
 * picks one non-besieged province near the character and tries at most one development action from
 * a priority chain, then may also collect next year's taxes there. Every call it then sorts the
 * faction's armies and goes through the unpaid ones. An army is paid only when its loyalty or
 * morale is low, or when the character holds more than 3000 money, and troops may also be raised.
 * Each action is gated by fresh checks of the character's Energie, Argent, Influence and
 * Partisans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

using UnityEngine;
using UnityEngine.UI;

public class TresorierRadinAI : MonoBehaviour
{

    public AIManager ai;

    public void Resolve(PnjManager pj)
    {

        // For example, turns 0, 5, 10 and 15 run the province actions and turn 12 does not.
        if (GameSetUp.setup.Turn % 5 == 0)
        {


            //on récupère une province à notre proximité qui ne soit pas assiégée.
            List<ProvinceSpots> safe = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);

            // If no safe province is found, low stays null and the whole development block is
            // skipped.
            ProvinceSpots low = null;
            if (safe.Count > 0)
            {
                //si il y en a une, on la traite.
                low = ai.PickDistrictInList(safe);
            }


            if (low != null)
            {

                // Only the first action in this else-if chain whose conditions hold is run. For
                // example, a province with roads at 0, with Energie 2 and Argent 25, gets road
                // building even if later conditions also hold. Values of 100 or more count as a
                // finished project in the checks below.
                if (low.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
                {
                    ActionsManager.manager.RoadBuilding(pj, low, false);
                }
                else if (low.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    ActionsManager.manager.DistrictChamberCommerce(pj, low, false);
                }
                else if (low.progression_Routes > 1 && low.progression_Routes < 100 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    // The bounds are strict, so a road progress of exactly 1 or exactly 100 does
                    // not qualify.
                    ActionsManager.manager.PressGangRoadMenders(pj, low, false);
                }
                else if (low.progression_PoidsEtMesures <= 0 && low.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Argent >= 5 && pj.Influence >= 10)
                {
                    ActionsManager.manager.UniformisationMesures(pj, low, false);
                }
                else if (low.progression_ChambresCommercesDistrict >= 100 && low.progression_SystemBancaireProvincial <= 0 && pj.Energie >= 3 && pj.Influence >= 100 && pj.Argent >= 200)
                {
                    ActionsManager.manager.DistrictBankSystem(pj, low, false);
                }
                else if (low.progression_SystemBancaireProvincial >= 100 && low.MerchantsRelationsFactions[pj.faction] > 30 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.ForcedLoans(pj, low, false);
                }
                else if (low.progression_AssembleesVillageoises <= 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    ActionsManager.manager.VillageAssembly(pj, low, false);
                }

                // This check is outside the chain, so tax collection can happen on the same turn
                // as a development action.
                if (low.vitalite>50 && pj.Energie >=2 && pj.Influence>=10 && pj.Partisans>=15)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, low, false);
                }
            }

           

        }



        List<UniteCombattante> ai_units = pj.faction.GetListFactionArmies();

        //tous les deux tours, on priorise le moral et les effectifs
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Lowest morale comes first, and ties go to the largest manpower. For example, an army
            // with moral 1 is handled before one with moral 3.
            ai_units = ai_units.OrderBy(item => item.moral).ThenByDescending(item => item.manpower).ToList();
        }
        else
        {
            //tous les autres tours, on priorise au hasard.
            ai_units = ai_units.OrderBy(item => UnityEngine.Random.Range(1, 21)).ToList();
        }




        foreach (UniteCombattante uc in ai_units)
        {
           
            // Armies with no province are skipped entirely.
            if (uc.provinceSpots != null)
            {
                if (uc.Paid == false)
                {

                    // Once Argent exceeds 3000, every unpaid army qualifies, whatever its loyalty
                    // or morale.
                    if (uc.loyaute < 40 || uc.moral <= 2 || pj.Argent > 3000)
                    {
                        if (pj.Energie >= 1)
                        {
                            if (pj.Argent >= uc.calculatePay())
                            {
                                ActionsManager.manager.PayTroops(pj, uc, false);

                                if (pj.Argent > 2000)
                                {
                                    // The treasurer is assigned only if more than 2000 money
                                    // remains after the payment call.
                                    uc.Tresorier = pj;
                                }
                               

                            }
                            
                        }

                        // Raising troops does not depend on whether the payment above happened. It
                        // needs Argent of at least 100, manpower under 5000 and a turn divisible
                        // by 4, so turn 8 qualifies and turn 10 does not.
                        if (pj.Energie >= 1)
                        {
                            if (pj.Argent >= 100)
                            {
                                if (uc.manpower < 5000)
                                {
                                    if (GameSetUp.setup.Turn % 4 == 0)
                                    {
                                        ActionsManager.manager.LeverTroupes(pj, uc, false);
                                    }

                                  

                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
