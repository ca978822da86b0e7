/*
 * Runs one AI-controlled character's turn. It takes a one-time loan when money is low, then visits
 * its armies in random order and, for each one, triggers ActionsManager actions gated by
 * thresholds on the character's Energie, Argent, Influence and Partisans, with some checks limited
 * to even turns or every fifth turn. Ordinary units look for a destination through AIManager only
 * when their current spot is depleted. The units assigned as TrainA, TrainB and TrainC instead
 * shuttle between pairs of termini along their own railway lists. The thresholds are re-read for
 * every unit, so resources changed by earlier units' actions decide what later units can do.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ZhangZhongchangTrainPatrols : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Only ever set, never cleared, in this class, so Resolve takes the loan at most once while
    /// this stays true.
    /// </summary>
    public bool JapaneseLoan;


    //Train A
    [Space(5)]
    public List<ProvinceSpots> RailwaysA;

    //Train B
    [Space(5)]
    public List<ProvinceSpots> RailwaysB;

    //Train C
    [Space(5)]
    public List<ProvinceSpots> RailwaysC;

    //Train A
    [Space(5)]
    public ProvinceSpots TerminusA;

    //Train B
    public ProvinceSpots TerminusB;

    //Train C
    public ProvinceSpots TerminusC;

    //Train A
    [Space(5)]
    public UniteCombattante TrainA;

    //Train B
    public UniteCombattante TrainB;

    //Train C
    public UniteCombattante TrainC;

    /// <summary>
    /// These spots and factions are compared by reference against unit positions and owners to
    /// choose each train's terminus and to gate recruiting.
    /// </summary>
    [Space(5)]
    public ProvinceSpots Qingdao;
    public ProvinceSpots Shanghai;
    public ProvinceSpots Beijing;
    public ProvinceSpots Kalgan;
    public ProvinceSpots Zhengzhou;
    public Province Shandong;

    [Space(5)]
    public FactionManager GMD;
    public FactionManager Communists;

    public void Resolve(PnjManager pj)
    {
        // Random.Range on ints returns 1 to 10, so units fall into ten random buckets. LINQ
        // ordering is stable, so units sharing a bucket keep their list order.
        List<UniteCombattante> myArmies = pj.GetListArmies().OrderByDescending(item => Random.Range(1, 11)).ToList();

        if (pj.Argent < 1000 && !JapaneseLoan)
        {
            ActionsManager.manager.BorrowMoneyToJapanCapitalists(pj, Qingdao, false);
            JapaneseLoan = true;
        }

        foreach (UniteCombattante pat in myArmies)
        {
            //-----------Controlling own districts
            if (pat.provinceSpots != null && !pat.provinceSpots.owner.CheckAlliance(pat.faction) && !pat.provinceSpots.TestIfEnemyUnit(pat) && pj.Energie >= 3 && pat.manpower > 0)
            {
                // Runs when the unit stands in a spot whose owner is not allied with the unit's
                // faction and holds no enemy unit. It needs at least 3 Energie and a unit with
                // men.
                ActionsManager.manager.ReclaimDistrict(pj, pat, false);
            }
            else if (pj.warlord || pj.bandit)
            {
                //====Controlling a district
                //=========First by warlords: secessionists, imperials restorationists, independants
                if (pat.provinceSpots != null && pat.provinceSpots.owner == pj.faction && pat.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                {
                    // Reached only when reclaiming did not apply. It carves a domain where the
                    // spot belongs to the character's own faction but someone else is its tax
                    // collector.
                    ActionsManager.manager.CarveOwnDomain(pj, pat, false);
                }
            }

            //-----------Controlling other districts
            if (GameSetUp.setup.Turn % 2 == 0)//Every 2 turns
            {
                //Pay or convert troops
                if (pat.provinceSpots != null && !pat.Paid)//Undisturbed unit
                {
                    // Payment is considered only for unpaid units with loyalty under 50 or morale
                    // of 3 or less. For example, loyalty 70 with morale 3 still qualifies.
                    if (pat.loyaute < 50 || pat.moral <= 3)
                    {
                        // Bandit units are converted to regulars rather than paid. Both branches
                        // need Argent to cover calculatePay for this unit.
                        if (pat.Bandits && pj.Energie >= 1 && pj.Argent >= pat.calculatePay())//If need money
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, pat, false);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= pat.calculatePay())//If need money
                        {
                            ActionsManager.manager.PayTroops(pj, pat, false);
                        }
                    }
                }

                //Plunder
                if (!pat.Paid && pat.provinceSpots != null)
                {
                    if (pat.moral < 3)
                    {
                        // Plundering has no resource check here and depends only on morale below
                        // 3.
                        ActionsManager.manager.Plunder(pj, pat, false);
                    }

                    if (!pat.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                    {
                        // The spot's flag limits this to once per spot. It requires Argent under
                        // 500, so it only runs while the character is short of money.
                        ActionsManager.manager.TornDownBuddistTemple(pj, pat.provinceSpots, false);
                    }
                }

                //Taxes and recruit
                if (!pat.Paid && pat.provinceSpots != null && pat.provinceSpots.TaxeCollector == pj && pat.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    // Taxes are collected only where this character is the spot's tax collector
                    // and vitalite is above 25.
                    ActionsManager.manager.CollectNextyearsTaxes(pj, pat.provinceSpots, false);
                }
                else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    // As an else-if, this can run for every unit that fails the tax test,
                    // including paid ones, as long as Partisans stay at 15 or below.
                    ActionsManager.manager.HandpickTrustedMen(pj, pat, false);
                }
            }

            //Reinforce units
            if (pat.coolies < pat.manpower && pat.Soldats && pj.Energie >= 1)
            {
                // Runs on every turn, unlike the payment block, whenever the unit has fewer
                // coolies than men.
                ActionsManager.manager.RecruitCoolies(pj, pat, false);
            }

            //Patrols
            if (pat.provinceSpots != null)
            {
                // Stays null unless a branch picks a destination, and null means the unit does not
                // move this turn.
                ProvinceSpots attaque = null;

                //Not an armoured train
                if (pat.armoredTrain <= 0)
                {
                    // Non-train units move only out of a depleted spot (vitalite 25 or less), and
                    // only if unpaid and not pinned.
                    if (pat.provinceSpots.vitalite <= 25 && !pat.Paid && !pat.Pinned)
                    {
                        attaque = ai.GetDestinationBestSupplied(pat);

                        if (attaque == null)
                        {
                            attaque = ai.GetRandomDestination(pat);
                            if (attaque != null)
                            {
                                // A random fallback destination is rejected if it is nearly
                                // exhausted (vitalite 10 or less) or is desert or steppe, leaving
                                // the unit in place.
                                if (attaque.vitalite <= 10 || attaque.Desert || attaque.Steppe) attaque = null;
                            }
                        }
                    }
                }
                //Train A--------------------------------------------------------
                else if (pat == TrainA)
                {
                    // Arriving at either end flips the terminus. Otherwise the stored terminus
                    // carries over from earlier turns.
                    if (pat.provinceSpots == Qingdao) TerminusA = Beijing;
                    else if (pat.provinceSpots == Beijing) TerminusA = Qingdao;

                    // A non-allied end overrides the flip. Qingdao is tested first, so if both
                    // ends are hostile the train heads for Qingdao.
                    if(!Qingdao.owner.CheckAlliance(pj.faction))
                    {
                        TerminusA = Qingdao;
                    }
                    else if (!Beijing.owner.CheckAlliance(pj.faction))
                    {
                        TerminusA = Beijing;
                    }

                    // The railway list and terminus are handed to AIManager to pick the next stop.
                    attaque = ai.GetRailPatrolDestination(pat, TerminusA, RailwaysA);
                }
                //Train B--------------------------------------------------------
                else if (pat == TrainB)
                {
                    if (pat.provinceSpots == Kalgan) TerminusB = Zhengzhou;
                    else if (pat.provinceSpots == Zhengzhou) TerminusB = Kalgan;

                    // Only Kalgan is checked for hostility, so a hostile Zhengzhou is reached only
                    // through the normal flip.
                    if (!Kalgan.owner.CheckAlliance(pj.faction))
                    {
                        TerminusB = Kalgan;
                    }

                    attaque = ai.GetRailPatrolDestination(pat, TerminusB, RailwaysB);
                }
                //Train C--------------------------------------------------------
                else if (pat == TrainC)
                {
                    if (pat.provinceSpots == Qingdao) TerminusC = Shanghai;
                    else if (pat.provinceSpots == Shanghai) TerminusC = Qingdao;

                    if (!Qingdao.owner.CheckAlliance(pj.faction))
                    {
                        TerminusC = Qingdao;
                    }
                    // Whenever the train is outside the Shandong province and Shanghai is held by
                    // neither GMD nor Communists, it is sent back to Qingdao. A train at Qingdao
                    // gets Shanghai from the flip and keeps it only if Qingdao lies in Shandong.
                    if (pat.provinceSpots.province != Shandong && Shanghai.owner != GMD && Shanghai.owner != Communists)
                    {
                        TerminusC = Qingdao;
                    }

                    attaque = ai.GetRailPatrolDestination(pat, TerminusC, RailwaysC);
                }
                //------------------------------------------------------------
                //Move
                if (attaque != null && pat != null)
                {
                    // A failed move roll pins the unit and costs its Controller 1 Energie. The
                    // unit then may plunder and gets up to two coolie recruitments instead of
                    // moving.
                    if (pat.CalculateNoMoveChances() > pat.loyaute)
                    {
                        pat.Pinned = true;
                        pat.Controller.Energie -= 1;
                        if (pat.Soldats && pj.Energie >= 1 && pat.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, pat, false);
                        }

                        if (pat.coolies < pat.manpower && pat.Soldats && pj.Energie >= 1)//Reinforcement
                        {
                            ActionsManager.manager.RecruitCoolies(pj, pat, false);
                        }

                        //Reinforcement once again
                        if (pat.coolies < pat.manpower && pat.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, pat, false);
                        }
                    }
                    else
                    {
                        // A moving unit needs 3 Energie to reinforce, against 1 when pinned, which
                        // keeps Energie in reserve for movement.
                        if (pat.coolies < pat.manpower && pat.Soldats && pj.Energie >= 3)//Reinforcement
                        {
                            ActionsManager.manager.RecruitCoolies(pj, pat, false);
                        }

                        // The moving token is spawned from the unit's current spot toward the
                        // chosen destination.
                        SpawnUnitsManager.manager.SpawnMovingToken(pat.provinceSpots, attaque, pat);
                    }

                }
            }

            //Levée de recrues
            if (pat.Soldats && pat.manpower < 12000 && pj.Energie >= 2 && pj.Argent >= 100 && pat.moral > 3 && pat.loyaute > 50)
            {
                // TrainB and TrainC always raise troops once the shared thresholds pass. Other
                // units, TrainA included, do so only while Shanghai is held by GMD or Communists,
                // or when they have fewer than 1000 men.
                if (pat == TrainB || pat == TrainC)
                {
                    ActionsManager.manager.LeverTroupes(pj, pat, false);
                }
                else if (Shanghai.owner == GMD || Shanghai.owner == Communists)
                {
                    ActionsManager.manager.LeverTroupes(pj, pat, false);
                }
                else if (pat.manpower < 1000)
                {
                    ActionsManager.manager.LeverTroupes(pj, pat, false);
                }
            }

            //Entraînement des troupes
            if (pat.qualite < 1 && pj.Energie >= 2 && GameSetUp.setup.Turn % 5 == 0)
            {
                // Training happens only on turns divisible by 5 and only while quality is below 1.
                ActionsManager.manager.TrainTroops(pj, pat, false);
            }
        }
    }
}
