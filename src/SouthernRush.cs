/*
 * Runs one turn for a non-player character whose armies push south. Resolve orders the armies and
 * lets each reclaim an undefended district. On some turns it also pays, regularises, supplies and
 * reinforces them. The first army in the order then acts as the headquarters: it picks a southern
 * or offensive target and either marches or is pinned, and the second army makes its own offensive
 * move in support. A character with no armies has its IA name replaced with
 * ComebackInHomeProvinceAI.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SouthernRush : MonoBehaviour
{


    public AIManager ai;


    //Comportements par défaut
    public void Resolve(PnjManager pj)
    {

        List<UniteCombattante> ListeOfArmies = pj.GetListArmies();

        // On even turns the strongest army goes first and becomes the headquarters below; on odd
        // turns a random key of 1 to 9 shuffles the order.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            ListeOfArmies = ListeOfArmies.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            ListeOfArmies = ListeOfArmies.OrderByDescending(item => Random.Range(1, 10)).ToList();
        }

        //Boucle sur les armées ====================
        foreach (UniteCombattante army in ListeOfArmies)
        {


            //Mobilisation des forces et maintient des forces
            //Si provinceSpots est un district en partage
            if (army.Soldats && army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3)
            {

                if (army.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, army);

                }


            }



        }

        // Upkeep runs only on turns divisible by 4 or 5: 4, 5, 8, 10, 12, 15, 16, 20 and so on.
        if ((GameSetUp.setup.Turn % 4 == 0 || GameSetUp.setup.Turn % 5 == 0))
        {
            foreach (UniteCombattante army in ListeOfArmies)
            {

                //S'il y a de la loyauté ou du morale à regagner
                if (army.provinceSpots != null)
                {
                    //si loyauté basse ou morale basse
                    if (!army.Paid) // Fix bug payé un autre tour que le tour du joueur.
                    {
                        // Only loyalty below 60 triggers upkeep here; morale does not.
                        if (army.loyaute < 60)
                        {
                            //Déterminer s'il est sur le point de devenir des bandits.
      
                            if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                            {

                                ActionsManager.manager.TurnIntoRegular(pj, army);

                            }
                            else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                            {

                                ActionsManager.manager.PayTroops(pj, army);
                                // Paying also records pj as the army's Tresorier; turning bandits
                                // into regulars does not.
                                army.Tresorier = pj;

                            }

                        }
                    }
                }
                //recruter des coolies

                if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army);
                }

                //Créer des recrues pour les bandit

                if (army.Soldats && army.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, army);
                }

                else //Levée d'armée en fonction de l'argent dispo
                    if (army.Soldats && army.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 300 && army.moral > 3 && army.loyaute > 70)
                {
                    // Reached only when the first levy test fails: an army of 8000 men with
                    // loyalty 75 and morale 4 is levied here when pj has 2 Energie and 300 Argent.
                    ActionsManager.manager.LeverTroupes(pj, army);
                }

            }
        }



        //Activer un HQ de bataille
        if (ListeOfArmies.Count > 0)
        {
            // Index 0 is the largest army on even turns and a random one on odd turns.
            UniteCombattante HQ = ListeOfArmies[0];
            Province province = HQ.province;
            ProvinceSpots destination = ai.GetDestinationMigration(HQ, "Sud");

            // x runs from 1 to 50: 1-20 picks an offensive target (40%), and 21-30 south-east,
            // 31-40 south-west and 41-50 south take 20% each.
            int x = Random.Range(1, 51);

            if (x < 21) //Attaquer ses voisins si possible
            {
                destination = ai.GetDestinationOffensifSoldats(HQ);
            }
            else if (x < 31)
            {
                destination = ai.GetDestinationMigration(HQ, "SudEst");
            }
            else if (x < 41)
            {
                destination = ai.GetDestinationMigration(HQ, "SudOuest");
            }
            else
            {
                destination = ai.GetDestinationMigration(HQ, "Sud");
            }

            //Exception si joueur en capital
            ProvinceSpots villeObjectif = null;
            // The first district flagged as capital in the headquarters' province is the
            // objective; if its owner is not allied with pj's faction, the move toward it
            // overrides the random choice.
            foreach (ProvinceSpots district in HQ.province.ListeDistricts)
            {
                if (district.CapitaleProvince == true)
                {
                    villeObjectif = district;
                    break;
                }
            }
            if (villeObjectif != null && !villeObjectif.owner.CheckAlliance(pj.faction))
            {
                destination = ai.GetSpotTowardCapital(HQ.provinceSpots, HQ);
            }
            // An offensive target is the fallback when the choice so far came back null.
            if (destination == null)
            {
                destination = ai.GetDestinationOffensifSoldats(HQ);
            }



            if (destination != null)
            {
                // A target holding more than twice the headquarters' men is avoided, as is any
                // target while morale is 1 or less. For example, 3000 men facing 6001 enemies
                // switch to infiltration, or to a random spot if none exists.
                if (destination.NumberOfEnemyMenOnSPot(pj.faction) > HQ.manpower * 2 || HQ.moral <= 1)
                {
                    destination = ai.GetDestinationInfiltration(HQ);
                    if (destination == null)
                    {
                        destination = ai.GetRandomDestination(HQ);
                    }
                }
            }



            if (destination != null && HQ != null)
            {


                // Pinning spends one Energie of HQ.Controller, may plunder when morale is 2 or
                // less, and allows up to two coolie recruitments; a marching headquarters needs 3
                // Energie to recruit.
                if (HQ.CalculateNoMoveChances() > HQ.loyaute)
                {
                    //Désactiver l'armée
                    HQ.Pinned = true;
                    HQ.Controller.Energie -= 1;
                    //Piller au lieu de brigander
                    if (HQ.Soldats && pj.Energie >= 1 && HQ.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, HQ);

                    }
                    //recruter des coolies
                    if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQ);
                    }
                    //recruter des coolies
                    if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQ);
                    }
                }
                else
                {

                    //recruter des coolies
                    if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQ);
                    }
                    // The march is started by spawning a moving token from the current spot to the
                    // destination.
                    SpawnUnitsManager.manager.SpawnMovingToken(HQ.provinceSpots, destination, HQ);
                }

            }


            //Utiliser une autre armée pour soutenir le HQ.
            if (ListeOfArmies.Count > 1 && pj.Energie > 0)
            {
                // The supporting army moves only while pj still has Energie, and it always aims at
                // an offensive target.
                HQ = ListeOfArmies[1];
                destination = ai.GetDestinationOffensifSoldats(HQ);

                if (destination != null && HQ != null)
                {


                    if (HQ.CalculateNoMoveChances() > HQ.loyaute)
                    {
                        //Désactiver l'armée
                        HQ.Pinned = true;
                        HQ.Controller.Energie -= 1;
                        if (HQ.Soldats && pj.Energie >= 1 && HQ.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, HQ);

                        }
                        //recruter des coolies
                        if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, HQ);
                        }
                        //recruter des coolies
                        if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, HQ);
                        }
                    }
                    else
                    {

                        //recruter des coolies
                        if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 2)
                        {
                            // A supporting army recruits with 2 Energie, one less than the
                            // headquarters needs.
                            ActionsManager.manager.RecruitCoolies(pj, HQ);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(HQ.provinceSpots, destination, HQ);

                    }

                }
            }
        }
        else
        {   //Sans ressource on rentre à la maison Comebackinhomeprovince

            // With no armies, nothing else is done this turn; only the IA name changes.
            pj.IA = "ComebackInHomeProvinceAI";

        }

    }

}
