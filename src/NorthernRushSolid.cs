/*
 * Plays one AI turn for a faction's character. It orders the character's armies, reclaims
 * districts, recruits bandits, pays, levies and arms troops, guards the home capital, then moves
 * up to two armies. The turn number modulo 2, 3, 5 and 7 gates each block, so different chores run
 * on different turns. Each action is skipped once the character's Energie or Argent is below its
 * threshold. The armies list built at the start is reused by every later block, and its first two
 * entries are the armies that move. Actions go through the shared ActionsManager; destinations
 * come from the AIManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NorthernRushSolid : MonoBehaviour
{
    /// <summary>
    /// Supplies the destination queries used by the movement step: migration directions, offensive
    /// targets and the route to the capital.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Faction compared against units standing in the character's province, to find bandit armies
    /// it can recruit.
    /// </summary>
    public FactionManager Bandits;

    /// <summary>
    /// Called with the character whose turn is being played; it changes that character's resources
    /// through actions and changes its armies' state.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> armies = pj.GetListArmies();
        // On even turns the largest army comes first; on odd turns the order is shuffled, so the
        // army that moves as hq at the end varies.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            armies = armies.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            // LINQ computes each key once per element, so each army gets one random value from 1
            // to 9. Ties keep list order because the sort is stable.
            armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
        }

        // Capital spot of the faction's home province, read again in the garrison block and in the
        // movement step.
        ProvinceSpots Harbin = pj.faction.HomeProvince.capitale;
        // reclamer
        foreach (UniteCombattante armee in armies)
        {
            // Reclaims a district only when the army stands on a spot owned by a non-ally with no
            // enemy unit present. Energie is read afresh for each army.
            if (armee.Soldats && armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction) && !armee.provinceSpots.TestIfEnemyUnit(armee) && pj.Energie >= 3 && armee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, armee);
            }
        }

        // recruit bandits armies in provinces

        if (GameSetUp.setup.Turn % 7 == 0 && armies.Count <= 0)
        {
            // Runs only on turns divisible by 7 when the character has no army at all. It collects
            // bandit units standing in either army slot of each district of the character's
            // province.
            List<UniteCombattante> banditarmies = new List<UniteCombattante>();
            foreach (ProvinceSpots prov in pj.Localisation.ListeDistricts)
            {
                if (prov.Armee1Token.unit != null && prov.Armee1Token.unit.faction == Bandits)
                {
                    banditarmies.Add(prov.Armee1Token.unit);
                }
                if (prov.Armee2Token.unit != null && prov.Armee2Token.unit.faction == Bandits)
                {
                    banditarmies.Add(prov.Armee2Token.unit);
                }

            }

            if (banditarmies.Count > 0)
            {
                // The break means at most one bandit army is recruited per call, the first
                // affordable one in district order. It needs only half its pay: a unit whose
                // calculatePay returns 400 needs Argent of at least 200.
                foreach (UniteCombattante ba in banditarmies)
                {
                    if (pj.Energie >= 2 && pj.Argent >= ba.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, ba);
                        break;
                    }
                }
            }
        }


        // Every fifth turn, with more than 1000 Argent, pays each unpaid faction army whose
        // loyaute is under 60, including armies not in this character's own list. It then records
        // this character as their treasurer.
        if (pj.Argent > 1000 && GameSetUp.setup.Turn % 5 == 0)
        {
            foreach (UniteCombattante faconarmy in pj.faction.GetListFactionArmies())
            {
                if (faconarmy.provinceSpots != null && !faconarmy.Paid && faconarmy.loyaute < 60 && faconarmy.manpower > 0 && faconarmy.Soldats && pj.Energie >= 1 && pj.Argent >= faconarmy.calculatePay())
                {
                    ActionsManager.manager.PayTroops(pj, faconarmy);
                    faconarmy.Tresorier = pj;
                }
            }
        }

        // Every third turn, for each of the character's own armies: an unpaid, low-loyalty bandit
        // army is turned regular instead of paid, and other low-loyalty armies are paid. Levies
        // and coolies then run independently of that choice.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante armee in armies)
            {
                if ((armee.provinceSpots != null && !armee.Paid && armee.loyaute < 60))
                {
                    if (armee.Bandits && pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, armee);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, armee);
                        armee.Tresorier = pj;
                    }
                }

                // Recrute local troops
                if (armee.Soldats && armee.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 3 && armee.loyaute > 50)
                { ActionsManager.manager.LeverTroupes(pj, armee); }
                // Coolies are recruited while they are fewer than the men; for example, 3000
                // coolies for 5000 men still qualifies.
                if (armee.coolies < armee.manpower && armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, armee);

                }
            }
        }

        if (GameSetUp.setup.Turn % 5 == 0)
        {
            // ajout armes traditionnelles dans armees
            foreach (UniteCombattante armee in armies)
            {
                // The faction's whole weapon stock goes to the first army in list order with more
                // men than guns, and the stock is zeroed, so later armies add 0. Example: with
                // Armes at 300, a first army of 5000 men and 1000 guns ends with 1300 guns.
                if (armee.manpower > armee.guns)
                {
                    armee.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }

                // ajout armes modernes dans armees d'elite
                if (armee.manpower > 1000 && armee.loyaute > 50 && armee.moral > 2)
                {
                    // Likewise, all machine guns and artillery go to the first army with over 1000
                    // men, loyaute above 50 and moral above 2.
                    armee.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;

                    armee.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }

            // Garrison work runs only when the faction itself owns the capital spot.
            if (Harbin.owner == pj.faction)
            {
                // si ville tenue, proteger ville
                if (Harbin.owner.CheckAlliance(pj.faction) && Harbin.Armee1Token.unit == null && pj.Influence >= ((pj.GetListArmies().Count * 100) + 100) && pj.Energie >= 4 && armies.Count <= 2 && pj.Argent >= 500)
                {
                    // The influence needed grows with the army count: with 2 armies listed,
                    // Influence must be at least 300, and more than 2 armies in the earlier list
                    // blocks creation.
                    ActionsManager.manager.CreateArmy(pj, Harbin);
                }

                // recrutement dans la garnison
                if (Harbin.owner.CheckAlliance(pj.faction) && Harbin.Armee1Token.unit != null && Harbin.Armee1Token.unit.Controller == pj)
                {
                    // The garrison is the unit in the capital's first slot, handled only when this
                    // character controls it.
                    UniteCombattante garnison = Harbin.Armee1Token.unit;
                    // recrutement coolies
                    if (garnison.coolies < garnison.manpower && garnison.Soldats && pj.Energie >= 1)
                    {
                        // Coolies come first; troops are levied, up to 20000 men, only once
                        // coolies already cover manpower.
                        ActionsManager.manager.RecruitCoolies(pj, garnison);
                    }
                    // recrutement troupes locales
                    else if (garnison.Soldats && garnison.manpower <= 20000 && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, garnison);
                    }

                    // Low morale (3 or less) gets pay; otherwise training is tried while qualite
                    // is below 1.
                    if (garnison.Soldats && pj.Energie >= 1 && pj.Argent >= garnison.calculatePay() && garnison.moral <= 3)
                    {
                        ActionsManager.manager.PayTroops(pj, garnison);
                    }
                    else if (garnison.Soldats && garnison.qualite < 1 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, garnison);
                    }
                }

            }
        }

        if (armies.Count > 0)
        {
            // hq is the first army of the earlier ordering: the largest on even turns, a random
            // one on odd turns.
            UniteCombattante hq = armies[0];
            Province homeprovince = hq.province;
            ProvinceSpots destination = ai.GetDestinationMigration(hq, "Nord");

            // probabilities
            int Dice = UnityEngine.Random.Range(1, 41);
            // Dice runs from 1 to 40: 1 to 9 gives an offensive target (9 in 40), 10 to 19
            // north-east, 20 to 29 north-west, and 30 to 40 north (11 in 40).
            if (Dice < 10)
            {
                // we get a coordinate in itinerary to perform action or to step towards offensive destination.
                destination = ai.GetDestinationOffensifSoldats(hq);
            }
            else if (Dice < 20)
            {
                destination = ai.GetDestinationMigration(hq, "NordEst");
            }
            else if (Dice < 30)
            {
                destination = ai.GetDestinationMigration(hq, "NordOuest");
            }
            else
            {
                destination = ai.GetDestinationMigration(hq, "Nord");
            }

            // if home province is not under faction control then army should come back defend the capital.                
            if (homeprovince.capitale != null && !homeprovince.capitale.owner.CheckAlliance(pj.faction))
            {
                // Overrides the dice when the home province's capital is held by a non-ally,
                // sending hq back toward it.
                destination = ai.GetSpotTowardCapital(hq.provinceSpots, hq);
            }

            if (destination == null)
            {
                // Falls back to an offensive target when the direction queries returned no spot.
                destination = ai.GetDestinationOffensifSoldats(hq);
            }

            // si hq a renforcé sa garnison on l'oblige à sortir de la ville
            if (hq.provinceSpots == Harbin && hq.manpower < 12000)
            {
                // A null destination skips the whole move block below. An hq standing in the
                // capital with under 12000 men therefore neither moves nor takes the pinned-army
                // actions this turn.
                destination = null;
            }

            if (destination != null && hq != null)
            {
                // The army is pinned when the no-move chance beats loyaute, for example a chance
                // of 70 against loyaute 55. The army's controller then loses one Energie.
                if (hq.CalculateNoMoveChances() > hq.loyaute)
                {
                    // army doesnt want to move
                    hq.Pinned = true;
                    hq.Controller.Energie--;

                    // A pinned army with moral of 2 or less plunders. Coolies can then be
                    // recruited twice, each time rechecking Energie and the coolie shortfall.
                    if (hq.Soldats && pj.Energie >= 1 && hq.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, hq);
                    }

                    if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, hq);
                    }

                    if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, hq);
                    }
                }

                else
                // army move towards destination
                {
                    // A moving army recruits coolies only with Energie of at least 3, then its
                    // moving token is spawned from its current spot.
                    if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, hq);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(hq.provinceSpots, destination, hq);
                }
            }





            // A second army, if there is one and energy remains, always targets an offensive
            // destination. It follows the same pinned-or-move rules, except that recruiting
            // coolies before moving needs only 2 Energie.
            if (armies.Count > 1 && pj.Energie > 0)
            {
                hq = armies[1];
                destination = ai.GetDestinationOffensifSoldats(hq);


                if (destination != null && hq != null)
                {
                    if (hq.CalculateNoMoveChances() > hq.loyaute)
                    {
                        // army doesnt want to move
                        hq.Pinned = true;
                        hq.Controller.Energie--;

                        if (hq.Soldats && pj.Energie >= 1 && hq.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, hq);
                        }

                        if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, hq);
                        }

                        if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, hq);
                        }
                    }

                    else
                    // army move towards destination
                    {
                        if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, hq);
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(hq.provinceSpots, destination, hq);
                    }
                }
            }
        }
    }
}
