/*
 * Runs one AI character's armies on each call, in a campaign that hunts the strongest Communist
 * army. When the turn number is a multiple of three, Resolve hands the whole turn to the survival
 * AI. On other turns it keeps or re-picks a target in the Mutins field and shuffles the
 * character's armies. For each army placed on the map it then tries to reclaim the district,
 * recruit, pay or plunder, and recruit coolies, and finally chooses a destination and either moves
 * or stays pinned. The character's Energie and Argent are tested again before each action, so the
 * order of armies decides which ones still meet the thresholds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// AI for the giant army that chases the largest Communist army across the provinces.
/// </summary>
public class GiantArmyCommunistChase : MonoBehaviour
{
    #region Declarations
    /// <summary>
    /// AI helper that supplies the survival routine and every destination query used here:
    /// offensive, toward the capital or secondary city, migration by direction string, and random.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// Communists is the faction whose armies become chase targets and whose ownership of a
    /// province's capital or secondary city redirects an army.
    /// </summary>
    [Space(5)]
    public FactionManager Bandits, Communists;

    /// <summary>
    /// Compared by reference with the province of the current army and of the target, so these must
    /// be the same Province objects that the map spots point to. Each pair maps to a direction
    /// string passed to GetDestinationMigration.
    /// </summary>
    [Space(5)]
    public Province Zheijiang, Jiangxi, Fujian, Hunan, Hubei, Guangdong, Anhui,
        Jiangsu, Guangxi, Henan, Shandong, Hainan;

    /// <summary>
    /// Current chase target. It is kept between calls and replaced only when it is null, has no
    /// manpower left or no longer belongs to Communists.
    /// </summary>
    [Space(5)]
    public UniteCombattante Mutins;
    #endregion


    #region AI Execution
    /// <summary>
    /// Plays one turn for the given character's armies and returns nothing. Every effect goes
    /// through ActionsManager, SpawnUnitsManager, the AI helper, or direct changes to money, energy
    /// and the Pinned flag.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        // Turn modulo 3 splits the cycle: turns 0, 3, 6 and so on go wholly to the survival AI,
        // while turns 1, 2, 4 and 5 run the chase logic below.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            // On these turns the survival routine receives the same character and replaces the
            // chase logic entirely.
            ai.GiantArmySurvivalAI_AI.Resolve(pj);
        }

        else
        {
            var armies = pj.GetListArmies();
            // Shuffles the armies so the same one does not always get first claim on energy and
            // money. Each army gets a key from 1 to 10, because the integer Range excludes its
            // upper bound. OrderBy is stable, so armies with equal keys keep their earlier
            // relative order.
            armies = armies.OrderBy(item => UnityEngine.Random.Range(1, 11)).ToList();

            // Limits borrowing from the richest faction member to one transfer per call, shared by
            // all armies. Either the recruiting branch (a tenth) or the plunder branch (a fifth)
            // can use it.
            bool paid = false;

            #region Choose a Mutiny Target
            if (Mutins == null || Mutins.manpower <= 0 || Mutins.faction != Communists)
            {
                // Candidates are Communist armies that are placed on a map spot, have a
                // controlling character and have positive manpower. With no candidates, Mutins
                // keeps its previous value.
                List<UniteCombattante> mutins = new List<UniteCombattante>();

                foreach (var item in Communists.GetListFactionArmies())
                {
                    if (item.provinceSpots != null && item.Controller != null && item.manpower > 0)
                    {
                        mutins.Add(item);
                    }

                    // Sorting by manpower descending puts the largest army first, for example 9000
                    // ahead of 4500. Because the sort runs after each addition, the final pick is
                    // the largest candidate overall.
                    mutins = mutins.OrderByDescending(item => item.manpower).ToList();

                    if (mutins.Count > 0)
                    {
                        Mutins = mutins[0];
                    }
                }
            }
            #endregion 

            // Armies without a map spot are skipped entirely, including the second recruitment at
            // the end.
            foreach (var item in armies)
            {
                if (item.provinceSpots != null)
                {
                    #region Reconquer stuff
                    // The district is reclaimed when all of these hold: the spot is not desert,
                    // its owner is not allied with the army, no enemy unit is on it, the character
                    // has at least 3 energy and the army still has men.
                    if (item.provinceSpots.Desert == false && item.provinceSpots.owner != null && item.provinceSpots.owner.CheckAlliance(item.faction) == false
                   && item.provinceSpots.TestIfEnemyUnit(item) == false && pj.Energie >= 3 && item.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, item);
                    }
                    #endregion

                    #region Recruit, or pay troops
                    // Recruitment below 3000 men needs a soldier army, 2 energy, 100 money, morale
                    // above 3 and loyalty above 50. A later check after movement allows
                    // recruitment up to 20000 under the same other conditions.
                    if (item.Soldats && item.manpower < 3000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)
                    {
                        ActionsManager.manager.LeverTroupes(pj, item);
                    }
                    else if (item.manpower < 3000 && pj.Argent < 100 && paid == false)
                    {







                        // Reached when the army is under 3000 men and the character has less than
                        // 100 money. The richest member of the same faction gives a tenth of their
                        // money, rounded down: 1255 gives 125 and leaves them 1130. Nothing moves
                        // when no richest member is found or the character is itself the richest.
                        PnjManager richest = pj.faction.GetRichestFactionCharacter();

                        if (richest != null && richest != pj)
                        {
                            int givenArgent = (int)Mathf.Floor(richest.Argent * 0.1f);
                            pj.Argent += givenArgent;
                            richest.Argent -= givenArgent;
                            paid = true;
                        }
                    }
                    #endregion

                    #region Pay Troops
                    // Only unpaid armies with loyalty under 50 or morale of 3 or less are handled.
                    // The options are tried in order: convert a bandit army to regulars, pay it,
                    // or, when neither is affordable and morale is below 3, plunder. An army with
                    // morale exactly 3 and too little money gets none of these.
                    if (item.provinceSpots != null && !item.Paid)
                    {
                        if (item.loyaute < 50 || item.moral <= 3)
                        {
                            // Conversion and payment both need 1 energy and at least the amount
                            // calculatePay returns, the same figure the HQ info panel shows.
                            if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                            {
                                ActionsManager.manager.TurnIntoRegular(pj, item);
                            }

                            else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                            {
                                ActionsManager.manager.PayTroops(pj, item);
                            }


                            else if (item.moral < 3)
                            {
                                ActionsManager.manager.Plunder(pj, item);

                                if (paid == false)
                                {
                                    // After plundering, the transfer is larger: a fifth of the
                                    // richest member's money, rounded down, so 1255 gives 251. It
                                    // still counts as the single transfer allowed per call.
                                    PnjManager richest = pj.faction.GetRichestFactionCharacter();

                                    if (richest != null && richest != pj)
                                    {
                                        int givenArgent = (int)Mathf.Floor(richest.Argent * 0.2f);
                                        pj.Argent += givenArgent;
                                        richest.Argent -= givenArgent;
                                        paid = true;
                                    }
                                }
                            }




                        }
                    }
                    #endregion

                    #region Recruit Coolies
                    // Coolies are recruited while there are fewer of them than men, for soldier
                    // armies, with at least 1 energy left.
                    if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, item);
                    }
                    #endregion

                    if (item.provinceSpots != null)
                    {
                        // Pinned armies neither choose a destination nor move, but they can still
                        // reach the recruitment at the end.
                        if (item.Pinned == false)
                        {
                            // The offensive destination is the default. The branches below replace
                            // it in priority order: Communist capital, Communist secondary city,
                            // chase of the target, and otherwise a fresh offensive choice.
                            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(item);

                            // An army of more than 8000 men whose province capital is owned by
                            // Communists heads for that capital. Otherwise, more than 6000 men and
                            // a Communist secondary city sends it there. For example, 7000 men
                            // with a Communist capital fail the first test and are checked against
                            // the secondary city.
                            if (item.provinceSpots.province.capitale.owner == Communists && item.manpower > 8000)
                            {
                                destination = ai.GetSpotTowardCapital(item.provinceSpots, item);
                            }
                            else if (item.provinceSpots.province.villeSecondaire.owner == Communists && item.manpower > 6000)
                            {
                                destination = ai.GetSpotTowardSecondaryCity(item.provinceSpots, item);
                            }
                            #region Mutiny attacks
                            else if (Mutins != null && Mutins.manpower > 0 && Mutins.provinceSpots != null)
                            {
                                #region Zheijiang
                                // A fixed table, keyed by the army's province and the target's
                                // province, gives the direction. Each province block is a separate
                                // if, but an army is in one province, so at most one applies. No
                                // block has a case for a target in Guangxi, Henan or Shandong. Any
                                // missing pair, including both armies in the same province, keeps
                                // the offensive destination chosen before.
                                if (item.provinceSpots.province == Zheijiang)
                                {
                                    if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangsu)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                }
                                #endregion

                                #region Jiangxi
                                // From Jiangxi, targets in Hunan and Hubei share one direction, as
                                // do targets in Anhui and Jiangsu.
                                if (item.provinceSpots.province == Jiangxi)
                                {



                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangsu)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                }
                                #endregion

                                #region Fujian
                                // From Fujian, targets in Guangdong and Hainan share one
                                // direction, and so do targets in Hubei and Anhui.
                                if (item.provinceSpots.province == Fujian)
                                {



                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangsu)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                }
                                #endregion

                                #region Hunan
                                // From Hunan, targets in Zheijiang and Jiangxi share one
                                // direction, and targets in Fujian, Guangdong and Hainan share
                                // another.
                                if (item.provinceSpots.province == Hunan)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangsu)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                }
                                #endregion

                                #region Hubei
                                // From Hubei most targets share one direction; only targets in
                                // Hunan, Anhui and Jiangsu get a different one.
                                if (item.provinceSpots.province == Hubei)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangsu)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                }
                                #endregion

                                #region Guangdong
                                // Guangdong has no case for targets in Anhui or Jiangsu, so those
                                // keep the offensive destination.
                                if (item.provinceSpots.province == Guangdong)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                }
                                #endregion

                                #region Anhui
                                // From Anhui, targets in Jiangxi, Guangdong and Hainan share one
                                // direction.
                                if (item.provinceSpots.province == Anhui)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangsu)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                }
                                #endregion

                                #region Jiangsu
                                // From Jiangsu, targets in Hubei and Anhui share one direction,
                                // and targets in Guangdong and Hainan share another.
                                if (item.provinceSpots.province == Jiangsu)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudOuest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Ouest");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                }
                                #endregion

                                #region Guangxi
                                // Guangxi has no case for a target in Jiangsu.
                                if (item.provinceSpots.province == Guangxi)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Nord");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Est");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "NordEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                }
                                #endregion

                                #region Henan
                                // Henan also has no case for Jiangsu; every listed target uses one
                                // of two directions.
                                if (item.provinceSpots.province == Henan)
                                {
                                    if (Mutins.provinceSpots.province == Zheijiang)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Jiangxi)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Fujian)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hunan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Hubei)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Guangdong)
                                    {
                                        destination = ai.GetDestinationMigration(item, "Sud");
                                    }
                                    else if (Mutins.provinceSpots.province == Anhui)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                    else if (Mutins.provinceSpots.province == Hainan)
                                    {
                                        destination = ai.GetDestinationMigration(item, "SudEst");
                                    }
                                }
                                #endregion

                                #region Shandong
                                // From Shandong the same direction is used whatever the target's
                                // province.
                                if (item.provinceSpots.province == Shandong)
                                {
                                    destination = ai.GetDestinationMigration(item, "SudOuest");
                                }
                                #endregion

                                #region Hainan
                                // From Hainan the army heads the same way unless the target is
                                // also in Hainan, in which case the offensive destination stays.
                                if (item.provinceSpots.province == Hainan && Mutins.provinceSpots.province != Hainan)
                                {
                                    destination = ai.GetDestinationMigration(item, "Nord");
                                }
                                #endregion
                            }
                            #endregion

                            else
                            {
                                // Used when there is no target, or the target has no manpower or
                                // no map spot.
                                destination = ai.GetDestinationOffensifSoldats(item);
                            }

                            // A null from any branch falls back to a random destination. If that
                            // is null too, the army neither moves nor becomes pinned this turn.
                            if (destination == null)
                            {
                                destination = ai.GetRandomDestination(item);
                            }

                            #region Pillage, before heading out
                            if (destination != null && item != null)
                            {
                                // When CalculateNoMoveChances exceeds loyalty, for example 60
                                // against 45, the army stays in place, is pinned, and one energy
                                // is taken from the army's Controller.
                                if (item.CalculateNoMoveChances() > item.loyaute)
                                {
                                    item.Pinned = true;
                                    item.Controller.Energie--;

                                    // A pinned soldier army with morale of 2 or below plunders
                                    // where it stands, then coolie recruitment is tried.
                                    if (item.Soldats && pj.Energie >= 1 && item.moral <= 2)
                                    {
                                        ActionsManager.manager.Plunder(pj, item);
                                    }

                                    if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                                    {
                                        ActionsManager.manager.RecruitCoolies(pj, item);
                                    }

                                    if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                                    {
                                        ActionsManager.manager.RecruitCoolies(pj, item);
                                    }
                                }
                                else
                                {
                                    // A moving army recruits coolies only when at least 3 energy
                                    // remain, a higher bar than the 1 used elsewhere. The moving
                                    // token is then spawned from its current spot toward the
                                    // destination.
                                    if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 3)
                                    {
                                        ActionsManager.manager.RecruitCoolies(pj, item);
                                    }

                                    SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);
                                }
                            }
                            #endregion
                        }
                    }


                    // Runs for every placed army, pinned or not, after the movement orders. The
                    // cap is 20000 men, so an army under 3000 that already recruited above can be
                    // raised again if energy and money still meet the thresholds.
                    if (item.Soldats && item.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)
                    {
                        ActionsManager.manager.LeverTroupes(pj, item);
                    }

                }
            }
        }


    }
    #endregion
}
