/*
 * Plays one AI turn for a character's armies. Resolve first orders the armies: on even turns by
 * loyaute plus artillerie, on odd turns at random. If the top army stands on a steppe spot, only
 * that army acts. It looks for the best-supplied spot, falls back to a south-west migration, and
 * then either stays pinned or is sent off with a moving token. Otherwise every army runs a fixed
 * sequence of ActionsManager calls: livestock, religion, pay, plunder, taxes, district claims,
 * coolies, food-driven movement, levies and training. Each call is gated on pj's current Energie,
 * Argent, Influence or Partisans, so anything the earlier calls change also shifts the later
 * gates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GansuGreenPastures : MonoBehaviour
{
    // References
    public AIManager ai;
    /// <summary>
    /// Compared with the army's province in food Case B, where having no supplied destination while
    /// in this province sends the army south-west.
    /// </summary>
    public Province Suiyuan;

    /// <summary>
    /// Acts through ActionsManager and SpawnUnitsManager and only logs progress to the console; it
    /// returns nothing. The turn parity read from GameSetUp.setup.Turn decides how the armies are
    /// ordered.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        /// Début du test
        ///
        if (pj.nom == "ZhangZhijiang")
        {
            // Logged only for one specific character, as a console marker for the start of its
            // turn; the colour tags use Unity's rich-text log format.
            Debug.Log("<b><color=white>START IA IV </color></b>" + pj + "  TURN: "+ GameSetUp.setup.Turn + " IA:" + pj.IA);
        }
        
        Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Début du test </b></color>");

        List<UniteCombattante> armies = pj.GetListArmies();
        // An empty list is only logged and does not stop the method: the steppe branch needs Count
        // > 0, and the foreach then has nothing to visit.
        if (armies.Count == 0)
        {
            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Pas d'unités </b></color>");
        }
        

        // L'IA organisent les unitées par loyauté
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Higher totals go first, for example loyaute 60 with artillerie 5 (65) ranks ahead of
            // loyaute 62 with artillerie 0 (62).
            armies = armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            // OrderByDescending evaluates the key once per element, so each army draws one integer
            // from 1 to 10 (the integer Range excludes its maximum). Ties keep their earlier order
            // because LINQ ordering is stable.
            armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
        }

        //// Un systéme pour choisir la troupe la plus utile a déplacer en premier
        
        if(armies.Count > 0 && armies[0].provinceSpots.Steppe == true)
        {
            // Only the top-ranked army acts in this branch; the other armies get no actions this
            // turn.
            UniteCombattante une_armee = armies[0];
            // When the best-supplied spot is where the army already stands, it is swapped for a
            // south-west migration target so that the army actually moves.
            ProvinceSpots destination = ai.GetDestinationBestSupplied(une_armee);

            if (destination == une_armee.provinceSpots)
            {
                destination = ai.GetDestinationMigration(une_armee, "SudOuest");
            }

            // With no destination at all, this army does nothing this turn.
            if (destination != null)
            {
                // The move is refused when the no-move chance exceeds loyalty. A chance of 70
                // against loyaute 55 pins the army, while 40 against 55, or an equal value, lets
                // it move.
                if (une_armee.CalculateNoMoveChances() > une_armee.loyaute)
                {
                    // The energy cost of staying falls on the army's Controller, which is read
                    // separately from pj.
                    une_armee.Pinned = true;
                    une_armee.Controller.Energie--;
                    
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Pas bouger! </b></color>");

                    // A pinned soldier army with morale 2 or lower plunders where it stands.
                    if (une_armee.Soldats == true && pj.Energie >= 1 && une_armee.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, une_armee);
                    }

                    // This branch is only reached on a steppe spot, so in practice the livestock
                    // seizure hinges on pj still having energy.
                    if ((une_armee.provinceSpots.Steppe == true || une_armee.provinceSpots.OasisTown == true) && pj.Energie > 0)
                        {
                            ActionsManager.manager.SeizeLivestock(pj, une_armee);
                            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> SeizeLivestock </b></color>");
                    }
                }
                else
                {
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Bouger! </b></color>");

                     // The livestock is seized before the token is spawned, so it is taken from
                     // the spot being left.
                     if (une_armee.provinceSpots.Steppe == true  || une_armee.provinceSpots.OasisTown == true)
                    {
                        if (pj.Energie > 0)
                        {
                            ActionsManager.manager.SeizeLivestock(pj, une_armee);
                            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> SeizeLivestock </b></color>");
                        }
                        
                    }
                   
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Go! </b></color>");
                    // The moving token is created from the current spot toward the destination,
                    // and the army is handed over to it.
                    SpawnUnitsManager.manager.SpawnMovingToken(une_armee.provinceSpots, destination, une_armee);
                                
                }
            }
        }
        else
        {
            // The actions below run in a fixed order for each army, and each gate rereads pj's
            // resources. Placing an action earlier gives it first claim on Energie and Argent.
            foreach (var une_armee in armies)
            {
                if (une_armee.provinceSpots.Steppe == true || une_armee.provinceSpots.OasisTown == true)
                {
                    if (pj.Energie > 0)
                    {
                        ActionsManager.manager.SeizeLivestock(pj, une_armee);
                        Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> SeizeLivestock </b></color>");
                    }
                }
                
                // Runs only for characters holding the ChristianGeneral job, on turns divisible by
                // 3 (3, 6, 9…). The else-if chain allows at most one of the three actions per
                // army.
                if(pj.TestSiJob("ChristianGeneral") && (GameSetUp.setup.Turn % 3 == 0))
                {
                  // Proselytizing is reserved for armies with neither Christian nor Muslim
                  // soldiers. It needs 2 energy and 25 influence.
                  if (une_armee.ChristianSoldiers == false && une_armee.MuslimSoldiers == false && pj.Energie >= 2 && pj.Influence >= 25)
                  {
                     ActionsManager.manager.ProselytizingChristianity(pj, une_armee);
                  }
                  else if (une_armee.ChristianSoldiers == true && une_armee.loyaute < 60 && pj.Energie > 0 )
                  {
                     ActionsManager.manager.MoralIndoctrination(pj, une_armee);
                     Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Moral Endoctrination </b></color>");
                  }
                  else if (une_armee.provinceSpots.Steppe == false && une_armee.Soldats == true && une_armee.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && une_armee.moral > 3 && une_armee.loyaute > 50)
                  {
                     // Levying here requires an army off the steppe with fewer than 20000 men,
                     // morale above 3 and loyalty above 50.
                     ActionsManager.manager.LeverTroupes(pj, une_armee);
                  }
                }

                if (une_armee.provinceSpots != null && une_armee.Paid == false)
                {
                    // An unpaid army counts as unhappy below 50 loyalty or at morale 3 or lower.
                    // Bandit armies are converted to regulars and other armies are paid, in both
                    // cases only when pj can cover calculatePay().
                    if (une_armee.loyaute < 50 || une_armee.moral <= 3)
                    {
                        if (une_armee.Bandits == true && pj.Energie >= 1 && pj.Argent >= une_armee.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, une_armee);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= une_armee.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, une_armee);
                            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Pay troops </b></color>");
                        }
                    }
                }

                if (une_armee.Paid == false && une_armee.provinceSpots != null)
                {
                    // The temple action is gated by the spot's tornedDownBuddistTemples flag. It
                    // also needs 2 energy and 20 influence, and runs only while pj holds less than
                    // 500 Argent.
                    if (une_armee.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                    {
                        ActionsManager.manager.TornDownBuddistTemple(pj, une_armee.provinceSpots);
                        Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> TORN DOWN TEMPLE </b></color>");
                    }
                    
                    
                    // Plunder here has no energy check; it depends only on morale below 3 for an
                    // unpaid army.
                    if (une_armee.moral < 3)
                    {
                        ActionsManager.manager.Plunder(pj, une_armee);
                        Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Plunder </b></color>");
                    }
                }

                // Next year's taxes are collected only when pj is the spot's TaxeCollector and the
                // spot's vitalite is above 25. Otherwise, when Partisans is 15 or fewer, pj
                // handpicks men instead; at exactly 15 Partisans either branch can run, depending
                // on the other conditions.
                if (une_armee.Paid == false && une_armee.provinceSpots != null && une_armee.provinceSpots.TaxeCollector == pj && une_armee.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, une_armee.provinceSpots);
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> COLLECT NEXT YEAR TAXE </b></color>");
                }
                else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, une_armee);
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Handpick men </b></color>");
                }

                //Reclaiming district
                if (une_armee.provinceSpots.Desert == false && une_armee.provinceSpots != null &&
                    une_armee.provinceSpots.owner.CheckAlliance(une_armee.faction) == false &&
                    une_armee.provinceSpots.TestIfEnemyUnit(une_armee) == false && pj.Energie >= 3 &&
                    une_armee.manpower > 0)
                {
                    // A district is reclaimed when its owner is not allied with the army's
                    // faction, no enemy unit is present, pj has 3 energy and the army has men.
                    ActionsManager.manager.ReclaimDistrict(pj, une_armee);
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Reclaim district </b></color>");
                }
                else if (pj.warlord == true || pj.bandit == true)
                {
                    // A warlord or bandit character carves a domain only on a spot that its own
                    // faction owns and where someone other than pj collects taxes.
                    if (une_armee.provinceSpots != null && une_armee.provinceSpots.owner == pj.faction && une_armee.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                {
                    ActionsManager.manager.CarveOwnDomain(pj, une_armee);
                }
                }

                //Coolies
                if (une_armee.provinceSpots.Steppe == false && une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 2 && une_armee.provinceSpots.Steppe == false)
                {
                    // Coolies are recruited while the army has fewer coolies than manpower, for
                    // example 300 coolies with 1000 men. It applies only to soldier armies off the
                    // steppe.
                    ActionsManager.manager.RecruitCoolies(pj, une_armee);
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Coolies </b></color>");
                }

                /// IA - FOOD
                /// ///

                if (une_armee.provinceSpots != null && une_armee.provinceSpots.vitalite <= 25 && une_armee.Paid == false && une_armee.Pinned == false)
                {
                    // Food movement starts when the spot's vitalite is 25 or lower. Armies that
                    // were paid or already pinned this turn are skipped.
                    ProvinceSpots destination = ai.GetDestinationBestSupplied(une_armee);
                    Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> destination: </b></color>" + destination);

                    // Si pas de meilleur destination alors on cherche en Suiyuan du ravitaillement si on est la on vas vers le sud-ouest
                    /// Case B
                    if (destination == null && une_armee.provinceSpots.province == Suiyuan)
                    {
                        // Case B: with no supplied destination while the army is in Suiyuan, the
                        // army heads south-west.
                        destination = ai.GetDestinationMigration(une_armee, "SudOuest");
                        Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> destination Case B: </b></color>" + destination);
                        
                    }
                    /// Case C
                    else if (destination == null && GameSetUp.setup.Turn % 4 == 0)
                    {
                        // Case C: with no supplied destination elsewhere, the army heads
                        // south-east only on turns divisible by 4. On other turns the destination
                        // stays null and the infiltration fallback below handles it.
                        destination = ai.GetDestinationMigration(une_armee, "SudEst");
                        Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> destination Case C: </b></color>" + destination);
                    }
                     /// Case D
                    else if (une_armee.provinceSpots == destination)
                    {
                        // Case D: the best-supplied spot is the current one, so the army tries
                        // south-west instead.
                        destination = ai.GetDestinationMigration(une_armee, "SudOuest");
                    }

                    // Si pas de ravitaillement alors en fonction des routines saisonnieres
                    if (destination == null || destination == une_armee.provinceSpots)
                    {
                        // Whatever is still null or equal to the current spot falls back to an
                        // infiltration target, which may also be null.
                        destination = ai.GetDestinationInfiltration(une_armee);
                    }
                    
                    if (destination != null)
                    {
                        // The same pin test as the steppe branch: a no-move chance above loyalty
                        // keeps the army here and costs its Controller one energy.
                        if (une_armee.CalculateNoMoveChances() > une_armee.loyaute)
                        {
                            une_armee.Pinned = true;
                            une_armee.Controller.Energie--;
                            
                            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Pas bouger! </b></color>");

                            if (une_armee.Soldats == true && pj.Energie >= 1 && une_armee.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, une_armee);
                            }

                            // Each recruitment call rechecks coolies against manpower and pj's
                            // energy.
                            if (une_armee.provinceSpots.Steppe == false && une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, une_armee);
                            }
                            
                            if (une_armee.provinceSpots.Steppe == false && une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, une_armee);
                            }
                        }
                        else
                        {
                            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Bouger! </b></color>");

                            // Recruiting coolies before moving needs 3 energy, whereas a pinned
                            // army needs only 1.
                            if (une_armee.provinceSpots.Steppe == false && une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, une_armee);
                            }
                            
                            Debug.Log("<color=yellow>TEST GANSU GREEN PASTURE</color>     <color=purple><b> Go! </b></color>");
                            // The moving token starts from the current spot and heads for
                            // whichever destination the cases above settled on.
                            SpawnUnitsManager.manager.SpawnMovingToken(une_armee.provinceSpots, destination, une_armee);
                                
                        }
                    }
                }
                
                // A second levy check that runs for every army, steppe or not, with the same 20000
                // manpower, morale and loyalty thresholds as the Christian-general levy.
                if (une_armee.Soldats == true && une_armee.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && une_armee.moral > 3 && une_armee.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, une_armee);
                }

                if (une_armee.qualite < 2 && pj.Energie >= 2)
                {
                    // Training is limited to armies whose qualite is below 2 and costs a 2-energy
                    // gate.
                    ActionsManager.manager.TrainTroops(pj, une_armee);
                }
            }
        }
    }
} /// Fin du script
