/*
 * Runs one turn of decisions for a non-player character whose armies push north. Resolve shuffles
 * the character's armies and, for each one, may reclaim its district, pay or regularise unhappy
 * troops, recruit coolies, march it or pin it, and levy recruits, with every step gated by Energie
 * and Argent. Afterwards it may take money from the faction's richest character. A character that
 * started the turn with no armies tries to hire one bandit unit at its location.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SneakaWayNorthAI : MonoBehaviour
{

    /// <summary>
    /// Compared by reference with each unit's faction to pick out bandit units that can be hired.
    /// </summary>
    public FactionManager Bandits; //déterminer les faction de bandit
    public AIManager ai;


    //Comportements par défaut
    public void Resolve(PnjManager pj)
    {

        // ToList below builds a new list, so the count checked after the loop reflects the armies
        // held at the start of the turn.
        List<UniteCombattante> ListeOfArmies = pj.GetListArmies();


        // A random key of 1 to 10 per army shuffles the order, so the armies served first when
        // Energie runs short vary from turn to turn.
        ListeOfArmies = ListeOfArmies.OrderByDescending(item => Random.Range(1, 11)).ToList();

        //Boucle sur les armées ====================
        foreach (UniteCombattante army in ListeOfArmies)
        {


            //Mobilisation des forces et maintient des forces
            //Si provinceSpots est un district en partage
            if (army.provinceSpots != null && !(army.provinceSpots.Desert) && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3)
            {

                if (army.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, army);

                }


            }


            //S'il y a de la loyauté ou du morale à regagner
            if (army.provinceSpots != null)
            {
                //si loyauté basse ou morale basse
                if (!army.Paid) // Fix bug payé un autre tour que le tour du joueur.
                {
                    // Either trigger is enough, e.g. loyalty 60 with morale 2. The Bandits flag
                    // only chooses between regularising and paying; both need 1 Energie and enough
                    // Argent to cover calculatePay.
                    if (army.loyaute < 50 || army.moral <= 3)
                    {
                        //Déterminer s'il est sur le point de devenir des bandits.

                        if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        {

                            ActionsManager.manager.TurnIntoRegular(pj, army);

                        }
                        else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        {

                            ActionsManager.manager.PayTroops(pj, army);

                        }

                    }
                }
            }
            //recruter des coolies

            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
            {
                // This runs before movement, so an army pinned below can get up to three
                // recruitment attempts this turn.
                ActionsManager.manager.RecruitCoolies(pj, army);
            }

            //Si la région n'est pas désertique, ou qu'il a des chances de pouvoir avancer  

            if (army.provinceSpots != null)
            {
                if (!army.Pinned)
                {

                    ProvinceSpots destination = ai.GetDestinationInfiltration(army);

                    // Every third turn, or whenever no infiltration target exists, the army
                    // migrates north instead.
                    if (GameSetUp.setup.Turn % 3 == 0 || destination == null)
                    {

                        // x runs from 1 to 10 because the int upper bound is excluded: 1-3 goes
                        // north-west (30%), 4-6 north-east (30%) and 7-10 north (40%).
                        int x = Random.Range(1, 11);

                        if (x <= 3)
                        {
                            destination = ai.GetDestinationMigration(army, "NordOuest");
                        }
                        else if (x <= 6)
                        {
                            destination = ai.GetDestinationMigration(army, "NordEst");
                        }
                        else
                        {
                            destination = ai.GetDestinationMigration(army, "Nord");
                        }

                    }





                    if (destination != null && army != null)
                    {


                        // The army stays put when the no-move value beats its loyalty: 70 against
                        // loyalty 50 pins it, while 40 lets it march. The Energie cost is charged
                        // through army.Controller.
                        if (army.CalculateNoMoveChances() > army.loyaute)
                        {
                            //Désactiver l'armée
                            army.Pinned = true;
                            army.Controller.Energie -= 1;
                            //recruter des coolies
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, army);
                            }
                            //recruter des coolies
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                            {
                                // Repeating the test allows a second recruitment when coolies are
                                // still short and Energie remains.
                                ActionsManager.manager.RecruitCoolies(pj, army);
                            }
                        }
                        else
                        {
                            //recruter des coolies
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
                            {
                                // A marching army recruits only with at least 3 Energie.
                                ActionsManager.manager.RecruitCoolies(pj, army);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, destination, army);
                        }

                    }
                }

            }


            //Créer des recrues pour les bandit

            if (army.Soldats && army.manpower < 1000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
            {
                // Uses the values left by the earlier steps: the army needs under 1000 men, morale
                // above 3 and loyalty above 50, and pj needs 2 Energie and 100 Argent.
                ActionsManager.manager.LeverTroupes(pj, army);
            }

        }
        //Lever des impôts s'ils sont tous trésoriers
        bool HaveEmployee = false;
        // True as soon as any army is unpaid; false for an empty list.
        foreach (UniteCombattante item in ListeOfArmies)
        {
            if (item.Paid == false)
            {
                HaveEmployee = true;
                break;
            }
        }

        //Reqest argent en dernier recours seulement
        if (pj.Argent < 100)
        {
            if (HaveEmployee == true || pj.GetNumberOfSoldiers() <= 0)
            {
                PnjManager Richest = pj.faction.GetRichestFactionCharacter();
                if (Richest != null)
                {
                    if (Richest != pj)
                    {
                        // Takes a tenth of the richest character's Argent, rounded down: 1234
                        // gives 123, and anything under 10 gives 0.
                        int x = (int)Mathf.Floor(Richest.Argent * 0.1f);
                        pj.Argent += x;
                        Richest.Argent -= x;
                    }
                }
            }
        }



        //S'il ne reste plus d'armée
        if (ListeOfArmies.Count <= 0)
        {
            //==============Engager des bandits sans contrôles locaux si il en reste ======================
            List<UniteCombattante> ListeOfArmies2 = new List<UniteCombattante>();


            // Both army slots of each district are checked, so one district can add two
            // candidates.
            foreach (ProvinceSpots district in pj.Localisation.ListeDistricts)
            {
                if (district.Armee1Token.unit != null)
                {
                    if (district.Armee1Token.unit.faction == Bandits)
                    {
                        ListeOfArmies2.Add(district.Armee1Token.unit);
                    }

                }

                if (district.Armee2Token.unit != null)
                {
                    if (district.Armee2Token.unit.faction == Bandits)
                    {
                        ListeOfArmies2.Add(district.Armee2Token.unit);
                    }

                }
            }
            if (ListeOfArmies2.Count > 0)
            {
                foreach (UniteCombattante item in ListeOfArmies2)
                {

                    // The first candidate affordable at half its pay is hired; the break limits
                    // this to one unit per turn.
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.50)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, dialogue: false);
                        break;
                    }
                }
            }
        }



    }





}
