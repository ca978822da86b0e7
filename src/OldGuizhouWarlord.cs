/*
 * Plays one AI turn for a warlord tied to one province and its two cities: it pays and reinforces
 * armies, reclaims districts, moves one army and develops the province's districts. Armies are
 * sorted by manpower first, then re-sorted with a random score for movement. Movement runs on
 * turns not divisible by 5, and district development on turns divisible by 5, so the two never
 * happen in the same call. Targets shift as the main city, then the secondary city, become the
 * faction's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OldGuizhouWarlord : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Main city: while the faction does not own it, an hq inside the province heads toward the
    /// capital.
    /// </summary>
    public ProvinceSpots Guiyang;
    /// <summary>
    /// Secondary city, targeted once the main city is the faction's.
    /// </summary>
    public ProvinceSpots Zunyi;
    /// <summary>
    /// Province whose districts are developed and whose borders decide between local and offensive
    /// moves.
    /// </summary>
    public Province Guizhou;

    public void Resolve(PnjManager pj)
    {
        // Rebuilt on each call and filled only in the development block.
        List<ProvinceSpots> GuizhouDistricts = new List<ProvinceSpots>();
        List<UniteCombattante> armies = pj.GetListArmies();
        armies = armies.OrderByDescending(item => item.manpower).ToList();


        //argent
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Runs on even turns. The first army that qualifies for pay is paid and the loop
            // stops, which also skips picking trusted men and levying for that army and every
            // later one.
            foreach (UniteCombattante faconarmy in armies)
            {
                if (faconarmy.provinceSpots != null && !faconarmy.Paid && faconarmy.loyaute < 60 && pj.Energie >= 1 && pj.Argent >= faconarmy.calculatePay())
                {
                    ActionsManager.manager.PayTroops(pj, faconarmy);
                    faconarmy.Tresorier = pj;
                    break;
                }

                // Nested in the even-turn block, so this fires only on turns divisible by 4 (4, 8,
                // 12…) and only while Partisans stays below 25.
                if (GameSetUp.setup.Turn % 4 == 0 && pj.Partisans < 25 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, faconarmy);
                }

                // Likewise runs only on turns divisible by 6, and only for armies of at most 8000
                // men.
                if (GameSetUp.setup.Turn % 3 == 0 && faconarmy.Soldats && faconarmy.manpower <= 8000 && pj.Energie >= 2 && pj.Argent >= 100 && faconarmy.moral > 2 && faconarmy.loyaute > 50)
                { ActionsManager.manager.LeverTroupes(pj, faconarmy); }
            }
        }

        // reclamer
        foreach (UniteCombattante armee in armies)
        {
            // Reclaims any district held by a non-ally with no enemy unit present; Energie is
            // re-read for each army.
            if (armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction) && !armee.provinceSpots.TestIfEnemyUnit(armee) && pj.Energie >= 3 && armee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, armee);
            }
        }

        // reorder
        if (armies.Count > 0 && GameSetUp.setup.Turn % 5 != 0)
        {
            // The score is a random 0 to 99 plus loyaute plus artillerie, so loyal, gunned armies
            // tend to lead. An army with loyaute 80 and artillerie 10 scores 90 to 189; one with
            // loyaute 40 and none scores 40 to 139.
            armies = armies.OrderByDescending(item => UnityEngine.Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();
            UniteCombattante hq = armies[0];
            ProvinceSpots destination = null;
            // go attack Guiyang
            if (Guiyang.owner != pj.faction && hq.province != null && hq.province == Guizhou)
            {
                // The cascade is checked in order. Capital not held and hq inside the province:
                // head toward the capital. Capital not held and hq outside: offensive. Secondary
                // city not held and hq inside: head toward it. Capital's first slot empty and hq
                // inside: back to the capital. Otherwise, including a null hq.province: offensive.
                destination = ai.GetSpotTowardCapital(hq.provinceSpots, hq);
            }
            else if (Guiyang.owner != pj.faction && hq.province != null && hq.province != Guizhou)
            {
                destination = ai.GetDestinationOffensifSoldats(hq);
            }
            // go for Zunyi    
            else if (Zunyi.owner != pj.faction && hq.province != null && hq.province == Guizhou)
            {
                destination = ai.GetSpotTowardSecondaryCity(hq.provinceSpots, hq);
            }
            // once Guiyang is conquered get back to Guizhou to guard it
            else if (Guiyang.Armee1Token.unit == null && hq.province != null && hq.province == Guizhou)
            {
                destination = ai.GetSpotTowardCapital(hq.provinceSpots, hq);
            }
            // Attack Neighbooring provinces
            else
            {
                destination = ai.GetDestinationOffensifSoldats(hq);
            }


            if (destination != null && hq != null)
            {
                // The army is pinned when CalculateNoMoveChances exceeds loyaute, and the
                // controller loses one Energie. It may plunder only outside the home province,
                // then recruits coolies up to twice.
                if (hq.CalculateNoMoveChances() > hq.loyaute)
                {
                    // army doesnt want to move
                    hq.Pinned = true;
                    hq.Controller.Energie--;


                    if (hq.Soldats && pj.Energie >= 1 && hq.moral <= 2 && hq.province != Guizhou)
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
                    // Before moving, coolies can be recruited twice, the first needing Energie of
                    // at least 3 and the second at least 2.
                    if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, hq);
                    }

                    if (hq.coolies < hq.manpower && hq.Soldats && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, hq);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(hq.provinceSpots, destination, hq);
                }
            }
        }


        // building & improve district
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            // Collects the home province's districts that the faction owns; one is picked at
            // random to act on.
            foreach (ProvinceSpots district in Guizhou.ListeDistricts)
            {
                if (district.owner == pj.faction)
                {
                    GuizhouDistricts.Add(district);
                }
            }

            // targeting district in Guizhou
            if (GuizhouDistricts.Count > 0)
            {
                List<ProvinceSpots> Listeprovince = GuizhouDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = Listeprovince[0];
                // The crackdown and the Confucian revival are each tried independently, and both
                // only while tradition is below 90.
                if (pj.Energie >= 2 && pj.Partisans >= 20 && spot.tradition < 90)
                {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, spot);
                }

                if (spot.progression_ReviveConfuceanLegacy <= 0 && pj.Energie >= 3 && pj.Partisans >= 10 && pj.Influence >= 10 && spot.tradition < 90)
                {
                    ActionsManager.manager.ReviveConfucean(pj, spot);
                }



                // Only the first matching branch of this chain runs, so at most one of commerce
                // chamber, roads, bank, weights, militia, police reform or police forces happens
                // per call. The bank and the weights wait until the chamber's progression reaches
                // 100.
                if (spot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    ActionsManager.manager.DistrictChamberCommerce(pj, spot);
                }

                else if (!spot.Roads && spot.progression_Routes == 0 && pj.Energie >= 2)
                {
                    ActionsManager.manager.RoadBuilding(pj, spot);
                }

                else if (spot.progression_SystemBancaireProvincial <= 0 && spot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
                {
                    ActionsManager.manager.DistrictBankSystem(pj, spot);
                }

                else if (spot.progression_PoidsEtMesures <= 0 && spot.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
                {
                    ActionsManager.manager.UniformisationMesures(pj, spot);
                }

                else if (spot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, spot);
                }

                else if (spot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
                {
                    ActionsManager.manager.ReformePolice(pj, spot);
                }

                else if (spot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500)
                {
                    ActionsManager.manager.IncreasePoliceForces(pj, spot);
                }

                // Schooling sits outside the chain and can run alongside any of them.
                if (spot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10)
                {
                    ActionsManager.manager.PrimarySchooling(pj, spot);
                }
            }

        }
    }
}
