/*
 * Runs one AI turn for a character and the armies it leads. First it spends Influence to bring at
 * most one of four listed same-faction characters into play. With fewer than two armies, it
 * travels to Henan and hires a bandit unit from its faction's home province. On some turns it
 * investigates the loyalty of listed underlings. It then re-reads and shuffles its armies and, for
 * each, reclaims districts, every third turn pays, converts or reinforces units, and picks a
 * movement target that depends on whether the Hankow spot's owner is allied.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WuPeifuComeBackAI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Bandits;
    public Province Hubei;
    public Province Henan;
    public Province Anhui;
    public ProvinceSpots Hankow;
    public PnjManager ZhaoHengti;
    public PnjManager HeYaozu;
    public PnjManager YeKaixin;
    public PnjManager TangShengzhi;
    /// <summary>
    /// Sorted by ascending Loyaute and stored back on turns divisible by 4 or 7, so the new order
    /// persists into later calls.
    /// </summary>
    public List<PnjManager> SbiresToBribe;

    public void Resolve(PnjManager pj)
    {
        // Read before any recruitment and used only for the fewer-than-two-armies test; the list
        // is fetched again further down so a newly hired bandit unit is handled this turn.
        List<UniteCombattante> Armees = pj.GetListArmies();

        // The else-if chain activates at most one character per call, cheapest first. A candidate
        // must be out of play (HorsJeu), Available and in pj's faction. Example: with Influence
        // 300 and both ZhaoHengti and HeYaozu eligible, only ZhaoHengti is activated and Influence
        // drops to 200.
        if (pj.Influence >= 100 && ZhaoHengti.HorsJeu == true && ZhaoHengti.Available == true && pj.Energie > 0 && ZhaoHengti.faction == pj.faction)
        {
            ZhaoHengti.HorsJeu = false;
            ZhaoHengti.Available = false;
            ZhaoHengti.ActifAsPnJ = true;

            pj.Influence -= 100;
            pj.Energie--;
        }
        else if (pj.Influence >= 250 && HeYaozu.HorsJeu == true && HeYaozu.Available == true && pj.Energie > 0 && HeYaozu.faction == pj.faction)
        {
            HeYaozu.HorsJeu = false;
            HeYaozu.Available = false;
            HeYaozu.ActifAsPnJ = true;

            pj.Influence -= 250;
            pj.Energie--;
        }
        else if (pj.Influence >= 375 && YeKaixin.HorsJeu == true && YeKaixin.Available == true && pj.Energie > 0 && YeKaixin.faction == pj.faction)
        {
            YeKaixin.HorsJeu = false;
            YeKaixin.Available = false;
            YeKaixin.ActifAsPnJ = true;

            pj.Influence -= 375;
            pj.Energie--;
        }
        else if (pj.Influence >= 450 && TangShengzhi.HorsJeu == true && TangShengzhi.Available == true && pj.Energie > 0 && TangShengzhi.faction == pj.faction)
        {
            TangShengzhi.HorsJeu = false;
            TangShengzhi.Available = false;
            TangShengzhi.ActifAsPnJ = true;

            pj.Influence -= 450;
            pj.Energie--;
        }

        // Only the count matters here; the bandits searched below come from the faction's
        // HomeProvince, not from Henan.
        if (Armees.Count < 2)
        {
            if (pj.Localisation != Henan)
            {
                ActionsManager.manager.Voyager(pj, Henan);
            }

            List<UniteCombattante> ListBandits = new();

            // Both army slots of each district are scanned, and only units whose faction is the
            // Bandits reference are collected.
            foreach (ProvinceSpots ps in pj.faction.HomeProvince.ListeDistricts)
            {
                if (ps.Armee1Token.unit != null && ps.Armee1Token.unit.faction == Bandits)
                {
                    ListBandits.Add(ps.Armee1Token.unit);
                }
                if (ps.Armee2Token.unit != null && ps.Armee2Token.unit.faction == Bandits)
                {
                    ListBandits.Add(ps.Armee2Token.unit);
                }
            }

            // Largest bandit unit first. The loop hires the first unit affordable at half its
            // calculatePay and then stops, so at most one is recruited. Example: units paying 400
            // and 100 with Argent 150; the first needs 200 and is skipped, the second needs 50 and
            // is hired.
            ListBandits = ListBandits.OrderByDescending(item => item.manpower).ToList();

            if (ListBandits.Count > 0)
            {
                foreach (UniteCombattante ubandit in ListBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= ubandit.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, ubandit);

                        break;
                    }
                }
            }
        }

        // Bribery runs on turns divisible by 4 or 7, e.g. turns 4, 7, 8, 12, 14, 16, 20 and 21.
        if (GameSetUp.setup.Turn % 4 == 0 || GameSetUp.setup.Turn % 7 == 0)
        {
            // Least loyal first, so they are investigated while Energie and Influence last. Every
            // qualifying underling may be targeted in one pass, since the gates are read again for
            // each one. Those already at Loyaute 0, dead, or in pj's own subfaction are skipped.
            SbiresToBribe = SbiresToBribe.OrderBy(item => item.Loyaute).ToList();

            foreach (PnjManager sbire in SbiresToBribe)
            {
                if (sbire.Loyaute > 0 && pj.Energie >= 2 && pj.Influence >= 25 && sbire.subfaction != pj.subfaction && sbire.isDead == false)
                {
                    ActionsManager.manager.InvestigateLoyalty(pj, sbire);
                }
            }
        }

        Armees = pj.GetListArmies();

        // Each army gets one random key from 1 to 10; OrderBy keeps the earlier order for ties, so
        // this shuffles only partly. It varies which armies are left without Energie.
        Armees = Armees.OrderBy(item => Random.Range(1, 11)).ToList();

        foreach (UniteCombattante uarmy in Armees)
        {
            // Reclaim needs a spot whose owner is not allied, with no enemy unit present, an army
            // with men, and Energie of at least 3, checked again for each army.
            if (uarmy.provinceSpots != null && uarmy.provinceSpots.owner.CheckAlliance(uarmy.faction) == false && uarmy.provinceSpots.TestIfEnemyUnit(uarmy) == false && pj.Energie >= 3 && uarmy.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, uarmy);
            }
        }

        // Pay and reinforcement run every third turn (3, 6, 9, ...).
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante Armee in Armees)
            {
                if (Armee.provinceSpots != null && Armee.Paid == false)
                {
                    // An unpaid bandit unit is turned into a regular one instead of being paid;
                    // both need Argent at least calculatePay. Tresorier is set only on the
                    // PayTroops branch.
                    if (Armee.Bandits && pj.Energie >= 1 && pj.Argent >= Armee.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, Armee);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= Armee.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Armee);
                        Armee.Tresorier = pj;
                    }
                }

                // Coolies go only to non-cavalry soldiers outside desert and steppe, up to twice.
                // The else branches run only when this test fails: steppe cavalry recruits
                // horsemen for Argent 5, and other foot soldiers of 8000 men or fewer levy troops.
                if (Armee.coolies < Armee.manpower && Armee.Soldats == true && Armee.Cavalry == false && pj.Energie >= 1 && Armee.provinceSpots != null && Armee.provinceSpots.Desert == false && Armee.provinceSpots.Steppe == false)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Armee);

                    if (pj.Energie >= 1) //Plus d'une unité
                    {
                        ActionsManager.manager.RecruitCoolies(pj, Armee);
                    }
                }
                else if (Armee.Cavalry == true && Armee.provinceSpots != null && Armee.provinceSpots.Steppe == true && pj.Energie > 0 && pj.Argent >= 5)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, Armee);
                }
                else if (Armee.Cavalry == false && Armee.Soldats == true && Armee.manpower <= 8000 && pj.Energie >= 2 && pj.Argent >= 100 && Armee.provinceSpots != null && Armee.provinceSpots.Desert == false)
                {
                    ActionsManager.manager.LeverTroupes(pj, Armee);
                }
            }
        }

        foreach (UniteCombattante Armee in Armees)
        {
            if (Armee.provinceSpots != null)
            {
                // Default target, replaced below by a province-specific route when one applies.
                ProvinceSpots DestInfiltration = ai.GetDestinationInfiltration(Armee);

                // While Hankow's owner is not allied, Henan armies head Sud, Hubei armies head
                // toward a secondary city, and Anhui armies head Ouest. Once it is allied, only
                // Anhui armies are redirected, to NordOuest. An override that returns null
                // discards the infiltration target and falls back to
                // GetDestinationOffensifSoldats.
                if (Hankow.owner.CheckAlliance(pj.faction) == false)
                {
                    if (Armee.provinceSpots.province == Henan)
                    {
                        DestInfiltration = ai.GetDestinationMigration(Armee, "Sud");  
                    }
                    else if (Armee.provinceSpots.province == Hubei)
                    {
                        DestInfiltration = ai.GetSpotTowardSecondaryCity(Armee.provinceSpots, Armee);
                    }
                    else if (Armee.provinceSpots.province == Anhui)
                    {
                        DestInfiltration = ai.GetDestinationMigration(Armee, "Ouest");
                    }
                }
                else
                {
                    if (Armee.provinceSpots.province == Anhui)
                    {
                        DestInfiltration = ai.GetDestinationMigration(Armee, "NordOuest");
                    }
                }

                if (DestInfiltration == null)
                {
                    DestInfiltration = ai.GetDestinationOffensifSoldats(Armee);
                }
                    
                if (DestInfiltration != null)
                {
                    // When CalculateNoMoveChances exceeds loyaute the army stays put. It is
                    // Pinned, and its Controller, who need not be pj, loses one Energie. Soldiers
                    // at moral 2 or below then plunder, except in Hubei.
                    if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                    {
                        Armee.Pinned = true;

                        Armee.Controller.Energie--;

                        if (Armee.Soldats == true && pj.Energie >= 1 && Armee.moral <= 2 && Armee.provinceSpots.province != Hubei)
                        {
                            ActionsManager.manager.Plunder(pj, Armee);
                        }
                    }
                    else
                    {
                        // A moving army gets one coolie recruitment before its moving token is
                        // spawned.
                        if (Armee.coolies < Armee.manpower && Armee.Soldats == true && Armee.Cavalry == false && pj.Energie >= 1 && Armee.provinceSpots != null && Armee.provinceSpots.Desert == false && Armee.provinceSpots.Steppe == false)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Armee);
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, DestInfiltration, Armee);
                    }
                }
            }
        }
    }
}
