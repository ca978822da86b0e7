/*
 * Runs one turn of AI decisions for a non-player character's armies. It first reclaims districts.
 * On every third turn it moves starving or plague-struck armies and spends energy on one picked
 * army's upkeep. It then picks a destination for the highest-ranked army and spawns a moving token
 * toward it. Resolve is the entry point and calls MoveStarvingArmies, which records each army it
 * sends in the shared movedUnits set; Resolve clears that set at its start and checks it before
 * its final move, so an army moved for supply is not sent again in the same call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NewGuizhouComeBack : MonoBehaviour
{
    public AIManager ai;
    public ProvinceSpots Guiyang;
    public Province Sichuan;




    public Province Guizhou;

    /// <summary>
    /// Shared between Resolve and MoveStarvingArmies: filled by the supply moves and read before
    /// the final move, holding only units moved during the current Resolve call.
    /// </summary>
    private readonly HashSet<UniteCombattante> movedUnits = new HashSet<UniteCombattante>();

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeUnites = pj.GetListArmies();
        movedUnits.Clear();

        Province localization = pj.Localisation;

        // Weighted shuffle: each unit's key is a random 0–99 plus loyalty plus artillery, highest
        // first; a unit with loyalty 50 and artillery 5 lands anywhere from 55 to 154, so loyal,
        // well-gunned armies tend to lead without always doing so.
        listeUnites = listeUnites.OrderByDescending(item =>  Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();
        // This pick is used only for the third-turn upkeep block; the movement phase below
        // replaces it with the first unit of the shuffled list.
        UniteCombattante army = ai.PickArmyInList(listeUnites);

        foreach (UniteCombattante army2 in listeUnites)
        {
            if(army2.provinceSpots != null)
            {
                // A district is reclaimed when its owner is not allied with the army's faction, no
                // enemy unit is there, the army still has manpower and the character has at least
                // 3 energy; energy is re-read for each army.
                if(!army2.provinceSpots.owner.CheckAlliance(army2.faction) && !army2.provinceSpots.TestIfEnemyUnit(army2) && pj.Energie >= 3 && army2.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, army2);
                }
            }
        }

        if (listeUnites.Count > 0)
        {
            // Upkeep runs on turns divisible by 3 (3, 6, 9…); other turns go straight to movement.
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                Debug.Log("<color=white><b>%3 </b></color> TURN " + GameSetUp.setup.Turn + " PJ:" + pj);
    
                MoveStarvingArmies(listeUnites);

                if (listeUnites.Count > 0)
                {
                    if (army != null)
                    {
                        if (army.manpower > 0)
                        {
                            // Recruiting coolies takes precedence; troops are levied only when
                            // coolies already match manpower, manpower is at most 10000, and at
                            // least 2 energy and 100 money remain.
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, army);
                            }
                            else if (((army.Soldats)) && army.manpower <= 10000 && pj.Energie >= 2 && pj.Argent >= 100)
                            {
                                ActionsManager.manager.LeverTroupes(pj, army);
                            }

                            // Only one of plunder, pay, salute or train is chosen, in that order:
                            // plunder at morale 2 or less outside Guizhou, pay at morale 3 or less
                            // if affordable and unpaid, salute at loyalty 20 or less, else train
                            // below quality 2.
                            if (army.Soldats && pj.Energie >= 1 && army.moral <= 2 && (army.province != Guizhou))
                            {
                                ActionsManager.manager.Plunder(pj, army);
                            }
                            else if (army.Soldats && pj.Energie >= 1 && pj.Argent >= army.calculatePay() && army.moral <= 3 && army.Paid == false)
                            {
                                ActionsManager.manager.PayTroops(pj, army);
                            }
                            else if (army.loyaute <= 20 && pj.Energie >= 2)
                            {   
                                ActionsManager.manager.TaketheSalute(pj, army);
                            }
                            else if (army.Soldats && army.qualite < 2 && pj.Energie >= 2)
                            {
                                ActionsManager.manager.TrainTroops(pj, army);
                            }

                            // Runs after the chain regardless, so when the chain already trained
                            // and 2 energy still remain, the army is trained a second time.
                            if (army.Soldats && army.qualite < 2 && pj.Energie >= 2)
                            {
                                ActionsManager.manager.TrainTroops(pj, army);
                            }
                        }
                    }
                }
            }
            else
            {
                Debug.Log("<color=white><b>NORMAL CASE </b></color> TURN " + GameSetUp.setup.Turn + " PJ:" + pj);
            }


            ProvinceSpots destination = null;
            if (listeUnites.Count > 0)
            {
                   // The default destination is an offensive target for the top-ranked unit, kept
                   // unless a case below replaces it.
                   army = listeUnites[0];
                    destination = ai.GetDestinationOffensifSoldats(army);
              
              
            }

            if (army != null)
            {
                // While Guiyang's owner is not allied with the character, an army in Sichuan
                // migrates south and an army in Guizhou heads toward the capital; elsewhere the
                // offensive default stands.
                if ((!Guiyang.owner.CheckAlliance(pj.faction) && army.province == Sichuan))
                {
                    destination = ai.GetDestinationMigration(army, "Sud");
                    
                        Debug.Log("turn " + GameSetUp.setup.Turn + " <color=green>CASE A</color> chosen unit " + army);
                    
                }
                else if ((!Guiyang.owner.CheckAlliance(pj.faction) && army.province == Guizhou))
                {
                    destination = ai.GetSpotTowardCapital(army.provinceSpots, army);

                        Debug.Log("turn " + GameSetUp.setup.Turn + " <color=green>CASE B</color> chosen unit " + army);
                }
                else
                {
                        Debug.Log("turn " + GameSetUp.setup.Turn + " <color=green>OTHER CASE</color> chosen unit " + army + "<color=green>DESTINATION: </color>" + destination);
                }

                // Fallback chain when no destination was found: offensive target on even turns,
                // then a spot countering an enemy, then the offensive target again.
                if (destination == null && GameSetUp.setup.Turn % 2 == 0)
                {
                    destination = ai.GetDestinationOffensifSoldats(army);

                        Debug.Log("turn " + GameSetUp.setup.Turn + " <color=green>CASE B</color> chosen unit " + army);
                }

                if (destination == null)
                {
                    destination = ai.GetDestinationContrerEnemy(army);
                    
                        Debug.Log("turn " + GameSetUp.setup.Turn + " <color=green>CASE C</color> chosen unit " + army);
                    
                }

                if (destination == null)
                {
                    destination = ai.GetDestinationOffensifSoldats(army);
                    
                        Debug.Log("turn " + GameSetUp.setup.Turn + " <color=green>CASE D</color> chosen unit " + army);
                    
                }
                    Debug.Log("DESTINATION: "+destination);

                // Pinned armies and those already moved for supply this call are not moved again.
                if (destination != null && army != null && !army.Pinned && !movedUnits.Contains(army))
                {
                    // If the no-move roll exceeds loyalty, the army is pinned, its controller
                    // loses one energy, up to two coolie recruitments are tried at 1 energy each,
                    // and Resolve returns without moving anything.
                    if (army.CalculateNoMoveChances() > army.loyaute)
                    {
                        army.Pinned = true;
                        army.Controller.Energie--;

                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }

                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }


                            Debug.Log("turn " + GameSetUp.setup.Turn + " <color=red>CASE PINNED</color> chosen unit " + army + "loyalty " + army.loyaute);
                        return;
                    }
                    else
                    {
                        // On the moving path the thresholds are higher: the first recruitment
                        // needs 3 energy and the second 2, so the second happens only if enough
                        // energy is left after the first.
                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }

                        if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army);
                        }


                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, destination, army);
                }
                else
                {
                        Debug.Log("DESTINATION OU UNIT NULLE " + destination + " " + army);
                }

            }

        }

    }

    /// <summary>
    /// Relocates every unit with manpower whose unpinned spot cannot supply it or has plague,
    /// provided its controller has energy. A failed no-move roll pins the unit for one energy
    /// instead. Otherwise the unit goes to the best-supplied neighbour, which must have a free army
    /// slot, no plague and accept the unit. Units pinned here are skipped by Resolve's final move
    /// through the Pinned check.
    /// </summary>
    void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        foreach (UniteCombattante unit in listeUnites)
        {
            if (unit.manpower > 0)
            {
                if (unit.provinceSpots != null && !unit.Pinned)
                {
                    if (!unit.provinceSpots.SpotCanSupplyCurrentTroops() || unit.provinceSpots.plague)
                    {
                        if (unit.Controller.Energie > 0)
                        {

                            if (unit.CalculateNoMoveChances() > unit.loyaute)
                            {
                                unit.Pinned = true;
                                unit.Controller.Energie--;
                            }
                            else
                            {
                                ProvinceSpots spot = ai.GetBestSuppliedSpotVoisin(unit.provinceSpots);

                                if (spot != null)
                                {
                                    // A spot holds two army tokens; the move is allowed when
                                    // either one is empty.
                                    if (spot.Armee1Token.unit == null || spot.Armee2Token.unit == null)
                                    {
                                        if (spot.plague == false)
                                        {
                                            if (spot.testIfUnitCanGoToSpot(unit))
                                            {
                                                SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, spot, unit);
                                                // Recording the unit lets Resolve skip it if it
                                                // turns out to be the top-ranked army.
                                                movedUnits.Add(unit);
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
    }




    // Update is called once per frame
    void Update()
    {

    }
}
