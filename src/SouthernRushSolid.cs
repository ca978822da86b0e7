/*
 * Runs one turn for a non-player character whose armies push south while the faction's home
 * capital is reinforced. Resolve orders the armies, lets each reclaim an undefended district, then
 * runs blocks keyed to the turn number: bandit hiring every 7th turn for a character with no
 * armies, wider pay every 6th, upkeep and levies every 3rd, and equipment handouts with capital
 * reinforcement every 5th. Turn 30 fires all of these but the first. The first army then leads a
 * southern or offensive move and the second supports it, while a headquarters on the home capital
 * with under 12000 men stays put.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class SouthernRushSolid : MonoBehaviour
{

    public AIManager ai;

    /// <summary>
    /// Compared by reference with unit factions to find bandit units that can be hired.
    /// </summary>
    public FactionManager Bandits; //déterminer les faction de bandit

    //Comportements par défaut
    public void Resolve(PnjManager pj)
    {

        List<UniteCombattante> ListeOfArmies = pj.GetListArmies();

        // Even turns put the strongest army first, and odd turns shuffle with a random key of 1 to
        // 9; index 0 becomes the headquarters below.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            ListeOfArmies = ListeOfArmies.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            ListeOfArmies = ListeOfArmies.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
        }

        // The home province's capital spot, used by the reinforcement block and by the rule that
        // keeps a headquarters there.
        ProvinceSpots CapitaleProvince = pj.faction.HomeProvince.capitale;





        //Boucle sur les armées ====================
        foreach (UniteCombattante army in ListeOfArmies)
        {


            //Reprendre les provinces déjà conquises s'il en reste 1 mais plus de soldat et hq
            if (army.Soldats && army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3)
            {

                // Reclaiming is skipped for an army with no men, even when its spot qualifies.
                if (army.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, army);
                }


            }



        }

        //Engager des bandits sans contrôles locaux si il en reste
        if (GameSetUp.setup.Turn % 7 == 0 && ListeOfArmies.Count <= 0)
        {
            // Hiring needs both a 7th turn and an army list that was empty at the start of the
            // turn.
            List<UniteCombattante> ListeOfArmies2 = new List<UniteCombattante>();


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
                    // this to one per turn.
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.50)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, dialogue: false);
                        break;
                    }
                }
            }
        }

        //Rationner les troupes ou payer en dernier recours.
        if (pj.Argent > 1000 && GameSetUp.setup.Turn % 6 == 0)
        {

            // Every 6th turn with over 1000 Argent, pj pays each unit from
            // pj.faction.GetListFactionArmies() that has men, soldiers and loyalty under 60, and
            // becomes its Tresorier.
            foreach (UniteCombattante unit in  pj.faction.GetListFactionArmies())
            {
                if (unit.provinceSpots != null)
                {
                    //si loyauté basse
                    if (!unit.Paid) // Fix bug payé un autre tour que le tour du joueur.
                    {
                        if (unit.loyaute < 60 && unit.manpower > 0 && unit.Soldats && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                        {

                            ActionsManager.manager.PayTroops(pj, unit);
                            unit.Tresorier = pj;


                        }
                    }
                }
            }
        }



        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante army in ListeOfArmies)
            {

                //S'il y a de la loyauté ou du morale à regagner
                if (army.provinceSpots != null)
                {
                    //si loyauté basse ou morale basse
                    if (!army.Paid) // Fix bug payé un autre tour que le tour du joueur.
                    {
                        // Only loyalty below 60 triggers upkeep here. The Bandits flag picks
                        // regularising over paying, and only paying sets Tresorier.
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
                                army.Tresorier = pj;

                            }

                        }
                    }
                }
                //Créer des recrues pour les bandit
                //Levée d'armée en fonction de l'argent dispo
                if (army.Soldats && army.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
                {
                    // Levying, for armies under 10000 men, comes before coolie recruitment, so it
                    // may use up the Energie and Argent that recruitment would need.
                    ActionsManager.manager.LeverTroupes(pj, army);
                }


                //recruter des coolies

                if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army);
                }
            }
        }

        if (GameSetUp.setup.Turn % 5 == 0)
        {
            foreach (UniteCombattante army in ListeOfArmies)
            {
                //Mettre les meilleurs équipement sur les hq
                if (army.manpower > army.guns)
                {
                    // The faction's whole rifle stock goes to the first army with more men than
                    // guns and is then zeroed, so later armies in the same pass get nothing; a
                    // stock of 500 goes entirely to one army.
                    army.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }

                // Machine guns and artillery likewise go wholly to the first army with over 1000
                // men, loyalty above 50 and morale above 2.
                if (army.manpower > 1000 && army.loyaute > 50 && army.moral > 2)
                {
                    army.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    army.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;

                }
            }


            //Test just consolidate home base
            if (CapitaleProvince.owner == pj.faction)
            {
                //Spawn HQ in the capital


                if (CapitaleProvince.owner.CheckAlliance(pj.faction)) //si son joueur est alliés au placement de l'HQ
                {
                    // Runs only when pj's faction owns the home capital, and a new army is created
                    // only in an empty first slot.
                    if (CapitaleProvince.Armee1Token.unit == null)
                    {
                        // Creation needs influence of 100 per army plus 100 (300 with two armies),
                        // 4 Energie, 500 Argent, and no more than two armies at the start of the
                        // turn.
                        if (pj.Influence >= (pj.GetListArmies().Count * 100 + 100) && pj.Energie >= 4 && ListeOfArmies.Count <= 2 && pj.Argent >= 500)
                        {
                            ActionsManager.manager.CreateArmy(pj, CapitaleProvince);
                        }

                    }
                    // Checked again after the creation attempt, so if CreateArmy fills the slot,
                    // the new army is handled in this same call.
                    if (CapitaleProvince.Armee1Token.unit != null && CapitaleProvince.Armee1Token.unit.Controller == pj)
                    {

                        UniteCombattante HQ = CapitaleProvince.Armee1Token.unit;

                        //recruter des coolies

                        if (HQ.coolies < HQ.manpower && HQ.Soldats && pj.Energie >= 1)
                        {
                            // Coolies come first; levying, up to 20000 men, happens only when this
                            // coolie test fails.
                            ActionsManager.manager.RecruitCoolies(pj, HQ);

                        }
                        else
                            if (HQ.Soldats && HQ.manpower <= 20000 && pj.Energie >= 2 && pj.Argent >= 100)
                        {
                            ActionsManager.manager.LeverTroupes(pj, HQ);
                        }

                        // Pay is preferred when morale is 3 or less; otherwise troops with qualite
                        // under 1 are trained.
                        if (HQ.Soldats && pj.Energie >= 1 && pj.Argent >= HQ.calculatePay() && HQ.moral <= 3)
                        {
                            ActionsManager.manager.PayTroops(pj, HQ);

                        }
                        else if (HQ.Soldats && HQ.qualite < 1 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TrainTroops(pj, HQ);

                        }

                    }
                }
            }

        }

        //Activer un HQ de bataille
        if (ListeOfArmies.Count > 0)
        {
            UniteCombattante HQ = ListeOfArmies[0];
            Province province = HQ.province;
            ProvinceSpots destination = ai.GetDestinationMigration(HQ, "Sud");


            // x runs from 1 to 40: 1-9 picks an offensive target (9 of 40), 10-19 south-east and
            // 20-29 south-west take 10 each, and 30-40 south takes 11.
            int x = UnityEngine.Random.Range(1, 41);

            if (x < 10) //Attaquer ses voisins si possible
            {
                destination = ai.GetDestinationOffensifSoldats(HQ);
            }
            else if (x < 20)
            {
                destination = ai.GetDestinationMigration(HQ, "SudEst");
            }
            else if (x < 30)
            {
                destination = ai.GetDestinationMigration(HQ, "SudOuest");
            }
            else
            {
                destination = ai.GetDestinationMigration(HQ, "Sud");
            }

            //Exception si joueur en capital
            if (province.capitale != null && !province.capitale.owner.CheckAlliance(pj.faction))
            {
                // If the capital of the headquarters' current province is held by a non-ally, the
                // move toward it replaces the random choice.
                destination = ai.GetSpotTowardCapital(HQ.provinceSpots, HQ);
            }
            if (destination == null)
            {
                destination = ai.GetDestinationOffensifSoldats(HQ);
            }


            //Exception si l'unité est dans la capital, ne veut pas bouger inutilement
            if (HQ.provinceSpots == CapitaleProvince && HQ.manpower < 12000)
            {
                // A headquarters on the home capital spot with under 12000 men keeps still. At
                // 11000 men the destination becomes null, so neither the pin roll nor the march
                // below happens.
                destination = null;
            }


            if (destination != null && HQ != null)
            {


                // When the no-move value beats loyalty, the army is pinned and its Controller pays
                // one Energie; it may then plunder at morale 2 or less and recruit coolies up to
                // twice.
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
                // The second army supports only while pj has Energie left, aims at an offensive
                // target, and recruits coolies with 2 Energie rather than 3.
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
                            ActionsManager.manager.RecruitCoolies(pj, HQ);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(HQ.provinceSpots, destination, HQ);

                    }

                }
            }

        }

    }



}
